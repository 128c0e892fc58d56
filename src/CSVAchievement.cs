/*
 * Loads the achievement table, a pipe-separated text asset whose first line is a header, into a
 * static dictionary keyed by id, and looks rows up by id. The string overload loads the asset
 * through Resources and hands its text as UTF-8 bytes to the byte overload, which parses row by
 * row. Either overload logs and returns false when loading fails.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One achievement row: its set, star order, texts, goal amount and rewards.
/// </summary>
public class CSVAchievement
{
	public	int id;
	public	int setid;
	public	int order;
	public	string strname;
	public	string strdes;
	public	int amount;
	public	int jumptype;
	public	int rewardexp;
	public	int manual;
	public	int money1;
	public	int money2;
	public	int money3;
	public	int rewarditem;
	public	int itemcount;

	/// <summary>
	/// Static and not cleared here, so rows persist across loads; GetAchievement returns null for
	/// any id not loaded.
	/// </summary>
	public static Dictionary<long, CSVAchievement> CSVDataBase_Achievements = new Dictionary<long, CSVAchievement>();
	public static CSVAchievement GetAchievement(int id)
	{
		CSVAchievement temp;
		if (CSVDataBase_Achievements.TryGetValue(id, out temp))
			return temp;
		return null;
	}

	public static bool LoadCSVAchievement(string strFile)
	{
		TextAsset binAsset = Resources.Load(strFile) as TextAsset;
		if (binAsset == null)
		{
			Debug.LogError("LoadCSVAchievement Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		return LoadCSVAchievement(Encoding.UTF8.GetBytes(binAsset.text));
	}

	public static bool LoadCSVAchievement(byte[] data)
	{
		MemoryStream ms = new MemoryStream(data);
		StreamReader sr = null;
		try
		{
			sr = new StreamReader(ms, Encoding.UTF8);
			// The header line is read and dropped before the first data row.
			sr.ReadLine();
			// ignore desc at first line
			String line = sr.ReadLine();
			while (line != null)
			{
				// Positional columns; a short or malformed row throws and ends the load.
				String[] strs = line.Trim().Split('|');
				int i = 0;
				CSVAchievement a = new CSVAchievement();
					a.id = Convert.ToInt32(strs[i++]);
					a.setid = Convert.ToInt32(strs[i++]);
					a.order = Convert.ToInt32(strs[i++]);
					// Text cells are trimmed; integer cells go through Convert.ToInt32, which
					// allows surrounding spaces but throws on an empty cell.
					a.strname = strs[i++].Trim();
					a.strdes = strs[i++].Trim();
					a.amount = Convert.ToInt32(strs[i++]);
					a.jumptype = Convert.ToInt32(strs[i++]);
					a.rewardexp = Convert.ToInt32(strs[i++]);
					a.manual = Convert.ToInt32(strs[i++]);
					a.money1 = Convert.ToInt32(strs[i++]);
					a.money2 = Convert.ToInt32(strs[i++]);
					a.money3 = Convert.ToInt32(strs[i++]);
					a.rewarditem = Convert.ToInt32(strs[i++]);
					a.itemcount = Convert.ToInt32(strs[i++]);
				// Add throws on a repeated id; the catch then returns false, and rows added before
				// that row stay in the dictionary.
				CSVDataBase_Achievements.Add(a.id, a);
				line = sr.ReadLine();
			}
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			Debug.LogError("LoadCSVAchievement load failed");
			Debug.LogError(ex.Message);
			sr.Close();
			sr.Dispose();
			return false;
		}
	}
}
