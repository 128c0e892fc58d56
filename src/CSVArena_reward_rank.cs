/*
 * Loads the arena rank reward table from a pipe-separated text asset with a header line into a
 * static dictionary keyed by id. The string overload fetches the asset with Resources and converts
 * its text to UTF-8 bytes for the byte overload, which parses each row; failures are logged and
 * return false. Lookups return null for an id not loaded.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One arena reward row per rank band. ranking is the last rank of the band; the
/// band starts after the previous id's ranking.
/// </summary>
public class CSVArena_reward_rank
{
	public	int id;
	/// <summary>
	/// With rows id 1 ranking 10 and id 2 ranking 50, id 2 covers ranks 11 through 50.
	/// </summary>
	public	int ranking;
	public	int item1;
	public	int amount1;
	public	int item2;
	public	int amount2;
	public	int item3;
	public	int amount3;
	public	int money2;
	public	int money3;
	public	int money4;
	public	int money5;

	/// <summary>
	/// Static, filled only by the loaders and not cleared between loads.
	/// </summary>
	public static Dictionary<long, CSVArena_reward_rank> CSVDataBase_Arena_reward_ranks = new Dictionary<long, CSVArena_reward_rank>();
	public static CSVArena_reward_rank GetArena_reward_rank(int id)
	{
		CSVArena_reward_rank temp;
		if (CSVDataBase_Arena_reward_ranks.TryGetValue(id, out temp))
			return temp;
		return null;
	}

	public static bool LoadCSVArena_reward_rank(string strFile)
	{
		TextAsset binAsset = Resources.Load(strFile) as TextAsset;
		if (binAsset == null)
		{
			Debug.LogError("LoadCSVArena_reward_rank Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		return LoadCSVArena_reward_rank(Encoding.UTF8.GetBytes(binAsset.text));
	}

	public static bool LoadCSVArena_reward_rank(byte[] data)
	{
		MemoryStream ms = new MemoryStream(data);
		StreamReader sr = null;
		try
		{
			sr = new StreamReader(ms, Encoding.UTF8);
			// Skips the header line.
			sr.ReadLine();
			// ignore desc at first line
			String line = sr.ReadLine();
			while (line != null)
			{
				// Positional columns; a short or malformed row throws and ends the load.
				String[] strs = line.Trim().Split('|');
				int i = 0;
				CSVArena_reward_rank a = new CSVArena_reward_rank();
					// Every cell here is an integer, so any blank or non-numeric cell throws and
					// ends the load.
					a.id = Convert.ToInt32(strs[i++]);
					a.ranking = Convert.ToInt32(strs[i++]);
					a.item1 = Convert.ToInt32(strs[i++]);
					a.amount1 = Convert.ToInt32(strs[i++]);
					a.item2 = Convert.ToInt32(strs[i++]);
					a.amount2 = Convert.ToInt32(strs[i++]);
					a.item3 = Convert.ToInt32(strs[i++]);
					a.amount3 = Convert.ToInt32(strs[i++]);
					a.money2 = Convert.ToInt32(strs[i++]);
					a.money3 = Convert.ToInt32(strs[i++]);
					a.money4 = Convert.ToInt32(strs[i++]);
					a.money5 = Convert.ToInt32(strs[i++]);
				// A repeated id throws on Add; rows before it remain loaded.
				CSVDataBase_Arena_reward_ranks.Add(a.id, a);
				line = sr.ReadLine();
			}
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			Debug.LogError("LoadCSVArena_reward_rank load failed");
			Debug.LogError(ex.Message);
			sr.Close();
			sr.Dispose();
			return false;
		}
	}
}
