/*
 * Loads a pipe-separated text table of map rows into a static dictionary keyed by each row's id
 * and serves lookups from it. The string overload reads a Resources text asset, turns its text
 * back into UTF-8 bytes and hands them to the byte[] overload. That overload discards the first
 * line, parses each later line into one CSVMap and adds it. GetMap finds nothing until a load has
 * added the key.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class CSVMap
{
	public	int	id;
	public	string	strname;
	public	int	mapgroup;
	public	int	line;
	public	int	level;
	public	int	mapid;
	public	string	strmap;
	public	int	type;
	public	int	map_x;
	public	int	map_y;

    public static Dictionary<long, CSVMap> CSVDataBase_Maps = new Dictionary<long, CSVMap>();
	
	/// <summary>
	/// Returns null rather than throwing when the id is absent; the int argument widens to the
	/// dictionary's long key.
	/// </summary>
	public static CSVMap GetMap( int id )
	{
		CSVMap	obj;
		if ( CSVDataBase_Maps.TryGetValue(  id, out obj ) )
		{
			return obj;
		}
		return null;
	}
	
	public static bool LoadCSVMap( string strFile )
	{
		TextAsset txt = (TextAsset)Resources.Load(strFile);
		if( null == txt )
		{
			Debug.LogError("LoadCSVMap Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		
		return LoadCSVMap( System.Text.UTF8Encoding.UTF8.GetBytes( txt.text ) );
	}
	
	public static bool LoadCSVMap( byte[] data )
	{
		MemoryStream  stream  = new MemoryStream( data );
		StreamReader  sr = null;
		
		try
		{
			sr = new StreamReader( stream, System.Text.Encoding.UTF8 );
			
			//跳过第一空行
			sr.ReadLine();
			
			string strLine = sr.ReadLine();
			CSVMap obj;
			
			while (strLine != null)
			{				
				// Trim runs before the split, so it only strips the outer ends of the line; string
				// columns are trimmed one by one below.
				string[] aryData = strLine.Trim().Split('|');
				int j = 0;
				
				obj = new CSVMap();
				
                obj.id = Convert.ToInt32( aryData[ j++ ] );
                obj.strname = aryData[ j++ ].Trim();
                obj.mapgroup = Convert.ToInt32( aryData[ j++ ] );
                obj.line = Convert.ToInt32( aryData[ j++ ] );
                obj.level = Convert.ToInt32( aryData[ j++ ] );
                obj.mapid = Convert.ToInt32( aryData[ j++ ] );
                obj.strmap = aryData[ j++ ].Trim();
                obj.type = Convert.ToInt32( aryData[ j++ ] );
                obj.map_x = Convert.ToInt32( aryData[ j++ ] );
                obj.map_y = Convert.ToInt32( aryData[ j++ ] );
                
				CSVMap.CSVDataBase_Maps.Add(obj.id, obj);
				
				strLine = sr.ReadLine();
			}
			
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch( System.Exception err )
		{
			Debug.LogError("LoadCSVMap load failed");
			Debug.LogError( err.Message );
			
			sr.Close();
			sr.Dispose();
			
			return false;
		}
	}
}
