/*
 * Parses pipe-separated exchange rows (id, category, itemid) into a static dictionary keyed by id,
 * read through the lookup. Loading goes from a Unity text asset to its UTF-8 bytes and then line
 * by line. A load can also be started straight from bytes.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVExchange
{
	public	int id;
	public	int category;
	public	int itemid;

	public static Dictionary<long, CSVExchange> CSVDataBase_Exchanges = new Dictionary<long, CSVExchange>();
	public static CSVExchange GetExchange(int id )
	{
		CSVExchange temp;
		if (CSVDataBase_Exchanges.TryGetValue(id, out temp))
			return temp;
		// Missing ids, including any id queried before a load, give null rather than an exception.
		return null;
	}

	public static bool LoadCSVExchange(string strFile)
	{
		TextAsset binAsset = Resources.Load(strFile) as TextAsset;
		if (binAsset == null)
		{
			Debug.LogError("LoadCSVExchange Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		return LoadCSVExchange(Encoding.UTF8.GetBytes(binAsset.text));
	}

	public static bool LoadCSVExchange(byte[] data)
	{
		MemoryStream ms = new MemoryStream(data);
		StreamReader sr = null;
		try
		{
			sr = new StreamReader(ms, Encoding.UTF8);
			// For empty data both this and the next ReadLine return null. The loop is then skipped
			// and the load returns true with nothing added.
			sr.ReadLine();
			// ignore desc at first line
			String line = sr.ReadLine();
			while (line != null)
			{
				String[] strs = line.Trim().Split('|');
				int i = 0;
				CSVExchange aCSVExchange = new CSVExchange();
					aCSVExchange.id = Convert.ToInt32(strs[i++]);
					aCSVExchange.category = Convert.ToInt32(strs[i++]);
					aCSVExchange.itemid = Convert.ToInt32(strs[i++]);
				// Key is the id column, widened from int to the dictionary's long key.
				CSVDataBase_Exchanges.Add(aCSVExchange.id, aCSVExchange);
				line = sr.ReadLine();
			}
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			Debug.LogError("LoadCSVExchange load failed");
			Debug.LogError(ex.Message);
			sr.Close();
			sr.Dispose();
			return false;
		}
	}
}
