/*
 * Reads a pipe-separated drop table into CSVDrop rows stored by id in a static dictionary, and
 * looks them up with GetDrop. The string loader fetches a Unity TextAsset and passes its UTF-8
 * bytes to the byte loader, which skips the header and parses each later line.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVDrop
{
	public int		id;				//掉落ID
	public int		chest;			//宝箱ID
	public int		group;			//组ID
	public int		heroid;			//武将卡掉落
	public int		itemid;			//道具ID
	public int		itemmount;		//道具数量
	public int		moneytype;		//资源类型
	public int		moneyvalue;		//资源数量
	/// <summary>
	/// Stored as the integer read from the table; nothing here scales or checks it.
	/// </summary>
	public int		rate;			//掉落概率
	
	public CSVDrop()
	{
	}
	
	/// <summary>
	/// Keyed by the drop id, so each id appears once, while chest and group values may repeat
	/// across rows.
	/// </summary>
	public static Dictionary<long,CSVDrop> CSVDataBase_Drops = new Dictionary<long,CSVDrop>();
	
	/// <summary>
	/// Returns null for an id not loaded.
	/// </summary>
	public static CSVDrop GetDrop(int id)
	{
		CSVDrop row= null;
		if (CSVDataBase_Drops.TryGetValue(id, out row))
		{
			return row;
		}
		
		return null;
	}
	
	public static bool LoadCSVDrop(string strFile)
	{
		TextAsset textAsset = (TextAsset)Resources.Load(strFile);
		if (textAsset == null)
		{
			Debug.LogError("LoadCSVDrop Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
        return LoadCSVDrop(System.Text.Encoding.UTF8.GetBytes(textAsset.text));
    }
	
	public static bool LoadCSVDrop(byte[] data)
	{
		MemoryStream buf = new MemoryStream(data);
		StreamReader reader = null;
		try
		{
			reader = new StreamReader(buf,Encoding.UTF8);
			// Skips the header line.
			reader.ReadLine();
			string line = reader.ReadLine();
			while (line != null)
			{
				// Nine integer cells in assignment order. "12|3|1|0|501|2|1|100|25" gives id 12,
				// chest 3, group 1, heroid 0, itemid 501, itemmount 2, moneytype 1, moneyvalue
				// 100, rate 25.
				string[] strLines = line.Trim().Split('|');
				int k = 0;
				
				CSVDrop tmpCSVDrop		 = new CSVDrop();
				tmpCSVDrop.id			 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVDrop.chest		 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVDrop.group		 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVDrop.heroid		 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVDrop.itemid		 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVDrop.itemmount	 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVDrop.moneytype	 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVDrop.moneyvalue	 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVDrop.rate			 = System.Convert.ToInt32(strLines[k++]);
				// A repeated id throws and ends the load.
				CSVDataBase_Drops.Add(tmpCSVDrop.id, tmpCSVDrop);

				line = reader.ReadLine();
			}

			reader.Close();
			reader.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			// Rows read before the error remain in CSVDataBase_Drops.
			Debug.LogError("LoadCSVDrop load failed");
			Debug.LogError(ex.Message);
			reader.Close();
			reader.Dispose();
			return false;
		} 
	}
}
