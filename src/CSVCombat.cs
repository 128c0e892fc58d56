/*
 * Loads a three-column integer table of attribute numbers and values into a static dictionary
 * keyed by id. The string overload reads a Resources TextAsset and passes its UTF-8 bytes on. The
 * byte overload skips the header and stores one instance per later line.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class CSVCombat
{

    public int id; //编号
    public int attribute; //属性编号
    public int value; //属性值


    public CSVCombat()
    {
    }

    public static Dictionary< long, CSVCombat> CSVDataBase_Combats = new Dictionary<long, CSVCombat>();
    /// <summary>
    /// Returns null for an id that was never loaded.
    /// </summary>
    public static CSVCombat GetCombat(int id)
    {

        CSVCombat data;
        if (CSVDataBase_Combats.TryGetValue(id, out data))
        {
            return data;
        }
        return null;
    }

    public static bool LoadCSVCombat(string strFile)
    {
        TextAsset textAsset = (TextAsset)Resources.Load(strFile);
        if (textAsset == null)
        {
            Debug.LogError("LoadCSVCombat Resources.Load(strFile) is null, strFile == " + strFile);
            return false;
        }

        return LoadCSVCombat(Encoding.UTF8.GetBytes(textAsset.text));
    }
    public static bool LoadCSVCombat(byte[] data)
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
            CSVCombat tempData;

            while (temp != null)
            {
                tempData = new CSVCombat();

                string[] strLine = temp.Trim().Split('|');// 将一行的字符串按'|'分开
                int col = 0;

                // For example, "3|10|25" gives id 3, attribute 10 and value 25, stored under key
                // 3. At least three fields are required, and empty fields or blank lines throw.
                tempData.id = Convert.ToInt32(strLine[col++]);
                tempData.attribute = Convert.ToInt32(strLine[col++]);
                tempData.value = Convert.ToInt32(strLine[col++]);

                // Duplicate ids throw, ending the load with false; rows already added are kept.
                CSVDataBase_Combats.Add(tempData.id, tempData);

                temp = _fileReader.ReadLine();
            }
            _fileReader.Close();
            _fileReader.Dispose();

            return true;
        }
        catch (Exception e)
        {
            // Failures are logged by message only, and the method returns false.
            Debug.LogError("LoadCSVCombat load failed");
            Debug.LogError(e.Message);

            _fileReader.Close();
            _fileReader.Dispose();

            return false;
        }
    }
}
