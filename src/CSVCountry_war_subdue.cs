/*
 * Loads CSVCountry_war_subdue rows, two team columns and a buff column each, from a pipe-separated
 * table into a static dictionary keyed by id. Either loader must run before GetCountry_war_subdue
 * returns rows. The string loader reads a Unity resource and feeds its UTF-8 bytes to the byte
 * loader.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVCountry_war_subdue
{
	public int		id;		//ID
	public int		team1;	//随机npc队伍1
	public int		team2;	//随机npc队伍2
	public int		buff;	//获得buffID
	
	public CSVCountry_war_subdue()
	{
	}
	
	/// <summary>
	/// Keyed by id and never cleared; ids must be unique.
	/// </summary>
	public static Dictionary<long,CSVCountry_war_subdue> CSVDataBase_Country_war_subdues = new Dictionary<long,CSVCountry_war_subdue>();
	
	/// <summary>
	/// Returns null for an unknown id.
	/// </summary>
	public static CSVCountry_war_subdue GetCountry_war_subdue(int id)
	{
		CSVCountry_war_subdue row= null;
		if (CSVDataBase_Country_war_subdues.TryGetValue(id, out row))
		{
			return row;
		}
		
		return null;
	}
	
	public static bool LoadCSVCountry_war_subdue(string strFile)
	{
		TextAsset textAsset = (TextAsset)Resources.Load(strFile);
		if (textAsset == null)
		{
			Debug.LogError("LoadCSVCountry_war_subdue Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
        return LoadCSVCountry_war_subdue(System.Text.Encoding.UTF8.GetBytes(textAsset.text));
    }
	
	public static bool LoadCSVCountry_war_subdue(byte[] data)
	{
		MemoryStream buf = new MemoryStream(data);
		StreamReader reader = null;
		try
		{
			reader = new StreamReader(buf,Encoding.UTF8);
			// The first line is a header and is skipped.
			reader.ReadLine();
			string line = reader.ReadLine();
			while (line != null)
			{
				// Four integer cells per line: "9|301|302|15" gives id 9, team1 301, team2 302,
				// buff 15. Missing or empty cells throw.
				string[] strLines = line.Trim().Split('|');
				int k = 0;
				
				CSVCountry_war_subdue tmpCSVCountry_war_subdue	 = new CSVCountry_war_subdue();
				tmpCSVCountry_war_subdue.id						 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_subdue.team1					 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_subdue.team2					 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_subdue.buff					 = System.Convert.ToInt32(strLines[k++]);
				// A repeated id throws and ends the load.
				CSVDataBase_Country_war_subdues.Add(tmpCSVCountry_war_subdue.id, tmpCSVCountry_war_subdue);

				line = reader.ReadLine();
			}

			reader.Close();
			reader.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			// Rows parsed before the error remain.
			Debug.LogError("LoadCSVCountry_war_subdue load failed");
			Debug.LogError(ex.Message);
			reader.Close();
			reader.Dispose();
			return false;
		} 
	}
}
