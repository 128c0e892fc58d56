/*
 * Loads pipe-separated guild level rows, six integer columns and one text column, into a static
 * dictionary. The dictionary is keyed by the guillevel column, not by id, so the lookup takes a
 * level. Loading runs from a Unity text asset through UTF-8 bytes to a line-by-line parse that
 * skips the header.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVGuild_exp
{
	public	int id;
	public	int guillevel;
	public	int exp;
	public	int manual;
	public	int rewarmual;
	public	int skillmount;
	public	string strdesc;

	public static Dictionary<long, CSVGuild_exp> CSVDataBase_Guild_exps = new Dictionary<long, CSVGuild_exp>();
	/// <summary>
	/// The argument is matched against guillevel values. Passing a row's id finds the wrong row or
	/// none.
	/// </summary>
	public static CSVGuild_exp GetGuild_exp(int level )
	{
		CSVGuild_exp temp;
		if (CSVDataBase_Guild_exps.TryGetValue(level, out temp))
			return temp;
		return null;
	}

	public static bool LoadCSVGuild_exp(string strFile)
	{
		TextAsset binAsset = Resources.Load(strFile) as TextAsset;
		if (binAsset == null)
		{
			Debug.LogError("LoadCSVGuild_exp Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		return LoadCSVGuild_exp(Encoding.UTF8.GetBytes(binAsset.text));
	}

	public static bool LoadCSVGuild_exp(byte[] data)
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
				String[] strs = line.Trim().Split('|');
				int i = 0;
				CSVGuild_exp aCSVGuild_exp = new CSVGuild_exp();
					aCSVGuild_exp.id = Convert.ToInt32(strs[i++]);
					aCSVGuild_exp.guillevel = Convert.ToInt32(strs[i++]);
					aCSVGuild_exp.exp = Convert.ToInt32(strs[i++]);
					aCSVGuild_exp.manual = Convert.ToInt32(strs[i++]);
					aCSVGuild_exp.rewarmual = Convert.ToInt32(strs[i++]);
					aCSVGuild_exp.skillmount = Convert.ToInt32(strs[i++]);
					// The text column is trimmed on its own, since the line Trim leaves spaces
					// around inner fields. The text cannot contain '|', or it would be split into
					// extra fields.
					aCSVGuild_exp.strdesc = strs[i++].Trim();
				// Two rows with the same guillevel make the load fail even if their ids differ.
				// The id column is parsed but not used as the key.
				CSVDataBase_Guild_exps.Add(aCSVGuild_exp.guillevel, aCSVGuild_exp);
				line = sr.ReadLine();
			}
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			Debug.LogError("LoadCSVGuild_exp load failed");
			Debug.LogError(ex.Message);
			sr.Close();
			sr.Dispose();
			return false;
		}
	}
}
