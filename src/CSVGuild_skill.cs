/*
 * Parses pipe-separated guild skill rows of six integer columns into a static dictionary keyed by
 * id. The text-asset overload resolves the resource and delegates to the byte overload. The byte
 * overload reads one row per line after the header. Lookup by id returns the row, or null when it
 * is absent.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVGuild_skill
{
	public	int id;
	public	int guildlv;
	public	int skillid;
	public	int skilllevel;
	public	int type;
	public	int unlock_item;

	public static Dictionary<long, CSVGuild_skill> CSVDataBase_Guild_skills = new Dictionary<long, CSVGuild_skill>();
	public static CSVGuild_skill GetGuild_skill(int id )
	{
		CSVGuild_skill temp;
		if (CSVDataBase_Guild_skills.TryGetValue(id, out temp))
			return temp;
		return null;
	}

	public static bool LoadCSVGuild_skill(string strFile)
	{
		TextAsset binAsset = Resources.Load(strFile) as TextAsset;
		if (binAsset == null)
		{
			Debug.LogError("LoadCSVGuild_skill Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		// Returns false when the asset is missing. The dictionary is left unchanged in that case.
		return LoadCSVGuild_skill(Encoding.UTF8.GetBytes(binAsset.text));
	}

	public static bool LoadCSVGuild_skill(byte[] data)
	{
		MemoryStream ms = new MemoryStream(data);
		StreamReader sr = null;
		try
		{
			sr = new StreamReader(ms, Encoding.UTF8);
			// The header line is read and dropped before the loop. A data row placed first would
			// be lost.
			sr.ReadLine();
			// ignore desc at first line
			String line = sr.ReadLine();
			while (line != null)
			{
				// Each line must hold at least six fields. With fewer, indexing throws and the
				// load returns false.
				String[] strs = line.Trim().Split('|');
				int i = 0;
				CSVGuild_skill aCSVGuild_skill = new CSVGuild_skill();
					aCSVGuild_skill.id = Convert.ToInt32(strs[i++]);
					aCSVGuild_skill.guildlv = Convert.ToInt32(strs[i++]);
					aCSVGuild_skill.skillid = Convert.ToInt32(strs[i++]);
					aCSVGuild_skill.skilllevel = Convert.ToInt32(strs[i++]);
					aCSVGuild_skill.type = Convert.ToInt32(strs[i++]);
					aCSVGuild_skill.unlock_item = Convert.ToInt32(strs[i++]);
				// Key is id. A duplicate id throws, and the rows before it remain stored.
				CSVDataBase_Guild_skills.Add(aCSVGuild_skill.id, aCSVGuild_skill);
				line = sr.ReadLine();
			}
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			Debug.LogError("LoadCSVGuild_skill load failed");
			Debug.LogError(ex.Message);
			sr.Close();
			sr.Dispose();
			return false;
		}
	}
}
