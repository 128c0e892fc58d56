/*
 * Loads a pipe-separated table of monster drop rows into one static dictionary keyed by the id
 * column, and answers lookups by id from it. The string loader fetches a Unity text resource and
 * passes its text as UTF-8 bytes to the byte loader. The byte loader skips the header line and
 * turns each later line into one instance. Lookups return null until a load has added rows.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVDrop_monster
{
	public	int id;
	public	int rewardid;
	public	int itemid;
	public	int itemmount;
	public	int droprate;
	public	int vip;
	public	int rating;

	/// <summary>
	/// Shared by every caller and never cleared in this class, so loading the same rows twice fails
	/// on the first repeated id.
	/// </summary>
	public static Dictionary<long, CSVDrop_monster> CSVDataBase_Drop_monsters = new Dictionary<long, CSVDrop_monster>();
	public static CSVDrop_monster GetDrop_monster(int id )
	{
		CSVDrop_monster temp;
		if (CSVDataBase_Drop_monsters.TryGetValue(id, out temp))
			return temp;
		return null;
	}

	public static bool LoadCSVDrop_monster(string strFile)
	{
		TextAsset binAsset = Resources.Load(strFile) as TextAsset;
		if (binAsset == null)
		{
			Debug.LogError("LoadCSVDrop_monster Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		return LoadCSVDrop_monster(Encoding.UTF8.GetBytes(binAsset.text));
	}

	public static bool LoadCSVDrop_monster(byte[] data)
	{
		MemoryStream ms = new MemoryStream(data);
		StreamReader sr = null;
		try
		{
			sr = new StreamReader(ms, Encoding.UTF8);
			sr.ReadLine();
			// ignore desc at first line
			String line = sr.ReadLine();
			while (line != null)
			{
				// A blank line splits into one empty field, on which Convert.ToInt32 throws. A
				// line with fewer than seven fields throws on indexing. Either case aborts the
				// whole load.
				String[] strs = line.Trim().Split('|');
				int i = 0;
				CSVDrop_monster aCSVDrop_monster = new CSVDrop_monster();
					aCSVDrop_monster.id = Convert.ToInt32(strs[i++]);
					aCSVDrop_monster.rewardid = Convert.ToInt32(strs[i++]);
					aCSVDrop_monster.itemid = Convert.ToInt32(strs[i++]);
					aCSVDrop_monster.itemmount = Convert.ToInt32(strs[i++]);
					aCSVDrop_monster.droprate = Convert.ToInt32(strs[i++]);
					aCSVDrop_monster.vip = Convert.ToInt32(strs[i++]);
					aCSVDrop_monster.rating = Convert.ToInt32(strs[i++]);
				// Add throws on a duplicate id. The catch then returns false, but rows added
				// before that point stay in the dictionary.
				CSVDataBase_Drop_monsters.Add(aCSVDrop_monster.id, aCSVDrop_monster);
				line = sr.ReadLine();
			}
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			Debug.LogError("LoadCSVDrop_monster load failed");
			Debug.LogError(ex.Message);
			sr.Close();
			sr.Dispose();
			return false;
		}
	}
}
