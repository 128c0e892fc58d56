/*
 * Loads the hero starting-item table into a static dictionary keyed by its id column. The string
 * overload reads a Resources TextAsset and forwards its UTF-8 bytes. The byte overload skips the
 * header line and parses each later line into four integers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class CSVBorn_item
{

    public int id; //编号
    public int heroid; //英雄ID
    public int item; //装备ID
    public int position; //装备位置（1武器，2衣服，3首饰)


    public CSVBorn_item()
    {
    }

    public static Dictionary< long, CSVBorn_item> CSVDataBase_Born_items = new Dictionary<long, CSVBorn_item>();
    /// <summary>
    /// Indexed only by the row id, not by heroid; returns null for an unknown id.
    /// </summary>
    public static CSVBorn_item GetBorn_item(int id)
    {

        CSVBorn_item data;
        if (CSVDataBase_Born_items.TryGetValue(id, out data))
        {
            return data;
        }
        return null;
    }

    public static bool LoadCSVBorn_item(string strFile)
    {
        TextAsset textAsset = (TextAsset)Resources.Load(strFile);
        if (textAsset == null)
        {
            Debug.LogError("LoadCSVBorn_item Resources.Load(strFile) is null, strFile == " + strFile);
            return false;
        }

        return LoadCSVBorn_item(Encoding.UTF8.GetBytes(textAsset.text));
    }
    public static bool LoadCSVBorn_item(byte[] data)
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
            CSVBorn_item tempData;

            while (temp != null)
            {
                tempData = new CSVBorn_item();

                string[] strLine = temp.Trim().Split('|');// 将一行的字符串按'|'分开
                int col = 0;

                // For example, "5|1001|2001|1" gives id 5, heroid 1001, item 2001 and position 1.
                // Position is not checked against any range, so any integer is accepted. A line
                // with fewer than four fields, an empty field or a blank line throws.
                tempData.id = Convert.ToInt32(strLine[col++]);
                tempData.heroid = Convert.ToInt32(strLine[col++]);
                tempData.item = Convert.ToInt32(strLine[col++]);
                tempData.position = Convert.ToInt32(strLine[col++]);

                // A repeated id throws, ending the load with false while keeping the earlier rows.
                CSVDataBase_Born_items.Add(tempData.id, tempData);

                temp = _fileReader.ReadLine();
            }
            _fileReader.Close();
            _fileReader.Dispose();

            return true;
        }
        catch (Exception e)
        {
            // Only the exception text is logged, so the failing line has to be found by hand.
            Debug.LogError("LoadCSVBorn_item load failed");
            Debug.LogError(e.Message);

            _fileReader.Close();
            _fileReader.Dispose();

            return false;
        }
    }
}
