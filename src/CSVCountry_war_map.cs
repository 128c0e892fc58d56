/*
 * Parses a pipe-separated map table into CSVCountry_war_map rows stored by id in a static
 * dictionary. Each row holds coordinates, a type flag, an owner country, five link columns and one
 * further value. Load through the string overload (Unity resource) or the byte overload (UTF-8
 * text) before calling GetCountry_war_map. Until then it returns null.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVCountry_war_map
{
	public int		id;						//ID
	public int		point_id;				//据点ID-用于查询据点信息表
	public int		x;						//x坐标
	public int		y;						//y坐标
	public int		type;					//是否可出击据点：1可以 0不可以
	public int		country;				//据点所属国家
	/// <summary>
	/// line_1 through line_5 are five separate columns parsed in this order; the loader gives no
	/// special meaning to zero or to an unused link.
	/// </summary>
	public int		line_1;					//与该据点相连的据点(最多5个)
	public int		line_2;
	public int		line_3;
	public int		line_4;
	public int		line_5;
	public int		contribution_money3;	//捐赠元宝-战功
	
	public CSVCountry_war_map()
	{
	}
	
	/// <summary>
	/// Keyed by id, not point_id, so several rows may share a point_id but never an id.
	/// </summary>
	public static Dictionary<long,CSVCountry_war_map> CSVDataBase_Country_war_maps = new Dictionary<long,CSVCountry_war_map>();
	
	/// <summary>
	/// Gives null for an id that was not loaded.
	/// </summary>
	public static CSVCountry_war_map GetCountry_war_map(int id)
	{
		CSVCountry_war_map row= null;
		if (CSVDataBase_Country_war_maps.TryGetValue(id, out row))
		{
			return row;
		}
		
		return null;
	}
	
	public static bool LoadCSVCountry_war_map(string strFile)
	{
		TextAsset textAsset = (TextAsset)Resources.Load(strFile);
		if (textAsset == null)
		{
			Debug.LogError("LoadCSVCountry_war_map Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
        // Text is re-encoded to UTF-8 so the byte overload can parse it.
        return LoadCSVCountry_war_map(System.Text.Encoding.UTF8.GetBytes(textAsset.text));
    }
	
	public static bool LoadCSVCountry_war_map(byte[] data)
	{
		MemoryStream buf = new MemoryStream(data);
		StreamReader reader = null;
		try
		{
			reader = new StreamReader(buf,Encoding.UTF8);
			// Skips the header line.
			reader.ReadLine();
			string line = reader.ReadLine();
			while (line != null)
			{
				// Every line needs at least twelve cells. "10|3|120|-40|1|2|11|12|0|0|0|50" gives
				// id 10, point_id 3, x 120, y -40 (signs parse), type 1, country 2, line_1 11,
				// line_2 12, the other links 0 and contribution_money3 50.
				string[] strLines = line.Trim().Split('|');
				int k = 0;
				
				CSVCountry_war_map tmpCSVCountry_war_map	 = new CSVCountry_war_map();
				tmpCSVCountry_war_map.id					 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_map.point_id				 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_map.x						 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_map.y						 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_map.type					 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_map.country				 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_map.line_1				 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_map.line_2				 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_map.line_3				 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_map.line_4				 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_map.line_5				 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_map.contribution_money3	 = System.Convert.ToInt32(strLines[k++]);
				// A duplicate id throws and ends the load with false.
				CSVDataBase_Country_war_maps.Add(tmpCSVCountry_war_map.id, tmpCSVCountry_war_map);

				line = reader.ReadLine();
			}

			reader.Close();
			reader.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			// Rows read before the bad line are kept, so the table may be partial after a false
			// return.
			Debug.LogError("LoadCSVCountry_war_map load failed");
			Debug.LogError(ex.Message);
			reader.Close();
			reader.Dispose();
			return false;
		} 
	}
}
