/*
 * Builds CSVCountry_war_match rows from a pipe-separated table and keeps them by id in a static
 * dictionary for GetCountry_war_match. The string overload loads a Unity TextAsset and forwards
 * its UTF-8 bytes to the byte overload, which skips the header and parses each remaining line.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVCountry_war_match
{
	public int		id;				//ID
	/// <summary>
	/// attack_mix and attack_max are stored as read; the loader does not check that one is below
	/// the other.
	/// </summary>
	public int		attack_mix;		//”出击次数”下限值
	public int		attack_max;		//”出击次数”上限值
	public int		money3;			//消耗元宝
	public int		con;			//可获贡献
	public int		npcteam_id;		//NPC队伍ID
	public int		win_merit;		//胜利获得战功
	public int		lost_con;		//失败可获贡献
	
	public CSVCountry_war_match()
	{
	}
	
	/// <summary>
	/// Never cleared, so a second load of the same table fails on a repeated id.
	/// </summary>
	public static Dictionary<long,CSVCountry_war_match> CSVDataBase_Country_war_matchs = new Dictionary<long,CSVCountry_war_match>();
	
	/// <summary>
	/// Returns null when the id is absent.
	/// </summary>
	public static CSVCountry_war_match GetCountry_war_match(int id)
	{
		CSVCountry_war_match row= null;
		if (CSVDataBase_Country_war_matchs.TryGetValue(id, out row))
		{
			return row;
		}
		
		return null;
	}
	
	public static bool LoadCSVCountry_war_match(string strFile)
	{
		TextAsset textAsset = (TextAsset)Resources.Load(strFile);
		if (textAsset == null)
		{
			Debug.LogError("LoadCSVCountry_war_match Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
        // The asset text becomes UTF-8 bytes for the shared parser below.
        return LoadCSVCountry_war_match(System.Text.Encoding.UTF8.GetBytes(textAsset.text));
    }
	
	public static bool LoadCSVCountry_war_match(byte[] data)
	{
		MemoryStream buf = new MemoryStream(data);
		StreamReader reader = null;
		try
		{
			reader = new StreamReader(buf,Encoding.UTF8);
			reader.ReadLine();
			string line = reader.ReadLine();
			while (line != null)
			{
				// Eight integer cells in assignment order. "4|1|5|20|10|301|15|3" yields id 4,
				// attack_mix 1, attack_max 5, money3 20, con 10, npcteam_id 301, win_merit 15,
				// lost_con 3. Missing cells throw IndexOutOfRangeException, and an empty cell
				// throws FormatException.
				string[] strLines = line.Trim().Split('|');
				int k = 0;
				
				CSVCountry_war_match tmpCSVCountry_war_match	 = new CSVCountry_war_match();
				tmpCSVCountry_war_match.id						 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_match.attack_mix				 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_match.attack_max				 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_match.money3					 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_match.con						 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_match.npcteam_id				 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_match.win_merit				 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_match.lost_con				 = System.Convert.ToInt32(strLines[k++]);
				// A duplicate id throws ArgumentException, caught below.
				CSVDataBase_Country_war_matchs.Add(tmpCSVCountry_war_match.id, tmpCSVCountry_war_match);

				line = reader.ReadLine();
			}

			reader.Close();
			reader.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			// Rows added before the failure remain.
			Debug.LogError("LoadCSVCountry_war_match load failed");
			Debug.LogError(ex.Message);
			reader.Close();
			reader.Dispose();
			return false;
		} 
	}
}
