/*
 * Reads the monster AI table into a static dictionary keyed by id. The string overload loads a
 * text resource and passes its bytes on, and the byte overload drops the header line and parses
 * the first '|'-separated column of every row.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One monster AI row per id.
/// </summary>
public class CSVMonster_ai
{
	public	int id;

	/// <summary>
	/// Static and never cleared here, so a second load fails on the first id that Add sees again.
	/// </summary>
	public static Dictionary<long, CSVMonster_ai> CSVDataBase_Monster_ais = new Dictionary<long, CSVMonster_ai>();

	public static bool LoadCSVMonster_ai(string strFile)
	{
		TextAsset binAsset = Resources.Load(strFile) as TextAsset;
		if (binAsset == null)
		{
			Debug.LogError("LoadCSVMonster_ai Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		return LoadCSVMonster_ai(Encoding.UTF8.GetBytes(binAsset.text));
	}

	public static bool LoadCSVMonster_ai(byte[] data)
	{
		MemoryStream ms = new MemoryStream(data);
		StreamReader sr = null;
		try
		{
			sr = new StreamReader(ms, Encoding.UTF8);
			// This line is dropped unread, so data without a header loses its first row.
			sr.ReadLine();
			// ignore desc at first line
			String line = sr.ReadLine();
			while (line != null)
			{
				// Positional columns; a short or malformed row throws and ends the load.
				String[] strs = line.Trim().Split('|');
				int i = 0;
				CSVMonster_ai a = new CSVMonster_ai();
					a.id = Convert.ToInt32(strs[i++]);
				CSVDataBase_Monster_ais.Add(a.id, a);
				line = sr.ReadLine();
			}
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			Debug.LogError("LoadCSVMonster_ai load failed");
			Debug.LogError(ex.Message);
			sr.Close();
			sr.Dispose();
			return false;
		}
	}
}
