/*
 * Reads pipe-separated rows of ten integer columns (ids, type, position, size, radius, angle,
 * amount) into a static dictionary keyed by id. The string loader finds the Unity text asset and
 * hands UTF-8 bytes to the byte loader. The byte loader discards the first line and parses the
 * rest. Lookup by id returns the stored row or null.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVFly_group
{
	public	int id;
	public	int groupid;
	public	int type;
	public	int x;
	public	int y;
	public	int width;
	public	int height;
	public	int radius;
	public	int angle;
	public	int amount;

	public static Dictionary<long, CSVFly_group> CSVDataBase_Fly_groups = new Dictionary<long, CSVFly_group>();
	public static CSVFly_group GetFly_group(int id )
	{
		CSVFly_group temp;
		if (CSVDataBase_Fly_groups.TryGetValue(id, out temp))
			return temp;
		// Null means the id was never loaded. Callers must check for it.
		return null;
	}

	public static bool LoadCSVFly_group(string strFile)
	{
		TextAsset binAsset = Resources.Load(strFile) as TextAsset;
		if (binAsset == null)
		{
			Debug.LogError("LoadCSVFly_group Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		return LoadCSVFly_group(Encoding.UTF8.GetBytes(binAsset.text));
	}

	public static bool LoadCSVFly_group(byte[] data)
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
				// A value outside the int range throws OverflowException, and a non-numeric value
				// throws FormatException. Both end in the catch, which returns false.
				String[] strs = line.Trim().Split('|');
				int i = 0;
				CSVFly_group aCSVFly_group = new CSVFly_group();
					aCSVFly_group.id = Convert.ToInt32(strs[i++]);
					aCSVFly_group.groupid = Convert.ToInt32(strs[i++]);
					aCSVFly_group.type = Convert.ToInt32(strs[i++]);
					aCSVFly_group.x = Convert.ToInt32(strs[i++]);
					aCSVFly_group.y = Convert.ToInt32(strs[i++]);
					aCSVFly_group.width = Convert.ToInt32(strs[i++]);
					aCSVFly_group.height = Convert.ToInt32(strs[i++]);
					aCSVFly_group.radius = Convert.ToInt32(strs[i++]);
					aCSVFly_group.angle = Convert.ToInt32(strs[i++]);
					aCSVFly_group.amount = Convert.ToInt32(strs[i++]);
				// A duplicate id stops the load at that line. Later lines are not read.
				CSVDataBase_Fly_groups.Add(aCSVFly_group.id, aCSVFly_group);
				line = sr.ReadLine();
			}
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			Debug.LogError("LoadCSVFly_group load failed");
			Debug.LogError(ex.Message);
			sr.Close();
			sr.Dispose();
			return false;
		}
	}
}
