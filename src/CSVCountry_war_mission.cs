/*
 * Loads CSVCountry_war_mission rows, four text columns followed by many integer reward and rating
 * columns, from a pipe-separated table into a static dictionary keyed by id.
 * LoadCSVCountry_war_mission(string) pulls a Unity TextAsset, converts it to UTF-8 bytes and calls
 * the byte overload. The byte overload skips the header and turns each later line into one row.
 * GetCountry_war_mission reads from the same dictionary and returns null for anything not loaded.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVCountry_war_mission
{
	public int		id;                //ID
	public string	strname;           //战斗名
	public string	strdesc;           //战斗描述
	public string	strtrips;          //战斗提示
	public string	strtaget;          //战斗目标
	public int		difficulty;        //战斗等级
	public int		map;               //地图ID
	public int		limit;             //限制次数
	public int		reward_item1;      //奖励展示物品1
	public int		num1;              //奖励物品1数量
	public int		reward_item2;      //奖励展示物品2
	public int		num2;              //奖励物品2数量
	public int		reward_item3;      //奖励展示物品3
	public int		num3;              //奖励物品3数量
	public int		reward_exp;        //奖励武将经验值
	public int		money2;            //奖励铜钱
	public int		money3;            //奖励元宝
	public int		contribution;      //奖励战功
	public int		showitem1;         //显示掉落物
	/// <summary>
	/// showitem2 and showitem3 are the next two columns after showitem1, read in that order.
	/// </summary>
	public int		showitem2;
	public int		showitem3;
	/// <summary>
	/// The five rating columns are stored independently; nothing here requires them to rise or fall
	/// from S to D.
	/// </summary>
	public int		rating_s;          //评价S战功
	public int		rating_a;          //评价A战功
	public int		rating_b;          //评价B战功
	public int		rating_c;          //评价C战功
	public int		rating_d;          //评价D战功
	
	public CSVCountry_war_mission()
	{
	}
	
	/// <summary>
	/// Shared static table; a repeated load with the same ids fails at the first duplicate.
	/// </summary>
	public static Dictionary<long,CSVCountry_war_mission> CSVDataBase_Country_war_missions = new Dictionary<long,CSVCountry_war_mission>();
	
	/// <summary>
	/// An int id is widened to the long key; a miss returns null.
	/// </summary>
	public static CSVCountry_war_mission GetCountry_war_mission(int id)
	{
		CSVCountry_war_mission row= null;
		if (CSVDataBase_Country_war_missions.TryGetValue(id, out row))
		{
			return row;
		}
		
		return null;
	}
	
	public static bool LoadCSVCountry_war_mission(string strFile)
	{
		// A missing resource logs the path and returns false with the dictionary unchanged.
		TextAsset textAsset = (TextAsset)Resources.Load(strFile);
		if (textAsset == null)
		{
			Debug.LogError("LoadCSVCountry_war_mission Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
        return LoadCSVCountry_war_mission(System.Text.Encoding.UTF8.GetBytes(textAsset.text));
    }
	
	public static bool LoadCSVCountry_war_mission(byte[] data)
	{
		MemoryStream buf = new MemoryStream(data);
		StreamReader reader = null;
		try
		{
			reader = new StreamReader(buf,Encoding.UTF8);
			// The header line is read and dropped.
			reader.ReadLine();
			string line = reader.ReadLine();
			while (line != null)
			{
				// Each line must supply 26 cells: id, the four text cells, then 21 integers in the
				// order assigned below. A '|' inside a name or description would split it and
				// shift every later cell.
				string[] strLines = line.Trim().Split('|');
				int k = 0;
				
				CSVCountry_war_mission tmpCSVCountry_war_mission	 = new CSVCountry_war_mission();
				tmpCSVCountry_war_mission.id						 = System.Convert.ToInt32(strLines[k++]);
				// Text cells are trimmed and may be empty; only the integer cells reject an empty
				// value.
				tmpCSVCountry_war_mission.strname					 = strLines[k++].Trim();
				tmpCSVCountry_war_mission.strdesc					 = strLines[k++].Trim();
				tmpCSVCountry_war_mission.strtrips					 = strLines[k++].Trim();
				tmpCSVCountry_war_mission.strtaget					 = strLines[k++].Trim();
				// Example: "…|2|7|3|…" gives difficulty 2, map 7 and limit 3, with each cell
				// parsed by Convert.ToInt32 and any non-numeric text throwing FormatException.
				tmpCSVCountry_war_mission.difficulty				 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_mission.map						 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_mission.limit						 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_mission.reward_item1				 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_mission.num1						 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_mission.reward_item2				 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_mission.num2						 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_mission.reward_item3				 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_mission.num3						 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_mission.reward_exp				 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_mission.money2					 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_mission.money3					 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_mission.contribution				 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_mission.showitem1					 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_mission.showitem2					 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_mission.showitem3					 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_mission.rating_s					 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_mission.rating_a					 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_mission.rating_b					 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_mission.rating_c					 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_mission.rating_d					 = System.Convert.ToInt32(strLines[k++]);
				// Add throws on a repeated id, which stops the load.
				CSVDataBase_Country_war_missions.Add(tmpCSVCountry_war_mission.id, tmpCSVCountry_war_mission);

				line = reader.ReadLine();
			}

			reader.Close();
			reader.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			// Earlier rows stay in the dictionary even though false is returned.
			Debug.LogError("LoadCSVCountry_war_mission load failed");
			Debug.LogError(ex.Message);
			reader.Close();
			reader.Dispose();
			return false;
		} 
	}
}
