/*
 * Reads a pipe-separated reward table into CSVCountry_war_battle_reward rows held in a shared
 * static dictionary by id. LoadCSVCountry_war_battle_reward(string) fetches a Unity TextAsset and
 * hands its text, as UTF-8 bytes, to the byte overload. That overload parses one row per line
 * after the header. GetCountry_war_battle_reward then serves lookups from the same dictionary.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVCountry_war_battle_reward
{
	public int		id;			//ID
	public int		win_num;	//领取战功连胜次数
	public int		merit;		//奖励战功
	public int		con;		//奖励贡献
	public int		item;		//奖励道具ID
	public int		num;		//奖励道具数量
	public int		money2;		//奖励铜钱
	public int		money3;		//奖励元宝
	
	public CSVCountry_war_battle_reward()
	{
	}
	
	/// <summary>
	/// Filled only by the loader; loading the same rows twice fails on the first duplicate id.
	/// </summary>
	public static Dictionary<long,CSVCountry_war_battle_reward> CSVDataBase_Country_war_battle_rewards = new Dictionary<long,CSVCountry_war_battle_reward>();
	
	/// <summary>
	/// Returns null for an unknown id, and for every id before any load.
	/// </summary>
	public static CSVCountry_war_battle_reward GetCountry_war_battle_reward(int id)
	{
		CSVCountry_war_battle_reward row= null;
		if (CSVDataBase_Country_war_battle_rewards.TryGetValue(id, out row))
		{
			return row;
		}
		
		return null;
	}
	
	public static bool LoadCSVCountry_war_battle_reward(string strFile)
	{
		// A missing resource yields null, and the method reports false without touching the
		// dictionary.
		TextAsset textAsset = (TextAsset)Resources.Load(strFile);
		if (textAsset == null)
		{
			Debug.LogError("LoadCSVCountry_war_battle_reward Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
        return LoadCSVCountry_war_battle_reward(System.Text.Encoding.UTF8.GetBytes(textAsset.text));
    }
	
	public static bool LoadCSVCountry_war_battle_reward(byte[] data)
	{
		MemoryStream buf = new MemoryStream(data);
		StreamReader reader = null;
		try
		{
			reader = new StreamReader(buf,Encoding.UTF8);
			// The first line is a header and is skipped unread.
			reader.ReadLine();
			string line = reader.ReadLine();
			while (line != null)
			{
				// Each line needs eight cells, taken in the order of the assignments below. For
				// example, "1|3|50|20|0|0|1000|0" makes id 1, win_num 3, merit 50, con 20, item 0,
				// num 0, money2 1000 and money3 0.
				string[] strLines = line.Trim().Split('|');
				int k = 0;
				
				CSVCountry_war_battle_reward tmpCSVCountry_war_battle_reward	 = new CSVCountry_war_battle_reward();
				// Convert.ToInt32 accepts surrounding spaces and a sign. It throws on an empty or
				// non-numeric cell, or on a value beyond int range.
				tmpCSVCountry_war_battle_reward.id							 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_battle_reward.win_num						 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_battle_reward.merit						 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_battle_reward.con							 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_battle_reward.item						 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_battle_reward.num							 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_battle_reward.money2						 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_battle_reward.money3						 = System.Convert.ToInt32(strLines[k++]);
				// A repeated id throws here and ends the load.
				CSVDataBase_Country_war_battle_rewards.Add(tmpCSVCountry_war_battle_reward.id, tmpCSVCountry_war_battle_reward);

				line = reader.ReadLine();
			}

			reader.Close();
			reader.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			// The exception stops the loop; rows added earlier remain in the dictionary.
			Debug.LogError("LoadCSVCountry_war_battle_reward load failed");
			Debug.LogError(ex.Message);
			reader.Close();
			reader.Dispose();
			return false;
		} 
	}
}
