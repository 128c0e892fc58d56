/*
 * Loads a two-column country table into a static dictionary keyed by country id. The string
 * overload reads a Resources TextAsset and forwards its UTF-8 bytes. The byte overload skips the
 * header and stores one instance per later line.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class CSVCountry
{

    public int id; //国家ID
    public int per; //国家人数分占比


    public CSVCountry()
    {
    }

    public static Dictionary< long, CSVCountry> CSVDataBase_Countrys = new Dictionary<long, CSVCountry>();
    /// <summary>
    /// Returns null for an unknown country id.
    /// </summary>
    public static CSVCountry GetCountry(int id)
    {

        CSVCountry data;
        if (CSVDataBase_Countrys.TryGetValue(id, out data))
        {
            return data;
        }
        return null;
    }

    public static bool LoadCSVCountry(string strFile)
    {
        TextAsset textAsset = (TextAsset)Resources.Load(strFile);
        if (textAsset == null)
        {
            Debug.LogError("LoadCSVCountry Resources.Load(strFile) is null, strFile == " + strFile);
            return false;
        }

        return LoadCSVCountry(Encoding.UTF8.GetBytes(textAsset.text));
    }
    public static bool LoadCSVCountry(byte[] data)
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
            CSVCountry tempData;

            while (temp != null)
            {
                tempData = new CSVCountry();

                string[] strLine = temp.Trim().Split('|');// 将一行的字符串按'|'分开
                int col = 0;

                // For example, "2|35" gives id 2 and per 35. The share values are not checked for
                // range or totals here.
                tempData.id = Convert.ToInt32(strLine[col++]);
                tempData.per = Convert.ToInt32(strLine[col++]);

                // A duplicate country id throws, and the load returns false with earlier rows
                // kept.
                CSVDataBase_Countrys.Add(tempData.id, tempData);

                temp = _fileReader.ReadLine();
            }
            _fileReader.Close();
            _fileReader.Dispose();

            return true;
        }
        catch (Exception e)
        {
            // Only the exception message is logged.
            Debug.LogError("LoadCSVCountry load failed");
            Debug.LogError(e.Message);

            _fileReader.Close();
            _fileReader.Dispose();

            return false;
        }
    }
}
