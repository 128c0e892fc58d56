/*
 * Loads CSVCountry_war_npcteam rows from a pipe-separated table into a static dictionary keyed by
 * id. Each row has three icon and three level columns plus a combat value and a teamtype_id. The
 * string overload reads a Unity TextAsset and hands UTF-8 bytes to the byte overload, which parses
 * each line after the header. GetCountry_war_npcteam serves lookups by id only.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVCountry_war_npcteam
{
	public int		id;			//ID
	/// <summary>
	/// A column separate from id; the dictionary is not keyed by it, so several rows may share one
	/// npcteam_id and GetCountry_war_npcteam cannot find rows by it.
	/// </summary>
	public int		npcteam_id;	//NPC队伍ID-根据这个对应数组
	public int		npc1_icon;	//武将头像1
	public int		npc2_icon;	//武将头像2
	public int		npc3_icon;	//武将头像3
	public int		npc1_level;	//武将1等级
	public int		npc2_level;	//武将2等级
	public int		npc3_level;	//武将3等级
	public int		combat;		//NPC战力
	public int		teamtype_id;//阵型ID(国战)
	
	public CSVCountry_war_npcteam()
	{
	}
	
	/// <summary>
	/// Never cleared; loading twice fails on the first repeated id.
	/// </summary>
	public static Dictionary<long,CSVCountry_war_npcteam> CSVDataBase_Country_war_npcteams = new Dictionary<long,CSVCountry_war_npcteam>();
	
	/// <summary>
	/// Returns null on a miss, including before the table is loaded.
	/// </summary>
	public static CSVCountry_war_npcteam GetCountry_war_npcteam(int id)
	{
		CSVCountry_war_npcteam row= null;
		if (CSVDataBase_Country_war_npcteams.TryGetValue(id, out row))
		{
			return row;
		}
		
		return null;
	}
	
	public static bool LoadCSVCountry_war_npcteam(string strFile)
	{
		TextAsset textAsset = (TextAsset)Resources.Load(strFile);
		if (textAsset == null)
		{
			Debug.LogError("LoadCSVCountry_war_npcteam Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
        return LoadCSVCountry_war_npcteam(System.Text.Encoding.UTF8.GetBytes(textAsset.text));
    }
	
	public static bool LoadCSVCountry_war_npcteam(byte[] data)
	{
		MemoryStream buf = new MemoryStream(data);
		StreamReader reader = null;
		try
		{
			reader = new StreamReader(buf,Encoding.UTF8);
			// The header line is consumed and ignored.
			reader.ReadLine();
			string line = reader.ReadLine();
			while (line != null)
			{
				// Ten integer cells in the order assigned below. "2|301|11|12|13|20|20|21|5400|1"
				// gives id 2, npcteam_id 301, icons 11 to 13, levels 20, 20 and 21, combat 5400
				// and teamtype_id 1.
				string[] strLines = line.Trim().Split('|');
				int k = 0;
				
				CSVCountry_war_npcteam tmpCSVCountry_war_npcteam	 = new CSVCountry_war_npcteam();
				tmpCSVCountry_war_npcteam.id						 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_npcteam.npcteam_id				 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_npcteam.npc1_icon					 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_npcteam.npc2_icon					 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_npcteam.npc3_icon					 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_npcteam.npc1_level				 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_npcteam.npc2_level				 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_npcteam.npc3_level				 = System.Convert.ToInt32(strLines[k++]);
				// combat is stored as read; it is not computed from the levels.
				tmpCSVCountry_war_npcteam.combat					 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_npcteam.teamtype_id				 = System.Convert.ToInt32(strLines[k++]);
				// Repeated ids throw here.
				CSVDataBase_Country_war_npcteams.Add(tmpCSVCountry_war_npcteam.id, tmpCSVCountry_war_npcteam);

				line = reader.ReadLine();
			}

			reader.Close();
			reader.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			// A failed load keeps whatever rows were added before the error.
			Debug.LogError("LoadCSVCountry_war_npcteam load failed");
			Debug.LogError(ex.Message);
			reader.Close();
			reader.Dispose();
			return false;
		} 
	}
}
