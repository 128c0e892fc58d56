/*
 * Loads the country mission table into a static dictionary keyed by its id column. Each line holds
 * eighteen integer columns: mission, type, counts, experience, three item/value pairs, a
 * condition, two rewards, and the building and level the mission belongs to. The string overload
 * reads a Resources TextAsset and forwards its UTF-8 bytes to the byte overload. That overload
 * skips the header and builds one instance per later line.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class CSVCountry_mission
{

    public int id; //编号
    public int mission_id; //任务编号
    public int type; //任务类型
    public int property; //任务属性
    public int num; //随机数量
    public int exp; //奖励经验
    public int exp_x; //对应武将等级的经验倍率
    public int req_item1; //物品1
    public int honor1; //价值1
    public int req_item2; //物品2
    public int honor2; //价值2
    public int req_item3; //物品3
    public int honor3; //价值3
    public int target; //条件限制
    public int money2; //奖励的侦察宝石
    public int money3; //奖励的训练宝石
    public int build; //建筑编号
    public int level; //内部ID


    public CSVCountry_mission()
    {
    }

    public static Dictionary< long, CSVCountry_mission> CSVDataBase_Country_missions = new Dictionary<long, CSVCountry_mission>();
    /// <summary>
    /// Keyed by row id, not mission_id; returns null when the id was never loaded.
    /// </summary>
    public static CSVCountry_mission GetCountry_mission(int id)
    {

        CSVCountry_mission data;
        if (CSVDataBase_Country_missions.TryGetValue(id, out data))
        {
            return data;
        }
        return null;
    }

    public static bool LoadCSVCountry_mission(string strFile)
    {
        TextAsset textAsset = (TextAsset)Resources.Load(strFile);
        if (textAsset == null)
        {
            Debug.LogError("LoadCSVCountry_mission Resources.Load(strFile) is null, strFile == " + strFile);
            return false;
        }

        return LoadCSVCountry_mission(Encoding.UTF8.GetBytes(textAsset.text));
    }
    public static bool LoadCSVCountry_mission(byte[] data)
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
            CSVCountry_mission tempData;

            while (temp != null)
            {
                tempData = new CSVCountry_mission();

                string[] strLine = temp.Trim().Split('|');// 将一行的字符串按'|'分开
                int col = 0;

                // All eighteen fields are read by position. A row with fewer throws
                // IndexOutOfRangeException, and an empty field or a blank line throws
                // FormatException, either one failing the whole load.
                tempData.id = Convert.ToInt32(strLine[col++]);
                tempData.mission_id = Convert.ToInt32(strLine[col++]);
                tempData.type = Convert.ToInt32(strLine[col++]);
                tempData.property = Convert.ToInt32(strLine[col++]);
                tempData.num = Convert.ToInt32(strLine[col++]);
                tempData.exp = Convert.ToInt32(strLine[col++]);
                tempData.exp_x = Convert.ToInt32(strLine[col++]);
                // The item and value columns alternate. For example, "...|2001|5|2002|3|0|0|..."
                // gives req_item1 2001, honor1 5, req_item2 2002, honor2 3, and zeros for the
                // third pair.
                tempData.req_item1 = Convert.ToInt32(strLine[col++]);
                tempData.honor1 = Convert.ToInt32(strLine[col++]);
                tempData.req_item2 = Convert.ToInt32(strLine[col++]);
                tempData.honor2 = Convert.ToInt32(strLine[col++]);
                tempData.req_item3 = Convert.ToInt32(strLine[col++]);
                tempData.honor3 = Convert.ToInt32(strLine[col++]);
                tempData.target = Convert.ToInt32(strLine[col++]);
                tempData.money2 = Convert.ToInt32(strLine[col++]);
                tempData.money3 = Convert.ToInt32(strLine[col++]);
                // Building and level are the last two fields, after the two reward columns.
                tempData.build = Convert.ToInt32(strLine[col++]);
                tempData.level = Convert.ToInt32(strLine[col++]);

                // A repeated id throws; the method returns false, but rows read before it remain
                // in the dictionary.
                CSVDataBase_Country_missions.Add(tempData.id, tempData);

                temp = _fileReader.ReadLine();
            }
            _fileReader.Close();
            _fileReader.Dispose();

            return true;
        }
        catch (Exception e)
        {
            // Only the exception message is logged before returning false.
            Debug.LogError("LoadCSVCountry_mission load failed");
            Debug.LogError(e.Message);

            _fileReader.Close();
            _fileReader.Dispose();

            return false;
        }
    }
}
