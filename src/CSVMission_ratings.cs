/*
 * Loads rows of five integer columns from a pipe-separated table into a static dictionary keyed by
 * id, read back through GetMission_ratings. The string overload resolves a Resources text asset
 * and feeds its bytes to the byte[] overload, which does the line-by-line parsing.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class CSVMission_ratings
{
	public	int	id;
	public	int	rating;
	public	int	reward_exp;
	public	int	money2;
	public	int	money3;

    public static Dictionary<long, CSVMission_ratings> CSVDataBase_Mission_ratingss = new Dictionary<long, CSVMission_ratings>();
	
	public static CSVMission_ratings GetMission_ratings( int id )
	{
		CSVMission_ratings	obj;
		if ( CSVDataBase_Mission_ratingss.TryGetValue(  id, out obj ) )
		{
			return obj;
		}
		return null;
	}
	
	public static bool LoadCSVMission_ratings( string strFile )
	{
		TextAsset txt = (TextAsset)Resources.Load(strFile);
		if( null == txt )
		{
			Debug.LogError("LoadCSVMission_ratings Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		
		return LoadCSVMission_ratings( System.Text.UTF8Encoding.UTF8.GetBytes( txt.text ) );
	}
	
	/// <summary>
	/// An empty byte array gives no lines: both ReadLine calls return null, the loop never runs,
	/// and the method returns true with nothing added; a table holding only its first line behaves
	/// the same.
	/// </summary>
	public static bool LoadCSVMission_ratings( byte[] data )
	{
		MemoryStream  stream  = new MemoryStream( data );
		StreamReader  sr = null;
		
		try
		{
			sr = new StreamReader( stream, System.Text.Encoding.UTF8 );
			
			//跳过第一空行
			sr.ReadLine();
			
			string strLine = sr.ReadLine();
			CSVMission_ratings obj;
			
			while (strLine != null)
			{				
				// For example "4|2|300|50|0" stores id 4, rating 2, reward_exp 300, money2 50 and
				// money3 0.
				string[] aryData = strLine.Trim().Split('|');
				int j = 0;
				
				obj = new CSVMission_ratings();
				
                obj.id = Convert.ToInt32( aryData[ j++ ] );
                obj.rating = Convert.ToInt32( aryData[ j++ ] );
                obj.reward_exp = Convert.ToInt32( aryData[ j++ ] );
                obj.money2 = Convert.ToInt32( aryData[ j++ ] );
                obj.money3 = Convert.ToInt32( aryData[ j++ ] );
                
				CSVMission_ratings.CSVDataBase_Mission_ratingss.Add(obj.id, obj);
				
				strLine = sr.ReadLine();
			}
			
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch( System.Exception err )
		{
			Debug.LogError("LoadCSVMission_ratings load failed");
			Debug.LogError( err.Message );
			
			sr.Close();
			sr.Dispose();
			
			return false;
		}
	}
}
