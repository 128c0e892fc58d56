/*
 * Loads pipe-separated hero rows of forty-seven columns into a static dictionary whose key is
 * built by CSVLoader.GetTwoKey from the heroid and grade columns. Lookup builds the key the same
 * way from its two arguments, so each row is found by hero and grade together rather than by id.
 * The string overload resolves a Unity text asset and passes its UTF-8 bytes to the byte overload.
 * The byte overload skips the header line and parses every later line in fixed column order. Any
 * exception during parsing logs the message and returns false.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVHero
{
	public	int id;
	public	int heroid;
	public	int soul;
	public	int soul_amount;
	public	string strname;
	public	string strinfo;
	public	int icon;
	public	int model;
	public	int grade;
	public	int job;
	public	int speed;
	public	int d100_nstr;
	public	int d100_agi;
	public	int d100_ilt;
	public	int d100_hpvalue;
	public	int d100_mpvalue;
	public	int d100_atk;
	public	int d100_def;
	public	int crit;
	public	int toughness;
	public	int ankylosing;
	public	int ankylosinggrow;
	public	int avoidvalue;
	public	int invvalue;
	public	int dmgtype;
	public	int dmgvalue;
	public	int d100_nstrgrow;
	public	int d100_agigrow;
	public	int d100_iltgrow;
	public	int d100_hpgrow;
	public	int d100_mpgrow;
	public	int d100_atkgrow;
	public	int d100_defgrow;
	public	int relation;
	public	int downtime;
	public	int frozen_def;
	public	int burning_def;
	public	int poison_def;
	public	int paralysis_def;
	public	int frozen_defgrow;
	public	int burning_defgrow;
	public	int poison_defgrow;
	public	int paralysis_defgrow;
	public	int ai_name;
	public	int radius;
	public	int fly_distance;
	public	int fly_speed;

	/// <summary>
	/// One entry per heroid and grade pair. The id column is stored on the row but plays no part in
	/// the key.
	/// </summary>
	public static Dictionary<long, CSVHero> CSVDataBase_Heros = new Dictionary<long, CSVHero>();
	/// <summary>
	/// The grade argument has to be the grade value used as the key when loading; passing any other
	/// number finds nothing and returns null.
	/// </summary>
	public static CSVHero GetHero(int heroId, int grade )
	{
		// Uses the same GetTwoKey call as the loader, with heroId first and grade second. Swapping
		// the arguments builds a different key.
		long key = CSVLoader.GetTwoKey(heroId, grade);
		CSVHero temp;
		if (CSVDataBase_Heros.TryGetValue(key, out temp))
			return temp;
		return null;
	}

	public static bool LoadCSVHero(string strFile)
	{
		TextAsset binAsset = Resources.Load(strFile) as TextAsset;
		if (binAsset == null)
		{
			Debug.LogError("LoadCSVHero Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		return LoadCSVHero(Encoding.UTF8.GetBytes(binAsset.text));
	}

	public static bool LoadCSVHero(byte[] data)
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
				// Columns are read by position: integers through Convert.ToInt32 and two text
				// columns taken as strings. A line with forty-six fields throws on the last index,
				// and the load returns false.
				String[] strs = line.Trim().Split('|');
				int i = 0;
				CSVHero aCSVHero = new CSVHero();
					aCSVHero.id = Convert.ToInt32(strs[i++]);
					aCSVHero.heroid = Convert.ToInt32(strs[i++]);
					aCSVHero.soul = Convert.ToInt32(strs[i++]);
					aCSVHero.soul_amount = Convert.ToInt32(strs[i++]);
					// The name and info texts are trimmed here, because the line Trim does not
					// reach inner fields. Neither text can contain '|'.
					aCSVHero.strname = strs[i++].Trim();
					aCSVHero.strinfo = strs[i++].Trim();
					aCSVHero.icon = Convert.ToInt32(strs[i++]);
					aCSVHero.model = Convert.ToInt32(strs[i++]);
					// grade is read from the ninth column. The key below depends on it, so a wrong
					// column order silently changes which pair each row is filed under.
					aCSVHero.grade = Convert.ToInt32(strs[i++]);
					aCSVHero.job = Convert.ToInt32(strs[i++]);
					aCSVHero.speed = Convert.ToInt32(strs[i++]);
					aCSVHero.d100_nstr = Convert.ToInt32(strs[i++]);
					aCSVHero.d100_agi = Convert.ToInt32(strs[i++]);
					aCSVHero.d100_ilt = Convert.ToInt32(strs[i++]);
					aCSVHero.d100_hpvalue = Convert.ToInt32(strs[i++]);
					aCSVHero.d100_mpvalue = Convert.ToInt32(strs[i++]);
					aCSVHero.d100_atk = Convert.ToInt32(strs[i++]);
					aCSVHero.d100_def = Convert.ToInt32(strs[i++]);
					aCSVHero.crit = Convert.ToInt32(strs[i++]);
					aCSVHero.toughness = Convert.ToInt32(strs[i++]);
					aCSVHero.ankylosing = Convert.ToInt32(strs[i++]);
					aCSVHero.ankylosinggrow = Convert.ToInt32(strs[i++]);
					aCSVHero.avoidvalue = Convert.ToInt32(strs[i++]);
					aCSVHero.invvalue = Convert.ToInt32(strs[i++]);
					aCSVHero.dmgtype = Convert.ToInt32(strs[i++]);
					aCSVHero.dmgvalue = Convert.ToInt32(strs[i++]);
					aCSVHero.d100_nstrgrow = Convert.ToInt32(strs[i++]);
					aCSVHero.d100_agigrow = Convert.ToInt32(strs[i++]);
					aCSVHero.d100_iltgrow = Convert.ToInt32(strs[i++]);
					aCSVHero.d100_hpgrow = Convert.ToInt32(strs[i++]);
					aCSVHero.d100_mpgrow = Convert.ToInt32(strs[i++]);
					aCSVHero.d100_atkgrow = Convert.ToInt32(strs[i++]);
					aCSVHero.d100_defgrow = Convert.ToInt32(strs[i++]);
					aCSVHero.relation = Convert.ToInt32(strs[i++]);
					aCSVHero.downtime = Convert.ToInt32(strs[i++]);
					aCSVHero.frozen_def = Convert.ToInt32(strs[i++]);
					aCSVHero.burning_def = Convert.ToInt32(strs[i++]);
					aCSVHero.poison_def = Convert.ToInt32(strs[i++]);
					aCSVHero.paralysis_def = Convert.ToInt32(strs[i++]);
					aCSVHero.frozen_defgrow = Convert.ToInt32(strs[i++]);
					aCSVHero.burning_defgrow = Convert.ToInt32(strs[i++]);
					aCSVHero.poison_defgrow = Convert.ToInt32(strs[i++]);
					aCSVHero.paralysis_defgrow = Convert.ToInt32(strs[i++]);
					aCSVHero.ai_name = Convert.ToInt32(strs[i++]);
					aCSVHero.radius = Convert.ToInt32(strs[i++]);
					aCSVHero.fly_distance = Convert.ToInt32(strs[i++]);
					aCSVHero.fly_speed = Convert.ToInt32(strs[i++]);
				// Two rows with the same heroid and grade collide on this key and make Add throw,
				// even when their ids differ.
				CSVDataBase_Heros.Add(CSVLoader.GetTwoKey(aCSVHero.heroid, aCSVHero.grade), aCSVHero);
				line = sr.ReadLine();
			}
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			Debug.LogError("LoadCSVHero load failed");
			// Only the exception message is logged. The line that failed is not reported.
			Debug.LogError(ex.Message);
			sr.Close();
			sr.Dispose();
			return false;
		}
	}
}
