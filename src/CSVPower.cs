using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One power (attribute bonus) row per id: its name, its kind (Power.PowerType) and whether its
/// value is a percentage (percent 1).
/// </summary>
public class CSVPower
{
	public	int id;
	public	string strname;
	public	int type;
	public	int percent;

	public static Dictionary<long, CSVPower> CSVDataBase_Powers = new Dictionary<long, CSVPower>();

	public static bool LoadCSVPower(string strFile)
	{
		TextAsset binAsset = Resources.Load(strFile) as TextAsset;
		if (binAsset == null)
		{
			Debug.LogError("LoadCSVPower Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		return LoadCSVPower(Encoding.UTF8.GetBytes(binAsset.text));
	}

	public static bool LoadCSVPower(byte[] data)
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
				CSVPower a = new CSVPower();
					a.id = Convert.ToInt32(strs[i++]);
					a.strname = strs[i++].Trim();
					a.type = Convert.ToInt32(strs[i++]);
					a.percent = Convert.ToInt32(strs[i++]);
				CSVDataBase_Powers.Add(a.id, a);
				line = sr.ReadLine();
			}
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			Debug.LogError("LoadCSVPower load failed");
			Debug.LogError(ex.Message);
			sr.Close();
			sr.Dispose();
			return false;
		}
	}
}
