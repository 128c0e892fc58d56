using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One talent slot row: the hero it belongs to, its position (0 is skipped by GameHero) and the
/// skill it teaches.
/// </summary>
public class CSVHero_talents
{
	public	int id;
	public	int heroid;
	public	int position;
	public	int skillid;

	public static Dictionary<long, CSVHero_talents> CSVDataBase_Hero_talentss = new Dictionary<long, CSVHero_talents>();

	public static bool LoadCSVHero_talents(string strFile)
	{
		TextAsset binAsset = Resources.Load(strFile) as TextAsset;
		if (binAsset == null)
		{
			Debug.LogError("LoadCSVHero_talents Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		return LoadCSVHero_talents(Encoding.UTF8.GetBytes(binAsset.text));
	}

	public static bool LoadCSVHero_talents(byte[] data)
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
				CSVHero_talents a = new CSVHero_talents();
					a.id = Convert.ToInt32(strs[i++]);
					a.heroid = Convert.ToInt32(strs[i++]);
					a.position = Convert.ToInt32(strs[i++]);
					a.skillid = Convert.ToInt32(strs[i++]);
				CSVDataBase_Hero_talentss.Add(a.id, a);
				line = sr.ReadLine();
			}
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			Debug.LogError("LoadCSVHero_talents load failed");
			Debug.LogError(ex.Message);
			sr.Close();
			sr.Dispose();
			return false;
		}
	}
}
