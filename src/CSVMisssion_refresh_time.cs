/*
 * Loads two-column rows, an integer id and a text value, from a pipe-separated table into a static
 * dictionary keyed by id and read back with GetMisssion_refresh_time. The byte[] overload does the
 * parsing; the string overload only supplies bytes from a Resources text asset or returns false
 * when it is missing.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class CSVMisssion_refresh_time
{
	public	int	id;
	public	string	time_refresh;

    public static Dictionary<long, CSVMisssion_refresh_time> CSVDataBase_Misssion_refresh_times = new Dictionary<long, CSVMisssion_refresh_time>();
	
	public static CSVMisssion_refresh_time GetMisssion_refresh_time( int id )
	{
		CSVMisssion_refresh_time	obj;
		if ( CSVDataBase_Misssion_refresh_times.TryGetValue(  id, out obj ) )
		{
			return obj;
		}
		return null;
	}
	
	public static bool LoadCSVMisssion_refresh_time( string strFile )
	{
		TextAsset txt = (TextAsset)Resources.Load(strFile);
		if( null == txt )
		{
			Debug.LogError("LoadCSVMisssion_refresh_time Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		
		return LoadCSVMisssion_refresh_time( System.Text.UTF8Encoding.UTF8.GetBytes( txt.text ) );
	}
	
	public static bool LoadCSVMisssion_refresh_time( byte[] data )
	{
		MemoryStream  stream  = new MemoryStream( data );
		StreamReader  sr = null;
		
		try
		{
			sr = new StreamReader( stream, System.Text.Encoding.UTF8 );
			
			//跳过第一空行
			sr.ReadLine();
			
			string strLine = sr.ReadLine();
			CSVMisssion_refresh_time obj;
			
			while (strLine != null)
			{				
				string[] aryData = strLine.Trim().Split('|');
				int j = 0;
				
				obj = new CSVMisssion_refresh_time();
				
                obj.id = Convert.ToInt32( aryData[ j++ ] );
                // time_refresh is stored as trimmed text without parsing; because the split is on
                // '|', the value cannot contain that character, and anything after a second '|' is
                // dropped.
                obj.time_refresh = aryData[ j++ ].Trim();
                
				CSVMisssion_refresh_time.CSVDataBase_Misssion_refresh_times.Add(obj.id, obj);
				
				strLine = sr.ReadLine();
			}
			
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch( System.Exception err )
		{
			Debug.LogError("LoadCSVMisssion_refresh_time load failed");
			Debug.LogError( err.Message );
			
			sr.Close();
			sr.Dispose();
			
			return false;
		}
	}
}
