/*
 * Loads the activity table, pipe-separated text with a header first line, into a static dictionary
 * keyed by id, and returns rows by id or null when absent. The string overload reads the asset
 * through Resources and passes its text as UTF-8 bytes to the byte overload, which does the
 * parsing. Failure is logged and reported as false.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One activity row: texts, date and daily time window (kept as text), reset rule,
/// goal amount and rewards.
/// </summary>
public class CSVActivity
{
	public	int id;
	public	string strname;
	public	string strdes;
	public	int icon;
	/// <summary>
	/// Dates and daily times are kept as the table's trimmed text; nothing here parses or checks
	/// them.
	/// </summary>
	public	string date_start;
	public	string date_end;
	public	string time_daily;
	public	string time_dailyend;
	public	int reset;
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
	/// Shared static state, not cleared by a load, so a second load of the same rows fails on the
	/// first repeated id.
	/// </summary>
	public static Dictionary<long, CSVActivity> CSVDataBase_Activitys = new Dictionary<long, CSVActivity>();
	public static CSVActivity GetActivity(int id)
	{
		CSVActivity temp;
		if (CSVDataBase_Activitys.TryGetValue(id, out temp))
			return temp;
		return null;
	}

	public static bool LoadCSVActivity(string strFile)
	{
		TextAsset binAsset = Resources.Load(strFile) as TextAsset;
		if (binAsset == null)
		{
			Debug.LogError("LoadCSVActivity Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		return LoadCSVActivity(Encoding.UTF8.GetBytes(binAsset.text));
	}

	public static bool LoadCSVActivity(byte[] data)
	{
		MemoryStream ms = new MemoryStream(data);
		StreamReader sr = null;
		try
		{
			sr = new StreamReader(ms, Encoding.UTF8);
			// The first line holds column descriptions and is skipped.
			sr.ReadLine();
			// ignore desc at first line
			String line = sr.ReadLine();
			while (line != null)
			{
				// Positional columns; a short or malformed row throws and ends the load.
				String[] strs = line.Trim().Split('|');
				int i = 0;
				CSVActivity a = new CSVActivity();
					// A row needs at least 18 cells in this order; extra cells after itemcount are
					// ignored, fewer throw IndexOutOfRangeException.
					a.id = Convert.ToInt32(strs[i++]);
					a.strname = strs[i++].Trim();
					a.strdes = strs[i++].Trim();
					a.icon = Convert.ToInt32(strs[i++]);
					a.date_start = strs[i++].Trim();
					a.date_end = strs[i++].Trim();
					a.time_daily = strs[i++].Trim();
					a.time_dailyend = strs[i++].Trim();
					a.reset = Convert.ToInt32(strs[i++]);
					a.amount = Convert.ToInt32(strs[i++]);
					a.jumptype = Convert.ToInt32(strs[i++]);
					a.rewardexp = Convert.ToInt32(strs[i++]);
					a.manual = Convert.ToInt32(strs[i++]);
					a.money1 = Convert.ToInt32(strs[i++]);
					a.money2 = Convert.ToInt32(strs[i++]);
					a.money3 = Convert.ToInt32(strs[i++]);
					a.rewarditem = Convert.ToInt32(strs[i++]);
					a.itemcount = Convert.ToInt32(strs[i++]);
				// A repeated id makes Add throw, which returns false while keeping the rows
				// already added.
				CSVDataBase_Activitys.Add(a.id, a);
				line = sr.ReadLine();
			}
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			Debug.LogError("LoadCSVActivity load failed");
			Debug.LogError(ex.Message);
			sr.Close();
			sr.Dispose();
			return false;
		}
	}
}
