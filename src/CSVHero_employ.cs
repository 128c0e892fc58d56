/*
 * Reads pipe-separated hero hiring rows of eight integer columns into a static dictionary keyed by
 * the heroid column. The lookup takes a hero id, not the row id. The string loader finds a Unity
 * text asset and forwards it as UTF-8 bytes. The byte loader parses each line after the header.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVHero_employ
{
	public	int id;
	public	int heroid;
	public	int guildlv;
	public	int pointid;
	public	int achievement;
	public	int pay;
	public	int vip;
	public	int money;

	public static Dictionary<long, CSVHero_employ> CSVDataBase_Hero_employs = new Dictionary<long, CSVHero_employ>();
	/// <summary>
	/// Returns the single row stored for this hero, or null when the hero has none.
	/// </summary>
	public static CSVHero_employ GetHero_employ(int heroId )
	{
		CSVHero_employ temp;
		if (CSVDataBase_Hero_employs.TryGetValue(heroId, out temp))
			return temp;
		return null;
	}

	public static bool LoadCSVHero_employ(string strFile)
	{
		TextAsset binAsset = Resources.Load(strFile) as TextAsset;
		if (binAsset == null)
		{
			Debug.LogError("LoadCSVHero_employ Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		return LoadCSVHero_employ(Encoding.UTF8.GetBytes(binAsset.text));
	}

	public static bool LoadCSVHero_employ(byte[] data)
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
				// Every line after the header is parsed. A blank line in the data throws and fails
				// the load.
				String[] strs = line.Trim().Split('|');
				int i = 0;
				CSVHero_employ aCSVHero_employ = new CSVHero_employ();
					aCSVHero_employ.id = Convert.ToInt32(strs[i++]);
					aCSVHero_employ.heroid = Convert.ToInt32(strs[i++]);
					aCSVHero_employ.guildlv = Convert.ToInt32(strs[i++]);
					aCSVHero_employ.pointid = Convert.ToInt32(strs[i++]);
					aCSVHero_employ.achievement = Convert.ToInt32(strs[i++]);
					aCSVHero_employ.pay = Convert.ToInt32(strs[i++]);
					aCSVHero_employ.vip = Convert.ToInt32(strs[i++]);
					aCSVHero_employ.money = Convert.ToInt32(strs[i++]);
				// Keyed by heroid, so at most one hiring row can exist per hero. A second row for
				// the same hero fails the load.
				CSVDataBase_Hero_employs.Add(aCSVHero_employ.heroid, aCSVHero_employ);
				line = sr.ReadLine();
			}
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			Debug.LogError("LoadCSVHero_employ load failed");
			Debug.LogError(ex.Message);
			sr.Close();
			sr.Dispose();
			return false;
		}
	}
}
