/*
 * Loads the country god table into a static dictionary keyed by its id column. Each line holds
 * eighteen columns: five integers, a name text, then six function-id/value pairs. The string
 * overload reads a Resources TextAsset and forwards its UTF-8 bytes. The byte overload skips the
 * header and builds one instance per later line.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class CSVCountry_god
{

    public int id; //编号
    public int godid; //神灵ID
    public int level; //神灵等级
    public int money2; //升级所需侦查宝石
    public int money3; //升级所需训练宝石
    public string strname; //神灵名字
    public int power1; //功能id1
    public int power_value1; //神灵加召唤的概率
    public int power2; //功能id2
    public int power_value2; //每级攻击加
    public int power3; //功能id3
    public int power_value3; //增加的HP
    public int power4; //功能id4
    public int power_value4; //增加的物防
    public int power5; //功能id5
    public int power_value5; //增加的魔防
    public int power6; //功能id6
    public int power_value6; //每级对应随机增加的仇恨值


    public CSVCountry_god()
    {
    }

    public static Dictionary< long, CSVCountry_god> CSVDataBase_Country_gods = new Dictionary<long, CSVCountry_god>();
    /// <summary>
    /// Keyed by row id, not by godid and level, so each god-level row needs its own id; returns
    /// null when absent.
    /// </summary>
    public static CSVCountry_god GetCountry_god(int id)
    {

        CSVCountry_god data;
        if (CSVDataBase_Country_gods.TryGetValue(id, out data))
        {
            return data;
        }
        return null;
    }

    public static bool LoadCSVCountry_god(string strFile)
    {
        TextAsset textAsset = (TextAsset)Resources.Load(strFile);
        if (textAsset == null)
        {
            Debug.LogError("LoadCSVCountry_god Resources.Load(strFile) is null, strFile == " + strFile);
            return false;
        }

        return LoadCSVCountry_god(Encoding.UTF8.GetBytes(textAsset.text));
    }
    public static bool LoadCSVCountry_god(byte[] data)
    {
        MemoryStream _fileStream = new MemoryStream(data);
        StreamReader _fileReader = null;

        try
        {
            _fileReader = new StreamReader(_fileStream, Encoding.UTF8);
            // Header line, discarded.
            _fileReader.ReadLine();

            string temp = null;
            temp = _fileReader.ReadLine();// 同一行里, 每个配置项之间, 以“|“分隔
            CSVCountry_god tempData;

            while (temp != null)
            {
                tempData = new CSVCountry_god();

                string[] strLine = temp.Trim().Split('|');// 将一行的字符串按'|'分开
                int col = 0;

                // Column order is fixed: id, godid, level, money2, money3, then the name as the
                // sixth field. A row with fewer than eighteen fields throws
                // IndexOutOfRangeException and fails the load.
                tempData.id = Convert.ToInt32(strLine[col++]);
                tempData.godid = Convert.ToInt32(strLine[col++]);
                tempData.level = Convert.ToInt32(strLine[col++]);
                tempData.money2 = Convert.ToInt32(strLine[col++]);
                tempData.money3 = Convert.ToInt32(strLine[col++]);
                // The name is trimmed and kept as text. It cannot contain '|', which would shift
                // every later column.
                tempData.strname = strLine[col++].Trim();
                // The six pairs are read interleaved, each function id followed by its value. For
                // example, "...|Name|1|5|2|3|..." gives power1 1, power_value1 5, power2 2 and
                // power_value2 3.
                tempData.power1 = Convert.ToInt32(strLine[col++]);
                tempData.power_value1 = Convert.ToInt32(strLine[col++]);
                tempData.power2 = Convert.ToInt32(strLine[col++]);
                tempData.power_value2 = Convert.ToInt32(strLine[col++]);
                tempData.power3 = Convert.ToInt32(strLine[col++]);
                tempData.power_value3 = Convert.ToInt32(strLine[col++]);
                tempData.power4 = Convert.ToInt32(strLine[col++]);
                tempData.power_value4 = Convert.ToInt32(strLine[col++]);
                tempData.power5 = Convert.ToInt32(strLine[col++]);
                tempData.power_value5 = Convert.ToInt32(strLine[col++]);
                tempData.power6 = Convert.ToInt32(strLine[col++]);
                tempData.power_value6 = Convert.ToInt32(strLine[col++]);

                // A repeated id throws; rows already added stay, and the method returns false.
                CSVDataBase_Country_gods.Add(tempData.id, tempData);

                temp = _fileReader.ReadLine();
            }
            _fileReader.Close();
            _fileReader.Dispose();

            return true;
        }
        catch (Exception e)
        {
            // Any malformed row aborts the load, and only the exception message is logged.
            Debug.LogError("LoadCSVCountry_god load failed");
            Debug.LogError(e.Message);

            _fileReader.Close();
            _fileReader.Dispose();

            return false;
        }
    }
}
