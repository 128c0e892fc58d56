using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One skill combo row per id: its first and last animation (eAnimationState ids), its length and
/// the time after which it may be broken off (milliseconds, 0 for never). Its events are the
/// skill_combosetting rows with this combo_id.
/// </summary>
public class CSVSkill_combo
{
	public	int id;
	public	int first_anime;
	public	int end_anime;
	public	int combo_time;
	public	int break_time;

	public static Dictionary<long, CSVSkill_combo> CSVDataBase_Skill_combos = new Dictionary<long, CSVSkill_combo>();

	public static bool LoadCSVSkill_combo(string strFile)
	{
		TextAsset binAsset = Resources.Load(strFile) as TextAsset;
		if (binAsset == null)
		{
			Debug.LogError("LoadCSVSkill_combo Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		return LoadCSVSkill_combo(Encoding.UTF8.GetBytes(binAsset.text));
	}

	public static bool LoadCSVSkill_combo(byte[] data)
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
				CSVSkill_combo a = new CSVSkill_combo();
					a.id = Convert.ToInt32(strs[i++]);
					a.first_anime = Convert.ToInt32(strs[i++]);
					a.end_anime = Convert.ToInt32(strs[i++]);
					a.combo_time = Convert.ToInt32(strs[i++]);
					a.break_time = Convert.ToInt32(strs[i++]);
				CSVDataBase_Skill_combos.Add(a.id, a);
				line = sr.ReadLine();
			}
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			Debug.LogError("LoadCSVSkill_combo load failed");
			Debug.LogError(ex.Message);
			sr.Close();
			sr.Dispose();
			return false;
		}
	}
}
