using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One member of a monster group: the group id and the monster (monterid) in it.
/// </summary>
public class CSVMonster_group
{
	public	int id;
	public	int monstergroup;
	public	int monterid;

	public static Dictionary<long, CSVMonster_group> CSVDataBase_Monster_groups = new Dictionary<long, CSVMonster_group>();

	public static bool LoadCSVMonster_group(string strFile)
	{
		TextAsset binAsset = Resources.Load(strFile) as TextAsset;
		if (binAsset == null)
		{
			Debug.LogError("LoadCSVMonster_group Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		return LoadCSVMonster_group(Encoding.UTF8.GetBytes(binAsset.text));
	}

	public static bool LoadCSVMonster_group(byte[] data)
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
				CSVMonster_group a = new CSVMonster_group();
					a.id = Convert.ToInt32(strs[i++]);
					a.monstergroup = Convert.ToInt32(strs[i++]);
					a.monterid = Convert.ToInt32(strs[i++]);
				CSVDataBase_Monster_groups.Add(a.id, a);
				line = sr.ReadLine();
			}
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			Debug.LogError("LoadCSVMonster_group load failed");
			Debug.LogError(ex.Message);
			sr.Close();
			sr.Dispose();
			return false;
		}
	}
}
