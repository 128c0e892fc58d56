/*
 * Loads the crafting-requirement table into a static dictionary keyed by its id column. The string
 * overload reads a Resources TextAsset and forwards its UTF-8 bytes. The byte overload skips the
 * header and turns each later line into six integers: item, sub-type, material, count and
 * acquisition type.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class CSVComposite_need
{

    public int id; //编号
    public int itemid; //物品编号
    public int com_type; //子合成类型
    public int material; //所需材料
    public int count; //数量
    public int type; //获取类型


    public CSVComposite_need()
    {
    }

    public static Dictionary< long, CSVComposite_need> CSVDataBase_Composite_needs = new Dictionary<long, CSVComposite_need>();
    /// <summary>
    /// Lookup is by row id only. Several material rows for the same itemid must each carry their
    /// own id, and finding them by itemid means scanning the dictionary values.
    /// </summary>
    public static CSVComposite_need GetComposite_need(int id)
    {

        CSVComposite_need data;
        if (CSVDataBase_Composite_needs.TryGetValue(id, out data))
        {
            return data;
        }
        return null;
    }

    public static bool LoadCSVComposite_need(string strFile)
    {
        TextAsset textAsset = (TextAsset)Resources.Load(strFile);
        if (textAsset == null)
        {
            Debug.LogError("LoadCSVComposite_need Resources.Load(strFile) is null, strFile == " + strFile);
            return false;
        }

        return LoadCSVComposite_need(Encoding.UTF8.GetBytes(textAsset.text));
    }
    public static bool LoadCSVComposite_need(byte[] data)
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
            CSVComposite_need tempData;

            while (temp != null)
            {
                tempData = new CSVComposite_need();

                string[] strLine = temp.Trim().Split('|');// 将一行的字符串按'|'分开
                int col = 0;

                // For example, "12|4001|1|3005|2|1" gives id 12, itemid 4001, com_type 1, material
                // 3005, count 2 and type 1. Count is not checked for zero or negative values.
                tempData.id = Convert.ToInt32(strLine[col++]);
                tempData.itemid = Convert.ToInt32(strLine[col++]);
                tempData.com_type = Convert.ToInt32(strLine[col++]);
                tempData.material = Convert.ToInt32(strLine[col++]);
                tempData.count = Convert.ToInt32(strLine[col++]);
                tempData.type = Convert.ToInt32(strLine[col++]);

                // A repeated id throws; the load returns false with earlier rows still stored.
                CSVDataBase_Composite_needs.Add(tempData.id, tempData);

                temp = _fileReader.ReadLine();
            }
            _fileReader.Close();
            _fileReader.Dispose();

            return true;
        }
        catch (Exception e)
        {
            // Any malformed row stops the whole load, and only the exception message is logged.
            Debug.LogError("LoadCSVComposite_need load failed");
            Debug.LogError(e.Message);

            _fileReader.Close();
            _fileReader.Dispose();

            return false;
        }
    }
}
