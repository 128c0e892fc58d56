/*
 * Reads pipe-separated timed-drop rows, five integer columns each, into a static dictionary keyed
 * by id. The string overload loads a Unity text asset and forwards it to the byte overload, which
 * does the parsing. The lookup returns the row added for an id, or null.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVDrop_time
{
	public	int id;
	public	int itemid;
	public	int time;
	public	int num;
	public	int interval;

	public static Dictionary<long, CSVDrop_time> CSVDataBase_Drop_times = new Dictionary<long, CSVDrop_time>();
	public static CSVDrop_time GetDrop_time(int id )
	{
		CSVDrop_time temp;
		if (CSVDataBase_Drop_times.TryGetValue(id, out temp))
			return temp;
		return null;
	}

	public static bool LoadCSVDrop_time(string strFile)
	{
		TextAsset binAsset = Resources.Load(strFile) as TextAsset;
		if (binAsset == null)
		{
			Debug.LogError("LoadCSVDrop_time Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		// The asset's decoded text is re-encoded as UTF-8 so that the byte overload, which reads
		// its stream as UTF-8, gets the same characters back.
		return LoadCSVDrop_time(Encoding.UTF8.GetBytes(binAsset.text));
	}

	public static bool LoadCSVDrop_time(byte[] data)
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
				CSVDrop_time aCSVDrop_time = new CSVDrop_time();
					aCSVDrop_time.id = Convert.ToInt32(strs[i++]);
					aCSVDrop_time.itemid = Convert.ToInt32(strs[i++]);
					aCSVDrop_time.time = Convert.ToInt32(strs[i++]);
					aCSVDrop_time.num = Convert.ToInt32(strs[i++]);
					aCSVDrop_time.interval = Convert.ToInt32(strs[i++]);
				// A repeated id makes Add throw. The load then returns false, with the earlier
				// rows already stored.
				CSVDataBase_Drop_times.Add(aCSVDrop_time.id, aCSVDrop_time);
				line = sr.ReadLine();
			}
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			Debug.LogError("LoadCSVDrop_time load failed");
			Debug.LogError(ex.Message);
			sr.Close();
			sr.Dispose();
			return false;
		}
	}
}
