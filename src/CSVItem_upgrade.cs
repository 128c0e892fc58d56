using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One intensify (upgrade) cost row per intensify level, item grade and sort type.
/// </summary>
public class CSVItem_upgrade
{
	public	int id;
	public	int level;
	public	int grade;
	public	int sort_type;
	public	int money3;

	public static Dictionary<long, CSVItem_upgrade> CSVDataBase_Item_upgrades = new Dictionary<long, CSVItem_upgrade>();
	/// <summary>
	/// Grade and sort type share the low half of the key, 16 bits each.
	/// </summary>
	static long GetKey(int level, int grade, int sortType)
	{
		return CSVLoader.GetTwoKey(level, (grade << 16) | (sortType & 0xFFFF));
	}

	public static CSVItem_upgrade GetItem_upgrade(int level, int grade, int sortType)
	{
		CSVItem_upgrade temp;
		if (CSVDataBase_Item_upgrades.TryGetValue(GetKey(level, grade, sortType), out temp))
			return temp;
		return null;
	}

	public static bool LoadCSVItem_upgrade(string strFile)
	{
		TextAsset binAsset = Resources.Load(strFile) as TextAsset;
		if (binAsset == null)
		{
			Debug.LogError("LoadCSVItem_upgrade Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		return LoadCSVItem_upgrade(Encoding.UTF8.GetBytes(binAsset.text));
	}

	public static bool LoadCSVItem_upgrade(byte[] data)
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
				CSVItem_upgrade a = new CSVItem_upgrade();
					a.id = Convert.ToInt32(strs[i++]);
					a.level = Convert.ToInt32(strs[i++]);
					a.grade = Convert.ToInt32(strs[i++]);
					a.sort_type = Convert.ToInt32(strs[i++]);
					a.money3 = Convert.ToInt32(strs[i++]);
				// Keyed by (level, grade, sort_type) through GetKey. A repeated key throws.
				CSVDataBase_Item_upgrades.Add(GetKey(a.level, a.grade, a.sort_type), a);
				line = sr.ReadLine();
			}
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			Debug.LogError("LoadCSVItem_upgrade load failed");
			Debug.LogError(ex.Message);
			sr.Close();
			sr.Dispose();
			return false;
		}
	}
}
