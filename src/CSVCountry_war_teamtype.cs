/*
 * Builds CSVCountry_war_teamtype rows of three job columns and a teamtype_id from a pipe-separated
 * table. It stores them in a static dictionary keyed by id for GetCountry_war_teamtype. The string
 * loader reads a Unity TextAsset and passes UTF-8 bytes to the byte loader, which parses every
 * line after the header.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVCountry_war_teamtype
{
	public int		id;				//ID
	public int		job1;			//职业1
	public int		job2;			//职业2
	public int		job3;			//职业3
	/// <summary>
	/// The last column, separate from id; rows are not indexed by it, so several rows may share a
	/// teamtype_id.
	/// </summary>
	public int		teamtype_id;	//队伍ID
	
	public CSVCountry_war_teamtype()
	{
	}
	
	/// <summary>
	/// Never cleared, so a second load with the same ids fails.
	/// </summary>
	public static Dictionary<long,CSVCountry_war_teamtype> CSVDataBase_Country_war_teamtypes = new Dictionary<long,CSVCountry_war_teamtype>();
	
	/// <summary>
	/// Null when the id was not loaded.
	/// </summary>
	public static CSVCountry_war_teamtype GetCountry_war_teamtype(int id)
	{
		CSVCountry_war_teamtype row= null;
		if (CSVDataBase_Country_war_teamtypes.TryGetValue(id, out row))
		{
			return row;
		}
		
		return null;
	}
	
	public static bool LoadCSVCountry_war_teamtype(string strFile)
	{
		TextAsset textAsset = (TextAsset)Resources.Load(strFile);
		if (textAsset == null)
		{
			Debug.LogError("LoadCSVCountry_war_teamtype Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
        return LoadCSVCountry_war_teamtype(System.Text.Encoding.UTF8.GetBytes(textAsset.text));
    }
	
	public static bool LoadCSVCountry_war_teamtype(byte[] data)
	{
		MemoryStream buf = new MemoryStream(data);
		StreamReader reader = null;
		try
		{
			reader = new StreamReader(buf,Encoding.UTF8);
			// Drops the header line.
			reader.ReadLine();
			string line = reader.ReadLine();
			while (line != null)
			{
				// Five cells in order: "6|1|2|3|1" yields id 6, job1 1, job2 2, job3 3,
				// teamtype_id 1.
				string[] strLines = line.Trim().Split('|');
				int k = 0;
				
				CSVCountry_war_teamtype tmpCSVCountry_war_teamtype	 = new CSVCountry_war_teamtype();
				tmpCSVCountry_war_teamtype.id						 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_teamtype.job1						 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_teamtype.job2						 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_teamtype.job3						 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_war_teamtype.teamtype_id				 = System.Convert.ToInt32(strLines[k++]);
				// A duplicate id throws and aborts parsing.
				CSVDataBase_Country_war_teamtypes.Add(tmpCSVCountry_war_teamtype.id, tmpCSVCountry_war_teamtype);

				line = reader.ReadLine();
			}

			reader.Close();
			reader.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			// The dictionary keeps rows added before the failure.
			Debug.LogError("LoadCSVCountry_war_teamtype load failed");
			Debug.LogError(ex.Message);
			reader.Close();
			reader.Dispose();
			return false;
		} 
	}
}
