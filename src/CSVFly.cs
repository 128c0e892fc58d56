/*
 * Loads pipe-separated projectile rows of sixteen integer columns into a static dictionary keyed
 * by id, and serves lookups by id. The text-asset loader only resolves the resource and re-encodes
 * it as UTF-8. The byte loader does the parsing, and any parse or duplicate-key exception makes it
 * log and return false. Rows parsed before a failure stay in the dictionary.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVFly
{
	public	int id;
	public	int type;
	public	int range_id;
	public	int groupid;
	public	int speed;
	public	int speed_add;
	public	int hit_type;
	public	int last_time;
	public	int trace_count;
	public	int emitter_type;
	public	int interval;
	public	int send_cnt;
	public	int send_times;
	public	int offse_type;
	public	int inter_offset;
	public	int obj_offset;

	public static Dictionary<long, CSVFly> CSVDataBase_Flys = new Dictionary<long, CSVFly>();
	public static CSVFly GetFly(int id )
	{
		CSVFly temp;
		if (CSVDataBase_Flys.TryGetValue(id, out temp))
			return temp;
		return null;
	}

	public static bool LoadCSVFly(string strFile)
	{
		TextAsset binAsset = Resources.Load(strFile) as TextAsset;
		if (binAsset == null)
		{
			Debug.LogError("LoadCSVFly Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		return LoadCSVFly(Encoding.UTF8.GetBytes(binAsset.text));
	}

	public static bool LoadCSVFly(byte[] data)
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
				// Trim strips only the ends of the line. Spaces around inner fields are still
				// accepted, because Convert.ToInt32 allows leading and trailing white space.
				// Columns after the sixteenth are ignored.
				String[] strs = line.Trim().Split('|');
				int i = 0;
				CSVFly aCSVFly = new CSVFly();
					// Fields are read strictly in column order through i. Inserting a column in
					// the data shifts every later value.
					aCSVFly.id = Convert.ToInt32(strs[i++]);
					aCSVFly.type = Convert.ToInt32(strs[i++]);
					aCSVFly.range_id = Convert.ToInt32(strs[i++]);
					aCSVFly.groupid = Convert.ToInt32(strs[i++]);
					aCSVFly.speed = Convert.ToInt32(strs[i++]);
					aCSVFly.speed_add = Convert.ToInt32(strs[i++]);
					aCSVFly.hit_type = Convert.ToInt32(strs[i++]);
					aCSVFly.last_time = Convert.ToInt32(strs[i++]);
					aCSVFly.trace_count = Convert.ToInt32(strs[i++]);
					aCSVFly.emitter_type = Convert.ToInt32(strs[i++]);
					aCSVFly.interval = Convert.ToInt32(strs[i++]);
					aCSVFly.send_cnt = Convert.ToInt32(strs[i++]);
					aCSVFly.send_times = Convert.ToInt32(strs[i++]);
					aCSVFly.offse_type = Convert.ToInt32(strs[i++]);
					aCSVFly.inter_offset = Convert.ToInt32(strs[i++]);
					aCSVFly.obj_offset = Convert.ToInt32(strs[i++]);
				// Keyed by id. A repeated id throws, and the catch turns that into a false return
				// after logging the message.
				CSVDataBase_Flys.Add(aCSVFly.id, aCSVFly);
				line = sr.ReadLine();
			}
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			Debug.LogError("LoadCSVFly load failed");
			Debug.LogError(ex.Message);
			sr.Close();
			sr.Dispose();
			return false;
		}
	}
}
