/*
 * Loads a pipe-separated table from a Unity text resource into a static dictionary of
 * CSVCountry_title rows keyed by id, and answers lookups by id. The string overload fetches the
 * asset, turns its text into UTF-8 bytes and passes them to the byte overload. That overload skips
 * the header line and parses every later line into one row. Until a load succeeds, every lookup
 * gives null.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class CSVCountry_title
{
	public int		id;					//ID
	public string	strname;			//名称
	public int		auto;				//自动提升官职 0不自动 1自动
	public int		contribution;		//需求战功
	public int		money2;				//晋升消耗银币
	public int		money2_contribution;//晋升消耗战功
	public int		money3;				//晋升消耗元宝
	public int		money3_contribution;//声望需求战功
	public int		Donate_money1;		//捐赠铜币
	public int		Contribution_money1;//铜币战功
	public int		Donate_money3;		//捐赠元宝
	public int		Contribution_money3;//元宝战功
	
	public CSVCountry_title()
	{
	}
	
	/// <summary>
	/// Shared by all callers and never cleared here, so loading the same data a second time hits
	/// its first id again and fails.
	/// </summary>
	public static Dictionary<long,CSVCountry_title> CSVDataBase_Country_titles = new Dictionary<long,CSVCountry_title>();
	
	/// <summary>
	/// The int id widens to the long key; an unknown id returns null rather than throwing.
	/// </summary>
	public static CSVCountry_title GetCountry_title(int id)
	{
		CSVCountry_title row= null;
		if (CSVDataBase_Country_titles.TryGetValue(id, out row))
		{
			return row;
		}
		
		return null;
	}
	
	public static bool LoadCSVCountry_title(string strFile)
	{
		TextAsset textAsset = (TextAsset)Resources.Load(strFile);
		if (textAsset == null)
		{
			Debug.LogError("LoadCSVCountry_title Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
        // Converts the asset text back to UTF-8 bytes so the byte overload below does all the
        // parsing.
        return LoadCSVCountry_title(System.Text.Encoding.UTF8.GetBytes(textAsset.text));
    }
	
	public static bool LoadCSVCountry_title(byte[] data)
	{
		MemoryStream buf = new MemoryStream(data);
		StreamReader reader = null;
		try
		{
			reader = new StreamReader(buf,Encoding.UTF8);
			// Discards the header line; data rows start on the second line.
			reader.ReadLine();
			string line = reader.ReadLine();
			while (line != null)
			{
				// Cells are read in the fixed order of the assignments below. A line with fewer
				// than twelve cells throws IndexOutOfRangeException, extra cells are ignored, and
				// a name holding '|' shifts every later column. Example: "5|Captain|1|300|…" gives
				// id 5, strname "Captain", auto 1, contribution 300.
				string[] strLines = line.Trim().Split('|');
				int k = 0;
				
				CSVCountry_title tmpCSVCountry_title		 = new CSVCountry_title();
				// An empty or non-numeric cell makes Convert.ToInt32 throw FormatException, so a
				// blank line between rows also aborts the load.
				tmpCSVCountry_title.id					 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_title.strname				 = strLines[k++].Trim();
				tmpCSVCountry_title.auto				 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_title.contribution		 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_title.money2				 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_title.money2_contribution	 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_title.money3				 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_title.money3_contribution	 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_title.Donate_money1		 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_title.Contribution_money1	 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_title.Donate_money3		 = System.Convert.ToInt32(strLines[k++]);
				tmpCSVCountry_title.Contribution_money3	 = System.Convert.ToInt32(strLines[k++]);
				// Add throws on a repeated id, which the catch turns into a false result.
				CSVDataBase_Country_titles.Add(tmpCSVCountry_title.id, tmpCSVCountry_title);

				line = reader.ReadLine();
			}

			reader.Close();
			reader.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			// Rows parsed before the failing line stay in the dictionary, so a false result can
			// leave a partly filled table.
			Debug.LogError("LoadCSVCountry_title load failed");
			Debug.LogError(ex.Message);
			reader.Close();
			reader.Dispose();
			return false;
		} 
	}
}
