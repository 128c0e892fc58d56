/*
 * Reads ten integer columns per line from a pipe-separated table into CSVMission_refresh_range
 * objects stored in a static dictionary keyed by id. The string overload loads the Resources text
 * asset and forwards its UTF-8 bytes to the byte[] overload, which drops the first line and parses
 * the rest; GetMission_refresh_range returns the stored object or null.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class CSVMission_refresh_range
{
	public	int	id;
	public	int	lowMin;
	public	int	lowMax;
	public	int	midMin;
	public	int	midMax;
	public	int	highMin;
	public	int	highMax;
	public	int	lowRate;
	public	int	midRate;
	public	int	highRate;

    public static Dictionary<long, CSVMission_refresh_range> CSVDataBase_Mission_refresh_ranges = new Dictionary<long, CSVMission_refresh_range>();
	
	public static CSVMission_refresh_range GetMission_refresh_range( int id )
	{
		CSVMission_refresh_range	obj;
		if ( CSVDataBase_Mission_refresh_ranges.TryGetValue(  id, out obj ) )
		{
			return obj;
		}
		return null;
	}
	
	public static bool LoadCSVMission_refresh_range( string strFile )
	{
		TextAsset txt = (TextAsset)Resources.Load(strFile);
		if( null == txt )
		{
			Debug.LogError("LoadCSVMission_refresh_range Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		
		return LoadCSVMission_refresh_range( System.Text.UTF8Encoding.UTF8.GetBytes( txt.text ) );
	}
	
	public static bool LoadCSVMission_refresh_range( byte[] data )
	{
		MemoryStream  stream  = new MemoryStream( data );
		StreamReader  sr = null;
		
		try
		{
			sr = new StreamReader( stream, System.Text.Encoding.UTF8 );
			
			//跳过第一空行
			sr.ReadLine();
			
			string strLine = sr.ReadLine();
			CSVMission_refresh_range obj;
			
			while (strLine != null)
			{				
				string[] aryData = strLine.Trim().Split('|');
				int j = 0;
				
				obj = new CSVMission_refresh_range();
				
                // Columns go in file order: id, the low, mid and high min/max pairs, then the
                // three rates; "1|1|5|6|10|11|20|50|30|20" gives lowMin 1, lowMax 5, midMin 6,
                // midMax 10, highMin 11, highMax 20 and rates 50, 30 and 20.
                obj.id = Convert.ToInt32( aryData[ j++ ] );
                obj.lowMin = Convert.ToInt32( aryData[ j++ ] );
                obj.lowMax = Convert.ToInt32( aryData[ j++ ] );
                obj.midMin = Convert.ToInt32( aryData[ j++ ] );
                obj.midMax = Convert.ToInt32( aryData[ j++ ] );
                obj.highMin = Convert.ToInt32( aryData[ j++ ] );
                obj.highMax = Convert.ToInt32( aryData[ j++ ] );
                obj.lowRate = Convert.ToInt32( aryData[ j++ ] );
                obj.midRate = Convert.ToInt32( aryData[ j++ ] );
                obj.highRate = Convert.ToInt32( aryData[ j++ ] );
                
				// The object is added only after all ten fields parsed, so a row that fails adds
				// nothing of its own.
				CSVMission_refresh_range.CSVDataBase_Mission_refresh_ranges.Add(obj.id, obj);
				
				strLine = sr.ReadLine();
			}
			
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch( System.Exception err )
		{
			Debug.LogError("LoadCSVMission_refresh_range load failed");
			Debug.LogError( err.Message );
			
			sr.Close();
			sr.Dispose();
			
			return false;
		}
	}
}
