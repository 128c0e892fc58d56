/*
 * Loads the pipe-separated guild table into a static dictionary keyed by id and serves lookups
 * from it. The string overload fetches a TextAsset through Resources, re-encodes its text as UTF-8
 * bytes and hands them to the byte overload. The byte overload skips a header line, parses every
 * later line into one instance and adds it to the dictionary. Lookups only see rows after a load
 * has run. The dictionary is never cleared here, so loading the same data a second time fails on
 * the first repeated id.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class CSVBorn_guild
{

    public int id; //公会id
    public int manual; //公会上限
    public int manualtime; //公会人数上涨周期
    public int skillpoint; //技能点上限
    public int skilltime; //技能点恢复周期
    public int money1; //金币
    public int money2; //元宝-侦查宝石
    public int money3; //绑定元宝-训练宝石
    public int item1; //道具1
    public int amount1; //数量1
    public int item2; //道具2
    public int amount2; //数量2
    public int item3; //道具3
    public int amount3; //数量3


    public CSVBorn_guild()
    {
    }

    /// <summary>
    /// Shared by every load and lookup of this table; keys are the int id column widened to long.
    /// </summary>
    public static Dictionary< long, CSVBorn_guild> CSVDataBase_Born_guilds = new Dictionary<long, CSVBorn_guild>();
    /// <summary>
    /// Returns null when no row with this id has been loaded, so callers must check before reading
    /// fields.
    /// </summary>
    public static CSVBorn_guild GetBorn_guild(int id)
    {

        CSVBorn_guild data;
        if (CSVDataBase_Born_guilds.TryGetValue(id, out data))
        {
            return data;
        }
        return null;
    }

    public static bool LoadCSVBorn_guild(string strFile)
    {
        // A missing resource yields null, and the method returns false without touching the
        // dictionary.
        TextAsset textAsset = (TextAsset)Resources.Load(strFile);
        if (textAsset == null)
        {
            Debug.LogError("LoadCSVBorn_guild Resources.Load(strFile) is null, strFile == " + strFile);
            return false;
        }

        return LoadCSVBorn_guild(Encoding.UTF8.GetBytes(textAsset.text));
    }
    public static bool LoadCSVBorn_guild(byte[] data)
    {
        MemoryStream _fileStream = new MemoryStream(data);
        StreamReader _fileReader = null;

        try
        {
            _fileReader = new StreamReader(_fileStream, Encoding.UTF8);
            // The first line is read as a header and discarded, so data must start on the second
            // line.
            _fileReader.ReadLine();

            string temp = null;
            temp = _fileReader.ReadLine();// 同一行里, 每个配置项之间, 以“|“分隔
            CSVBorn_guild tempData;

            while (temp != null)
            {
                tempData = new CSVBorn_guild();

                string[] strLine = temp.Trim().Split('|');// 将一行的字符串按'|'分开
                int col = 0;

                // Columns are read strictly by position: a line "1|50|..." with fourteen fields
                // puts 1 in id and 50 in manual. Fewer than fourteen fields throws
                // IndexOutOfRangeException, and extra fields are ignored. An empty field or a
                // blank line throws FormatException.
                tempData.id = Convert.ToInt32(strLine[col++]);
                tempData.manual = Convert.ToInt32(strLine[col++]);
                tempData.manualtime = Convert.ToInt32(strLine[col++]);
                tempData.skillpoint = Convert.ToInt32(strLine[col++]);
                tempData.skilltime = Convert.ToInt32(strLine[col++]);
                tempData.money1 = Convert.ToInt32(strLine[col++]);
                tempData.money2 = Convert.ToInt32(strLine[col++]);
                tempData.money3 = Convert.ToInt32(strLine[col++]);
                tempData.item1 = Convert.ToInt32(strLine[col++]);
                tempData.amount1 = Convert.ToInt32(strLine[col++]);
                tempData.item2 = Convert.ToInt32(strLine[col++]);
                tempData.amount2 = Convert.ToInt32(strLine[col++]);
                tempData.item3 = Convert.ToInt32(strLine[col++]);
                tempData.amount3 = Convert.ToInt32(strLine[col++]);

                // Add throws on a duplicate id. Rows added before the failing line stay in the
                // dictionary, so a false return can still leave a partial table.
                CSVDataBase_Born_guilds.Add(tempData.id, tempData);

                temp = _fileReader.ReadLine();
            }
            _fileReader.Close();
            _fileReader.Dispose();

            return true;
        }
        catch (Exception e)
        {
            // Any parse, index or duplicate-key error ends the whole load here; only the exception
            // message is logged, not the offending line.
            Debug.LogError("LoadCSVBorn_guild load failed");
            Debug.LogError(e.Message);

            _fileReader.Close();
            _fileReader.Dispose();

            return false;
        }
    }
}
