/*
 * Fills a static dictionary of soul recruit rows keyed by id. A named text resource is re-encoded
 * to UTF-8 bytes and parsed line by line after the header, taking only the first '|'-separated
 * column.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One soul recruit row per id.
/// </summary>
public class CSVHero_recruit_soul
{
	public	int id;

	public static Dictionary<long, CSVHero_recruit_soul> CSVDataBase_Hero_recruit_souls = new Dictionary<long, CSVHero_recruit_soul>();

	public static bool LoadCSVHero_recruit_soul(string strFile)
	{
		TextAsset binAsset = Resources.Load(strFile) as TextAsset;
		if (binAsset == null)
		{
			Debug.LogError("LoadCSVHero_recruit_soul Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		return LoadCSVHero_recruit_soul(Encoding.UTF8.GetBytes(binAsset.text));
	}

	public static bool LoadCSVHero_recruit_soul(byte[] data)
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
				CSVHero_recruit_soul a = new CSVHero_recruit_soul();
					// Convert.ToInt32 throws on a blank or non-numeric column, such as an empty
					// line between rows; rows added before it stay in the table after the false
					// return.
					a.id = Convert.ToInt32(strs[i++]);
				CSVDataBase_Hero_recruit_souls.Add(a.id, a);
				line = sr.ReadLine();
			}
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			Debug.LogError("LoadCSVHero_recruit_soul load failed");
			Debug.LogError(ex.Message);
			sr.Close();
			sr.Dispose();
			return false;
		}
	}
}
