/*
 * Loads the item table into a static dictionary keyed by item id and serves lookups by id. The
 * string overload reads a text resource and passes its UTF-8 bytes to the byte overload, which
 * skips the header line and fills the 31 fields from each row's '|'-separated columns in
 * declaration order.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One item row per item id: names, type, icons, price, stacking and the powers the
/// item gives. The d100_ columns hold values times 100.
/// </summary>
public class CSVItem
{
	public	int id;
	public	string strname;
	public	string strinfo;
	public	int type;
	public	int sort_type;
	public	int job;
	public	int level;
	public	int grade;
	public	int degree;
	public	int icon;
	public	int bagicon;
	public	int price;
	public	int stacknum;
	public	int maxstar;
	public	int attachcount;
	public	int decom_type;
	public	int power1;
	public	int powerValue1;
	public	int power2;
	public	int powerValue2;
	public	int bindPower1;
	public	int bindPowerValue1;
	public	int bindPower2;
	public	int bindPowerValue2;
	public	int attrtype;
	/// <summary>
	/// Kept as read, so 250 in the table stands for 2.5.
	/// </summary>
	public	int d100_attrvalue;
	public	int d100_upvalue;
	public	int dmgtype;
	public	int dmgper;
	public	int deftype;
	public	int defper;

	public static Dictionary<long, CSVItem> CSVDataBase_Items = new Dictionary<long, CSVItem>();
	/// <summary>
	/// Returns null when no row has the id; the int is widened to the long key.
	/// </summary>
	public static CSVItem GetItem(int id)
	{
		CSVItem temp;
		if (CSVDataBase_Items.TryGetValue(id, out temp))
			return temp;
		return null;
	}

	public static bool LoadCSVItem(string strFile)
	{
		TextAsset binAsset = Resources.Load(strFile) as TextAsset;
		if (binAsset == null)
		{
			Debug.LogError("LoadCSVItem Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		// The text is re-encoded as UTF-8 so both overloads share one parser.
		return LoadCSVItem(Encoding.UTF8.GetBytes(binAsset.text));
	}

	public static bool LoadCSVItem(byte[] data)
	{
		MemoryStream ms = new MemoryStream(data);
		StreamReader sr = null;
		try
		{
			sr = new StreamReader(ms, Encoding.UTF8);
			sr.ReadLine();
			// ignore desc at first line
			String line = sr.ReadLine();
			// Runs to the end of the data; data holding only the header gives an empty table and
			// true.
			while (line != null)
			{
				// Positional columns; a short or malformed row throws and ends the load.
				String[] strs = line.Trim().Split('|');
				int i = 0;
				CSVItem a = new CSVItem();
					a.id = Convert.ToInt32(strs[i++]);
					// Only the ends are trimmed, so inner spaces in names stay.
					a.strname = strs[i++].Trim();
					a.strinfo = strs[i++].Trim();
					a.type = Convert.ToInt32(strs[i++]);
					a.sort_type = Convert.ToInt32(strs[i++]);
					a.job = Convert.ToInt32(strs[i++]);
					a.level = Convert.ToInt32(strs[i++]);
					a.grade = Convert.ToInt32(strs[i++]);
					a.degree = Convert.ToInt32(strs[i++]);
					a.icon = Convert.ToInt32(strs[i++]);
					a.bagicon = Convert.ToInt32(strs[i++]);
					a.price = Convert.ToInt32(strs[i++]);
					a.stacknum = Convert.ToInt32(strs[i++]);
					a.maxstar = Convert.ToInt32(strs[i++]);
					a.attachcount = Convert.ToInt32(strs[i++]);
					a.decom_type = Convert.ToInt32(strs[i++]);
					a.power1 = Convert.ToInt32(strs[i++]);
					a.powerValue1 = Convert.ToInt32(strs[i++]);
					a.power2 = Convert.ToInt32(strs[i++]);
					a.powerValue2 = Convert.ToInt32(strs[i++]);
					a.bindPower1 = Convert.ToInt32(strs[i++]);
					a.bindPowerValue1 = Convert.ToInt32(strs[i++]);
					a.bindPower2 = Convert.ToInt32(strs[i++]);
					a.bindPowerValue2 = Convert.ToInt32(strs[i++]);
					a.attrtype = Convert.ToInt32(strs[i++]);
					a.d100_attrvalue = Convert.ToInt32(strs[i++]);
					a.d100_upvalue = Convert.ToInt32(strs[i++]);
					a.dmgtype = Convert.ToInt32(strs[i++]);
					a.dmgper = Convert.ToInt32(strs[i++]);
					a.deftype = Convert.ToInt32(strs[i++]);
					a.defper = Convert.ToInt32(strs[i++]);
				// A repeated id throws here, so the load stops with false while the rows before it
				// stay in the table.
				CSVDataBase_Items.Add(a.id, a);
				line = sr.ReadLine();
			}
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			// Only the exception message is logged, not the row that failed.
			Debug.LogError("LoadCSVItem load failed");
			Debug.LogError(ex.Message);
			sr.Close();
			sr.Dispose();
			return false;
		}
	}
}
