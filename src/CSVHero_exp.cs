/*
 * Loads pipe-separated hero level rows (id, level, exp, skillpoint) into a static dictionary keyed
 * by the level column. The lookup takes a level number. Loading goes from a Unity text asset
 * through UTF-8 bytes to a line-by-line parse that skips the header.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVHero_exp
{
	public	int id;
	public	int level;
	public	int exp;
	public	int skillpoint;

	public static Dictionary<long, CSVHero_exp> CSVDataBase_Hero_exps = new Dictionary<long, CSVHero_exp>();
	public static CSVHero_exp GetHero_exp(int level )
	{
		CSVHero_exp temp;
		// A level with no row gives null, for example any level past the last row in the data.
		if (CSVDataBase_Hero_exps.TryGetValue(level, out temp))
			return temp;
		return null;
	}

	public static bool LoadCSVHero_exp(string strFile)
	{
		TextAsset binAsset = Resources.Load(strFile) as TextAsset;
		if (binAsset == null)
		{
			Debug.LogError("LoadCSVHero_exp Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		return LoadCSVHero_exp(Encoding.UTF8.GetBytes(binAsset.text));
	}

	public static bool LoadCSVHero_exp(byte[] data)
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
				// A row needs at least four fields. Extra trailing fields are ignored.
				String[] strs = line.Trim().Split('|');
				int i = 0;
				CSVHero_exp aCSVHero_exp = new CSVHero_exp();
					aCSVHero_exp.id = Convert.ToInt32(strs[i++]);
					aCSVHero_exp.level = Convert.ToInt32(strs[i++]);
					aCSVHero_exp.exp = Convert.ToInt32(strs[i++]);
					aCSVHero_exp.skillpoint = Convert.ToInt32(strs[i++]);
				// Filed under level rather than id. Repeating a level throws, and the catch makes
				// the load return false.
				CSVDataBase_Hero_exps.Add(aCSVHero_exp.level, aCSVHero_exp);
				line = sr.ReadLine();
			}
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			Debug.LogError("LoadCSVHero_exp load failed");
			Debug.LogError(ex.Message);
			sr.Close();
			sr.Dispose();
			return false;
		}
	}
}
