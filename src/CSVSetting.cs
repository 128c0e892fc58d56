using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One game setting per row: a key name and its integer value.
/// </summary>
public class CSVSetting
{
	public	int id;
	public	string strkey;
	public	int intValue;

	public static Dictionary<long, CSVSetting> CSVDataBase_Settings = new Dictionary<long, CSVSetting>();

	public static bool LoadCSVSetting(string strFile)
	{
		TextAsset binAsset = Resources.Load(strFile) as TextAsset;
		if (binAsset == null)
		{
			Debug.LogError("LoadCSVSetting Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		return LoadCSVSetting(Encoding.UTF8.GetBytes(binAsset.text));
	}

	public static bool LoadCSVSetting(byte[] data)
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
				CSVSetting a = new CSVSetting();
					a.id = Convert.ToInt32(strs[i++]);
					a.strkey = strs[i++].Trim();
					a.intValue = Convert.ToInt32(strs[i++]);
				CSVDataBase_Settings.Add(a.id, a);
				line = sr.ReadLine();
			}
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			Debug.LogError("LoadCSVSetting load failed");
			Debug.LogError(ex.Message);
			sr.Close();
			sr.Dispose();
			return false;
		}
	}
}
