/*
 * Reads a small pipe-separated table of CSVCountry_war_monster rows, a level and three monster ids
 * each, into a static dictionary keyed by id. Call either loader before GetCountry_war_monster.
 * The string loader reads a Unity resource and passes its UTF-8 bytes to the byte loader, which
 * does the parsing.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVCountry_war_monster
{
	public int		id;			//ID
	public int		level;		//怪物等级
	public int		monster1;	//怪物ID1
	public int		monster2;	//怪物ID2
	public int		monster3;	//怪物ID3
	
	public CSVCountry_war_monster()
	{
	}
	
	/// <summary>
	/// Filled by the loader and never cleared, so ids must stay unique across loads.
	/// </summary>
	public static Dictionary<long,CSVCountry_war_monster> CSVDataBase_Country_war_monsters = new Dictionary<long,CSVCountry_war_monster>();
	
	/// <summary>
	/// Returns null for an id not in the table.
	/// </summary>
	public static CSVCountry_war_monster GetCountry_war_monster(int id)
	{
		CSVCountry_war_monster row= null;
		if (CSVDataBase_Country_war_monsters.TryGetValue(id, out row))
		{
			return row;
		}
		
		return null;
	}
	
	public static bool LoadCSVCountry_war_monster(string strFile)
	{
		TextAsset textAsset = (TextAsset)Resources.Load(strFile);
		if (textAsset == null)
		{
			Debug.LogError("LoadCSVCountry_war_monster Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
        return LoadCSVCountry_war_monster(System.Text.Encoding.UTF8.GetBytes(textAsset.text));
    }
	
	public static bool LoadCSVCountry_war_monster(byte[] data)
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
				// Five cells per line in assignment order. "7|12|1001|1002|1003" gives id 7, level
				// 12 and monster ids 1001, 1002 and 1003. Fewer cells throw, and extra ones are
				// ignored.
				string[] strLines = line.Trim().Split('|');
				int k = 0;
				
				CSVCountry_war_monster tmpCSVCountry_war_monster	 = new CSVCountry_war_monster();
				tmpCSVCountry_war_monster.id						 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_monster.level						 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_monster.monster1					 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_monster.monster2					 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_monster.monster3					 = System.Convert.ToInt32(strLines[k++]);
				// A duplicate id throws and aborts the load.
				CSVDataBase_Country_war_monsters.Add(tmpCSVCountry_war_monster.id, tmpCSVCountry_war_monster);

				line = reader.ReadLine();
			}

			reader.Close();
			reader.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			// Rows parsed before the failure remain loaded.
			Debug.LogError("LoadCSVCountry_war_monster load failed");
			Debug.LogError(ex.Message);
			reader.Close();
			reader.Dispose();
			return false;
		} 
	}
}
