/*
 * Loads the country building table into a static dictionary keyed by its id column. The string
 * overload reads a Resources TextAsset and passes its UTF-8 bytes to the byte overload. That
 * overload skips the header and parses nine integer columns per line, covering building, level,
 * mission group, rewards and shop.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class CSVCountry_building
{

    public int id; //编号
    public int build; //建筑编号
    public int level; //内部ID
    public int mission_group; //包含任务组
    public int money2; //得到的侦查杯石
    public int money3; //得到的训练宝石
    public int arms; //得到武库点
    public int godpel; //神力碎片
    public int shop_id; //商店ID

    public CSVCountry_building()
    {
    }

    public static Dictionary< long, CSVCountry_building> CSVDataBase_Country_buildings = new Dictionary<long, CSVCountry_building>();
    /// <summary>
    /// Indexed only by row id, so finding a row by building and level means scanning the dictionary
    /// values; returns null if the id is absent.
    /// </summary>
    public static CSVCountry_building GetCountry_building(int id)
    {

        CSVCountry_building data;
        if (CSVDataBase_Country_buildings.TryGetValue(id, out data))
        {
            return data;
        }
        return null;
    }

    public static bool LoadCSVCountry_building(string strFile)
    {
        TextAsset textAsset = (TextAsset)Resources.Load(strFile);
        if (textAsset == null)
        {
            Debug.LogError("LoadCSVCountry_building Resources.Load(strFile) is null, strFile == " + strFile);
            return false;
        }

        return LoadCSVCountry_building(Encoding.UTF8.GetBytes(textAsset.text));
    }
    public static bool LoadCSVCountry_building(byte[] data)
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
            CSVCountry_building tempData;

            while (temp != null)
            {
                tempData = new CSVCountry_building();

                string[] strLine = temp.Trim().Split('|');// 将一行的字符串按'|'分开
                int col = 0;

                // Nine fields are read by position. For example, "4|2|1|10|5|6|7|8|9" gives build
                // 2, level 1, mission_group 10 and shop_id 9. Fewer fields, an empty field or a
                // blank line throws.
                tempData.id = Convert.ToInt32(strLine[col++]);
                tempData.build = Convert.ToInt32(strLine[col++]);
                tempData.level = Convert.ToInt32(strLine[col++]);
                tempData.mission_group = Convert.ToInt32(strLine[col++]);
                tempData.money2 = Convert.ToInt32(strLine[col++]);
                tempData.money3 = Convert.ToInt32(strLine[col++]);
                tempData.arms = Convert.ToInt32(strLine[col++]);
                tempData.godpel = Convert.ToInt32(strLine[col++]);
                tempData.shop_id = Convert.ToInt32(strLine[col++]);

                // A duplicate id throws, stopping the load with false while earlier rows remain
                // stored.
                CSVDataBase_Country_buildings.Add(tempData.id, tempData);

                temp = _fileReader.ReadLine();
            }
            _fileReader.Close();
            _fileReader.Dispose();

            return true;
        }
        catch (Exception e)
        {
            // Any failure aborts the rest of the file and logs only the message.
            Debug.LogError("LoadCSVCountry_building load failed");
            Debug.LogError(e.Message);

            _fileReader.Close();
            _fileReader.Dispose();

            return false;
        }
    }
}
