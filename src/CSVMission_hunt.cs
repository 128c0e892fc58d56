/*
 * Reads hunt rows of nine integer columns from a pipe-separated text table into a static
 * dictionary keyed by id. Parsing lives in the byte[] overload; the string overload only loads the
 * Resources asset, logs and returns false when it is absent, and forwards its text as UTF-8 bytes.
 * GetMission_hunt returns null for ids never loaded.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class CSVMission_hunt
{
	public	int	id;
	public	int	minlevel;
	public	int	maxlevel;
	public	int	group;
	public	int	dropid;
	public	int	points;
	public	int	rate;
	public	int	rewardid;
	public	int	position;

    public static Dictionary<long, CSVMission_hunt> CSVDataBase_Mission_hunts = new Dictionary<long, CSVMission_hunt>();
	
	public static CSVMission_hunt GetMission_hunt( int id )
	{
		CSVMission_hunt	obj;
		if ( CSVDataBase_Mission_hunts.TryGetValue(  id, out obj ) )
		{
			return obj;
		}
		return null;
	}
	
	public static bool LoadCSVMission_hunt( string strFile )
	{
		TextAsset txt = (TextAsset)Resources.Load(strFile);
		if( null == txt )
		{
			Debug.LogError("LoadCSVMission_hunt Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		
		return LoadCSVMission_hunt( System.Text.UTF8Encoding.UTF8.GetBytes( txt.text ) );
	}
	
	public static bool LoadCSVMission_hunt( byte[] data )
	{
		MemoryStream  stream  = new MemoryStream( data );
		StreamReader  sr = null;
		
		try
		{
			sr = new StreamReader( stream, System.Text.Encoding.UTF8 );
			
			//跳过第一空行
			sr.ReadLine();
			
			string strLine = sr.ReadLine();
			CSVMission_hunt obj;
			
			while (strLine != null)
			{				
				// For example "12|1|30|2|501|10|50|7|3" gives id 12, minlevel 1, maxlevel 30,
				// group 2, dropid 501, points 10, rate 50, rewardid 7 and position 3.
				string[] aryData = strLine.Trim().Split('|');
				int j = 0;
				
				obj = new CSVMission_hunt();
				
                obj.id = Convert.ToInt32( aryData[ j++ ] );
                obj.minlevel = Convert.ToInt32( aryData[ j++ ] );
                obj.maxlevel = Convert.ToInt32( aryData[ j++ ] );
                obj.group = Convert.ToInt32( aryData[ j++ ] );
                obj.dropid = Convert.ToInt32( aryData[ j++ ] );
                obj.points = Convert.ToInt32( aryData[ j++ ] );
                obj.rate = Convert.ToInt32( aryData[ j++ ] );
                obj.rewardid = Convert.ToInt32( aryData[ j++ ] );
                obj.position = Convert.ToInt32( aryData[ j++ ] );
                
				// The dictionary is static and this code never clears it, so loading the same
				// table a second time hits the first repeated id, throws, and returns false.
				CSVMission_hunt.CSVDataBase_Mission_hunts.Add(obj.id, obj);
				
				strLine = sr.ReadLine();
			}
			
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch( System.Exception err )
		{
			Debug.LogError("LoadCSVMission_hunt load failed");
			Debug.LogError( err.Message );
			
			sr.Close();
			sr.Dispose();
			
			return false;
		}
	}
}
