using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One skill row per skill id and level. Cooldowns are in milliseconds.
/// </summary>
public class CSVSkill
{
	public	int id;
	public	int level;
	public	string strname;
	public	string strinfo;
	public	int icon;
	public	int type;
	public	int skillweapon;
	public	int follow_type;
	public	int combo_id;
	public	int cooldown;
	public	int pub_cooldown;
	public	int usehp;
	public	int usemp;
	public	int damage;
	public	int money1;
	public	int money3;
	public	int power1;
	public	int power_value1;
	public	int power2;
	public	int power_value2;
	public	int power3;
	public	int power_value3;

	public static Dictionary<long, CSVSkill> CSVDataBase_Skills = new Dictionary<long, CSVSkill>();
	/// <summary>
	/// Returns null when the skill has no row for that level, e.g. one past its top level.
	/// </summary>
	public static CSVSkill GetSkill(int id, int level)
	{
		long key = CSVLoader.GetTwoKey(id, level);
		CSVSkill temp;
		if (CSVDataBase_Skills.TryGetValue(key, out temp))
			return temp;
		return null;
	}

	public static bool LoadCSVSkill(string strFile)
	{
		TextAsset binAsset = Resources.Load(strFile) as TextAsset;
		if (binAsset == null)
		{
			Debug.LogError("LoadCSVSkill Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		return LoadCSVSkill(Encoding.UTF8.GetBytes(binAsset.text));
	}

	public static bool LoadCSVSkill(byte[] data)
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
				CSVSkill a = new CSVSkill();
					a.id = Convert.ToInt32(strs[i++]);
					a.level = Convert.ToInt32(strs[i++]);
					a.strname = strs[i++].Trim();
					a.strinfo = strs[i++].Trim();
					a.icon = Convert.ToInt32(strs[i++]);
					a.type = Convert.ToInt32(strs[i++]);
					a.skillweapon = Convert.ToInt32(strs[i++]);
					a.follow_type = Convert.ToInt32(strs[i++]);
					a.combo_id = Convert.ToInt32(strs[i++]);
					a.cooldown = Convert.ToInt32(strs[i++]);
					a.pub_cooldown = Convert.ToInt32(strs[i++]);
					a.usehp = Convert.ToInt32(strs[i++]);
					a.usemp = Convert.ToInt32(strs[i++]);
					a.damage = Convert.ToInt32(strs[i++]);
					a.money1 = Convert.ToInt32(strs[i++]);
					a.money3 = Convert.ToInt32(strs[i++]);
					a.power1 = Convert.ToInt32(strs[i++]);
					a.power_value1 = Convert.ToInt32(strs[i++]);
					a.power2 = Convert.ToInt32(strs[i++]);
					a.power_value2 = Convert.ToInt32(strs[i++]);
					a.power3 = Convert.ToInt32(strs[i++]);
					a.power_value3 = Convert.ToInt32(strs[i++]);
				// Keyed by (id, level), so a skill has one row per level. A repeated key throws.
				CSVDataBase_Skills.Add(CSVLoader.GetTwoKey(a.id, a.level), a);
				line = sr.ReadLine();
			}
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			Debug.LogError("LoadCSVSkill load failed");
			Debug.LogError(ex.Message);
			sr.Close();
			sr.Dispose();
			return false;
		}
	}
}
