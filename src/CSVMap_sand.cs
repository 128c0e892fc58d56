/*
 * Parses a pipe-separated table of six integer columns into CSVMap_sand rows and keeps them in a
 * static dictionary keyed by id for GetMap_sand. LoadCSVMap_sand(string) fetches a Resources text
 * asset and forwards its UTF-8 bytes to the byte[] overload, which does the parsing; a missing
 * asset is logged and returns false before anything is read.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class CSVMap_sand
{
	public	int	id;
	public	int	type;
	public	int	function_id;
	public	int	level;
	public	int	table_id;
	public	int	show;

    public static Dictionary<long, CSVMap_sand> CSVDataBase_Map_sands = new Dictionary<long, CSVMap_sand>();
	
	public static CSVMap_sand GetMap_sand( int id )
	{
		CSVMap_sand	obj;
		if ( CSVDataBase_Map_sands.TryGetValue(  id, out obj ) )
		{
			return obj;
		}
		return null;
	}
	
	public static bool LoadCSVMap_sand( string strFile )
	{
		TextAsset txt = (TextAsset)Resources.Load(strFile);
		if( null == txt )
		{
			Debug.LogError("LoadCSVMap_sand Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		
		return LoadCSVMap_sand( System.Text.UTF8Encoding.UTF8.GetBytes( txt.text ) );
	}
	
	public static bool LoadCSVMap_sand( byte[] data )
	{
		MemoryStream  stream  = new MemoryStream( data );
		StreamReader  sr = null;
		
		try
		{
			sr = new StreamReader( stream, System.Text.Encoding.UTF8 );
			
			//跳过第一空行
			sr.ReadLine();
			
			string strLine = sr.ReadLine();
			CSVMap_sand obj;
			
			while (strLine != null)
			{				
				// Columns are taken strictly by position: "3|1|20|5|9|1" fills id 3, type 1,
				// function_id 20, level 5, table_id 9 and show 1. Extra columns are ignored, and a
				// row with fewer than six throws an index error that the catch turns into false.
				string[] aryData = strLine.Trim().Split('|');
				int j = 0;
				
				obj = new CSVMap_sand();
				
                obj.id = Convert.ToInt32( aryData[ j++ ] );
                obj.type = Convert.ToInt32( aryData[ j++ ] );
                obj.function_id = Convert.ToInt32( aryData[ j++ ] );
                obj.level = Convert.ToInt32( aryData[ j++ ] );
                obj.table_id = Convert.ToInt32( aryData[ j++ ] );
                obj.show = Convert.ToInt32( aryData[ j++ ] );
                
				CSVMap_sand.CSVDataBase_Map_sands.Add(obj.id, obj);
				
				strLine = sr.ReadLine();
			}
			
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch( System.Exception err )
		{
			Debug.LogError("LoadCSVMap_sand load failed");
			Debug.LogError( err.Message );
			
			sr.Close();
			sr.Dispose();
			
			return false;
		}
	}
}
