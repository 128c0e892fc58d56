/*
 * Loads the country mission-group table, which links group ids to mission ids, into a static
 * dictionary keyed by its id column. The string overload reads a Resources TextAsset and forwards
 * its UTF-8 bytes. The byte overload skips the header and parses four integers per line.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class CSVCountry_mgroup
{

    public int id; //编号
    public int group_id; //任务组
    public int array; //随机数
    public int mission_id; //任务编号


    public CSVCountry_mgroup()
    {
    }

    public static Dictionary< long, CSVCountry_mgroup> CSVDataBase_Country_mgroups = new Dictionary<long, CSVCountry_mgroup>();
    /// <summary>
    /// Only the row id is a key. Collecting every mission of one group_id means scanning the
    /// dictionary values. Returns null for an unknown id.
    /// </summary>
    public static CSVCountry_mgroup GetCountry_mgroup(int id)
    {

        CSVCountry_mgroup data;
        if (CSVDataBase_Country_mgroups.TryGetValue(id, out data))
        {
            return data;
        }
        return null;
    }

    public static bool LoadCSVCountry_mgroup(string strFile)
    {
        TextAsset textAsset = (TextAsset)Resources.Load(strFile);
        if (textAsset == null)
        {
            Debug.LogError("LoadCSVCountry_mgroup Resources.Load(strFile) is null, strFile == " + strFile);
            return false;
        }

        return LoadCSVCountry_mgroup(Encoding.UTF8.GetBytes(textAsset.text));
    }
    public static bool LoadCSVCountry_mgroup(byte[] data)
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
            CSVCountry_mgroup tempData;

            while (temp != null)
            {
                tempData = new CSVCountry_mgroup();

                string[] strLine = temp.Trim().Split('|');// 将一行的字符串按'|'分开
                int col = 0;

                // For example, "8|10|50|300" gives id 8, group_id 10, array 50 and mission_id 300.
                // The array value is stored as read and not checked for range.
                tempData.id = Convert.ToInt32(strLine[col++]);
                tempData.group_id = Convert.ToInt32(strLine[col++]);
                tempData.array = Convert.ToInt32(strLine[col++]);
                tempData.mission_id = Convert.ToInt32(strLine[col++]);

                // A duplicate id throws, so the load returns false with earlier rows kept.
                CSVDataBase_Country_mgroups.Add(tempData.id, tempData);

                temp = _fileReader.ReadLine();
            }
            _fileReader.Close();
            _fileReader.Dispose();

            return true;
        }
        catch (Exception e)
        {
            // Failure logs only the message; the offending line is not reported.
            Debug.LogError("LoadCSVCountry_mgroup load failed");
            Debug.LogError(e.Message);

            _fileReader.Close();
            _fileReader.Dispose();

            return false;
        }
    }
}
