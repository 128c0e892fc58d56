/*
 * Parses six integer columns per line of a pipe-separated table into CSVMission_refresh_num
 * objects held in a static dictionary keyed by id. Loading goes through the byte[] overload, with
 * the string overload as a Resources wrapper around it; lookups return null for missing ids.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class CSVMission_refresh_num
{
	public	int	id;
	public	int	guildLvMin;
	public	int	guildLvMax;
	public	int	curPointNum;
	public	int	refreshNumMin;
	public	int	refreshNumMax;

    public static Dictionary<long, CSVMission_refresh_num> CSVDataBase_Mission_refresh_nums = new Dictionary<long, CSVMission_refresh_num>();
	
	/// <summary>
	/// The int id is widened to the dictionary's long key before the lookup.
	/// </summary>
	public static CSVMission_refresh_num GetMission_refresh_num( int id )
	{
		CSVMission_refresh_num	obj;
		if ( CSVDataBase_Mission_refresh_nums.TryGetValue(  id, out obj ) )
		{
			return obj;
		}
		return null;
	}
	
	public static bool LoadCSVMission_refresh_num( string strFile )
	{
		TextAsset txt = (TextAsset)Resources.Load(strFile);
		if( null == txt )
		{
			Debug.LogError("LoadCSVMission_refresh_num Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		
		return LoadCSVMission_refresh_num( System.Text.UTF8Encoding.UTF8.GetBytes( txt.text ) );
	}
	
	public static bool LoadCSVMission_refresh_num( byte[] data )
	{
		MemoryStream  stream  = new MemoryStream( data );
		StreamReader  sr = null;
		
		try
		{
			sr = new StreamReader( stream, System.Text.Encoding.UTF8 );
			
			//跳过第一空行
			sr.ReadLine();
			
			string strLine = sr.ReadLine();
			CSVMission_refresh_num obj;
			
			// The loop ends only at the null that ReadLine returns at end of data; a blank line
			// before that is not skipped and fails the integer parse of id.
			while (strLine != null)
			{				
				string[] aryData = strLine.Trim().Split('|');
				int j = 0;
				
				obj = new CSVMission_refresh_num();
				
                // Min and max columns are stored exactly as read; nothing here checks that
                // guildLvMin is at most guildLvMax or that refreshNumMin is at most refreshNumMax.
                obj.id = Convert.ToInt32( aryData[ j++ ] );
                obj.guildLvMin = Convert.ToInt32( aryData[ j++ ] );
                obj.guildLvMax = Convert.ToInt32( aryData[ j++ ] );
                obj.curPointNum = Convert.ToInt32( aryData[ j++ ] );
                obj.refreshNumMin = Convert.ToInt32( aryData[ j++ ] );
                obj.refreshNumMax = Convert.ToInt32( aryData[ j++ ] );
                
				CSVMission_refresh_num.CSVDataBase_Mission_refresh_nums.Add(obj.id, obj);
				
				strLine = sr.ReadLine();
			}
			
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch( System.Exception err )
		{
			Debug.LogError("LoadCSVMission_refresh_num load failed");
			Debug.LogError( err.Message );
			
			sr.Close();
			sr.Dispose();
			
			return false;
		}
	}
}
