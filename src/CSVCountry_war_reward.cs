/*
 * Parses a pipe-separated table of CSVCountry_war_reward rows into a static dictionary by id, then
 * serves lookups through GetCountry_war_reward. Loading goes from a Unity TextAsset, through UTF-8
 * bytes, to the byte overload. That overload discards the header and builds one row per remaining
 * line.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVCountry_war_reward
{
	public int		id;			//ID
	/// <summary>
	/// Stored as read; rows are keyed by id, not by domain, so no lookup by domain exists here.
	/// </summary>
	public int		domain;		//势力值(占领区域数量)
	public int		merit;		//奖励战功(据点战功奖励)
	public int		con;		//奖励贡献(据点贡献奖励)
	public int		item;		//奖励道具ID(5据点道具奖励)
	public int		num;		//奖励道具数量
	public int		money2;		//奖励铜钱(国战铜钱奖励)
	public int		money3;		//奖励元宝(国战元宝奖励)
	
	public CSVCountry_war_reward()
	{
	}
	
	/// <summary>
	/// Shared and never cleared, so a second load of the same rows fails.
	/// </summary>
	public static Dictionary<long,CSVCountry_war_reward> CSVDataBase_Country_war_rewards = new Dictionary<long,CSVCountry_war_reward>();
	
	/// <summary>
	/// Null when the id is missing.
	/// </summary>
	public static CSVCountry_war_reward GetCountry_war_reward(int id)
	{
		CSVCountry_war_reward row= null;
		if (CSVDataBase_Country_war_rewards.TryGetValue(id, out row))
		{
			return row;
		}
		
		return null;
	}
	
	public static bool LoadCSVCountry_war_reward(string strFile)
	{
		TextAsset textAsset = (TextAsset)Resources.Load(strFile);
		if (textAsset == null)
		{
			Debug.LogError("LoadCSVCountry_war_reward Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
        return LoadCSVCountry_war_reward(System.Text.Encoding.UTF8.GetBytes(textAsset.text));
    }
	
	public static bool LoadCSVCountry_war_reward(byte[] data)
	{
		MemoryStream buf = new MemoryStream(data);
		StreamReader reader = null;
		try
		{
			reader = new StreamReader(buf,Encoding.UTF8);
			// Skips the header.
			reader.ReadLine();
			string line = reader.ReadLine();
			while (line != null)
			{
				// Eight cells, assigned in order below. "3|5|100|40|2001|1|5000|10" gives id 3,
				// domain 5, merit 100, con 40, item 2001, num 1, money2 5000, money3 10.
				string[] strLines = line.Trim().Split('|');
				int k = 0;
				
				CSVCountry_war_reward tmpCSVCountry_war_reward	 = new CSVCountry_war_reward();
				// Any empty, non-numeric or out-of-range cell throws and ends the whole load.
				tmpCSVCountry_war_reward.id						 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_reward.domain					 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_reward.merit					 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_reward.con					 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_reward.item					 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_reward.num					 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_reward.money2					 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_reward.money3					 = System.Convert.ToInt32(strLines[k++]);
				// Duplicate ids throw ArgumentException.
				CSVDataBase_Country_war_rewards.Add(tmpCSVCountry_war_reward.id, tmpCSVCountry_war_reward);

				line = reader.ReadLine();
			}

			reader.Close();
			reader.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			// Previously added rows are kept after a failure.
			Debug.LogError("LoadCSVCountry_war_reward load failed");
			Debug.LogError(ex.Message);
			reader.Close();
			reader.Dispose();
			return false;
		} 
	}
}
