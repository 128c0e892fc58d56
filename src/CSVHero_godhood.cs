using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One artifact (godhood) row per god id and level: texts, icons, unlock level,
/// elite needed and up to six powers.
/// </summary>
public class CSVHero_godhood
{
	public	int id;
	public	int godid;
	public	int level;
	public	string strname;
	public	int icon;
	public	int big_icon;
	public	int unlocklv;
	public	int elite;
	public	int power1;
	public	int power_value1;
	public	int power2;
	public	int power_value2;
	public	int power3;
	public	int power_value3;
	public	int power4;
	public	int power_value4;
	public	int power5;
	public	int power_value5;
	public	int power6;
	public	int power_value6;

	public static Dictionary<long, CSVHero_godhood> CSVDataBase_Hero_godhoods = new Dictionary<long, CSVHero_godhood>();
	/// <summary>
	/// Returns null past the top level, which callers use to detect the maximum.
	/// </summary>
	public static CSVHero_godhood GetHero_godhood(int godId, int level)
	{
		long key = CSVLoader.GetTwoKey(godId, level);
		CSVHero_godhood temp;
		if (CSVDataBase_Hero_godhoods.TryGetValue(key, out temp))
			return temp;
		return null;
	}

	public static bool LoadCSVHero_godhood(string strFile)
	{
		TextAsset binAsset = Resources.Load(strFile) as TextAsset;
		if (binAsset == null)
		{
			Debug.LogError("LoadCSVHero_godhood Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		return LoadCSVHero_godhood(Encoding.UTF8.GetBytes(binAsset.text));
	}

	public static bool LoadCSVHero_godhood(byte[] data)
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
				// Positional columns; a short or malformed row throws and ends the load.
				String[] strs = line.Trim().Split('|');
				int i = 0;
				CSVHero_godhood a = new CSVHero_godhood();
					a.id = Convert.ToInt32(strs[i++]);
					a.godid = Convert.ToInt32(strs[i++]);
					a.level = Convert.ToInt32(strs[i++]);
					a.strname = strs[i++].Trim();
					a.icon = Convert.ToInt32(strs[i++]);
					a.big_icon = Convert.ToInt32(strs[i++]);
					a.unlocklv = Convert.ToInt32(strs[i++]);
					a.elite = Convert.ToInt32(strs[i++]);
					a.power1 = Convert.ToInt32(strs[i++]);
					a.power_value1 = Convert.ToInt32(strs[i++]);
					a.power2 = Convert.ToInt32(strs[i++]);
					a.power_value2 = Convert.ToInt32(strs[i++]);
					a.power3 = Convert.ToInt32(strs[i++]);
					a.power_value3 = Convert.ToInt32(strs[i++]);
					a.power4 = Convert.ToInt32(strs[i++]);
					a.power_value4 = Convert.ToInt32(strs[i++]);
					a.power5 = Convert.ToInt32(strs[i++]);
					a.power_value5 = Convert.ToInt32(strs[i++]);
					a.power6 = Convert.ToInt32(strs[i++]);
					a.power_value6 = Convert.ToInt32(strs[i++]);
				// Keyed by (godid, level), not by id. A repeated key throws.
				CSVDataBase_Hero_godhoods.Add(CSVLoader.GetTwoKey(a.godid, a.level), a);
				line = sr.ReadLine();
			}
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			Debug.LogError("LoadCSVHero_godhood load failed");
			Debug.LogError(ex.Message);
			sr.Close();
			sr.Dispose();
			return false;
		}
	}
}
