/*
 * Loads mission rows of 53 columns each from a pipe-separated text table into a static dictionary
 * keyed by the pointsid column rather than by id. The Resources overload funnels into the byte[]
 * overload, which discards the first line, then maps each later line field by field in declaration
 * order and adds the object. GetMission looks rows up by that same pointsid key and returns null
 * for unknown keys, so a row's id value will not find it.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class CSVMission
{
	public	int	id;
	public	int	pointsid;
	public	string	strname;
	public	string	strdesc;
	public	string	strtips;
	public	string	strtaget;
	public	int	show_type1;
	public	int	req_data1;
	public	int	req_count1;
	public	int	req_type2;
	public	int	req_data2;
	public	int	req_count2;
	public	int	req_type3;
	public	int	req_data3;
	public	int	req_count3;
	public	int	req_manual;
	public	int	difficulty;
	public	int	icon;
	public	int	map;
	public	int	points_type;
	public	int	kill;
	public	int	protection;
	public	int	survival;
	public	int	limit;
	public	int	ratings;
	public	int	ratinga;
	public	int	ratingb;
	public	int	ratingc;
	public	int	ratingd;
	public	int	item1;
	public	int	amount1;
	public	int	item2;
	public	int	amount2;
	public	int	item3;
	public	int	amount3;
	public	int	showitem1;
	public	int	showitem2;
	public	int	showitem3;
	public	int	reward_exp;
	public	int	money2;
	public	int	money3;
	public	int	time;
	public	int	scene;
	public	int	level;
	public	int	auto_refresh;
	public	int	team;
	public	int	ai_num;
	public	int	appoint;
	public	string	date_start;
	public	string	date_end;
	public	int	job_limit;
	public	int	total_times;
	public	int orderid;

    public static Dictionary<long, CSVMission> CSVDataBase_Missions = new Dictionary<long, CSVMission>();
	
	/// <summary>
	/// The argument is matched against pointsid because the loader uses that column as the key; two
	/// rows sharing a pointsid cannot both load.
	/// </summary>
	public static CSVMission GetMission( int pointsId )
	{
		CSVMission	obj;
		if ( CSVDataBase_Missions.TryGetValue(  pointsId, out obj ) )
		{
			return obj;
		}
		return null;
	}

	/// <summary>
	/// The asset's text string is re-encoded to UTF-8 bytes so both entry points share one parser.
	/// </summary>
	public static bool LoadCSVMission( string strFile )
	{
		TextAsset txt = (TextAsset)Resources.Load(strFile);
		if( null == txt )
		{
			Debug.LogError("LoadCSVMission Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		
		return LoadCSVMission( System.Text.UTF8Encoding.UTF8.GetBytes( txt.text ) );
	}

	/// <summary>
	/// Returns true only when every line after the first parsed and was added; on any exception the
	/// message is logged and false is returned, while rows added before the failing line stay in
	/// the dictionary.
	/// </summary>
	public static bool LoadCSVMission( byte[] data )
	{
		MemoryStream  stream  = new MemoryStream( data );
		StreamReader  sr = null;
		
		try
		{
			sr = new StreamReader( stream, System.Text.Encoding.UTF8 );
			
			//跳过第一空行
			sr.ReadLine();
			
			string strLine = sr.ReadLine();
			CSVMission obj;
			
			while (strLine != null)
			{				
				// Split keeps empty fields, so "||" yields an empty string at that position: a
				// string column stores "", but an int column makes Convert.ToInt32 throw
				// FormatException and ends the load.
				string[] aryData = strLine.Trim().Split('|');
				int j = 0;
				
				obj = new CSVMission();
				
                // j advances once per assignment, so the order of these lines is the column order
                // of the file; inserting or moving one shifts every later column.
                obj.id = Convert.ToInt32( aryData[ j++ ] );
                obj.pointsid = Convert.ToInt32( aryData[ j++ ] );
                obj.strname = aryData[ j++ ].Trim();
                obj.strdesc = aryData[ j++ ].Trim();
                obj.strtips = aryData[ j++ ].Trim();
                obj.strtaget = aryData[ j++ ].Trim();
                obj.show_type1 = Convert.ToInt32( aryData[ j++ ] );
                obj.req_data1 = Convert.ToInt32( aryData[ j++ ] );
                obj.req_count1 = Convert.ToInt32( aryData[ j++ ] );
                obj.req_type2 = Convert.ToInt32( aryData[ j++ ] );
                obj.req_data2 = Convert.ToInt32( aryData[ j++ ] );
                obj.req_count2 = Convert.ToInt32( aryData[ j++ ] );
                obj.req_type3 = Convert.ToInt32( aryData[ j++ ] );
                obj.req_data3 = Convert.ToInt32( aryData[ j++ ] );
                obj.req_count3 = Convert.ToInt32( aryData[ j++ ] );
                obj.req_manual = Convert.ToInt32( aryData[ j++ ] );
                obj.difficulty = Convert.ToInt32( aryData[ j++ ] );
                obj.icon = Convert.ToInt32( aryData[ j++ ] );
                obj.map = Convert.ToInt32( aryData[ j++ ] );
                obj.points_type = Convert.ToInt32( aryData[ j++ ] );
                obj.kill = Convert.ToInt32( aryData[ j++ ] );
                obj.protection = Convert.ToInt32( aryData[ j++ ] );
                obj.survival = Convert.ToInt32( aryData[ j++ ] );
                obj.limit = Convert.ToInt32( aryData[ j++ ] );
                obj.ratings = Convert.ToInt32( aryData[ j++ ] );
                obj.ratinga = Convert.ToInt32( aryData[ j++ ] );
                obj.ratingb = Convert.ToInt32( aryData[ j++ ] );
                obj.ratingc = Convert.ToInt32( aryData[ j++ ] );
                obj.ratingd = Convert.ToInt32( aryData[ j++ ] );
                obj.item1 = Convert.ToInt32( aryData[ j++ ] );
                obj.amount1 = Convert.ToInt32( aryData[ j++ ] );
                obj.item2 = Convert.ToInt32( aryData[ j++ ] );
                obj.amount2 = Convert.ToInt32( aryData[ j++ ] );
                obj.item3 = Convert.ToInt32( aryData[ j++ ] );
                obj.amount3 = Convert.ToInt32( aryData[ j++ ] );
                obj.showitem1 = Convert.ToInt32( aryData[ j++ ] );
                obj.showitem2 = Convert.ToInt32( aryData[ j++ ] );
                obj.showitem3 = Convert.ToInt32( aryData[ j++ ] );
                obj.reward_exp = Convert.ToInt32( aryData[ j++ ] );
                obj.money2 = Convert.ToInt32( aryData[ j++ ] );
                obj.money3 = Convert.ToInt32( aryData[ j++ ] );
                obj.time = Convert.ToInt32( aryData[ j++ ] );
                obj.scene = Convert.ToInt32( aryData[ j++ ] );
                obj.level = Convert.ToInt32( aryData[ j++ ] );
                obj.auto_refresh = Convert.ToInt32( aryData[ j++ ] );
                obj.team = Convert.ToInt32( aryData[ j++ ] );
                obj.ai_num = Convert.ToInt32( aryData[ j++ ] );
                obj.appoint = Convert.ToInt32( aryData[ j++ ] );
                // date_start and date_end are kept as trimmed raw text; no date parsing happens
                // here, so whatever format the table uses passes through unchanged.
                obj.date_start = aryData[ j++ ].Trim();
                obj.date_end = aryData[ j++ ].Trim();
                obj.job_limit = Convert.ToInt32( aryData[ j++ ] );
                obj.total_times = Convert.ToInt32( aryData[ j++ ] );
                // orderid is the 53rd column, index 52; any columns after it are ignored.
                obj.orderid = Convert.ToInt32( aryData[ j++ ] );
                
				// Keyed by pointsid, not id; a repeated pointsid makes Add throw, which ends the
				// load in the catch block.
				CSVMission.CSVDataBase_Missions.Add(obj.pointsid, obj);
				
				strLine = sr.ReadLine();
			}
			
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch( System.Exception err )
		{
			Debug.LogError("LoadCSVMission load failed");
			Debug.LogError( err.Message );
			
			sr.Close();
			sr.Dispose();
			
			return false;
		}
	}
}
