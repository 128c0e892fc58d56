/*
 * Loads the hero table into a static dictionary keyed by the id column and looks rows up by that
 * id. The string overload reads a Resources TextAsset and passes its UTF-8 bytes to the byte
 * overload. That overload skips the header line and turns each later line into one instance
 * holding four numbers and four texts.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class CSVBorn_hero
{

    public int id; //编号
    public int heroid; //英雄ID
    public string strname; //英雄名字
    public int grade; //英雄等级
    public int bagicon; //唯一性英雄点击需求用的id（背包与属性对应的icon表的position对应)
    public string stratk; //英雄攻击描述
    public string strskill; //英雄技能描述
    public string strinfo; //英雄推介信息


    public CSVBorn_hero()
    {
    }

    public static Dictionary< long, CSVBorn_hero> CSVDataBase_Born_heros = new Dictionary<long, CSVBorn_hero>();
    /// <summary>
    /// The key is the row id column, not heroid; returns null when that id was never loaded.
    /// </summary>
    public static CSVBorn_hero GetBorn_hero(int id)
    {

        CSVBorn_hero data;
        if (CSVDataBase_Born_heros.TryGetValue(id, out data))
        {
            return data;
        }
        return null;
    }

    public static bool LoadCSVBorn_hero(string strFile)
    {
        // Returns false and logs the path when the resource cannot be found.
        TextAsset textAsset = (TextAsset)Resources.Load(strFile);
        if (textAsset == null)
        {
            Debug.LogError("LoadCSVBorn_hero Resources.Load(strFile) is null, strFile == " + strFile);
            return false;
        }

        return LoadCSVBorn_hero(Encoding.UTF8.GetBytes(textAsset.text));
    }
    public static bool LoadCSVBorn_hero(byte[] data)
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
            CSVBorn_hero tempData;

            while (temp != null)
            {
                tempData = new CSVBorn_hero();

                // The whole line is trimmed before splitting, and each text column is trimmed
                // again, so "1|2| Name |3|4|a|b|c" stores "Name". Text columns can never contain
                // '|', because it always splits them. Eight fields are needed, and fewer throws.
                string[] strLine = temp.Trim().Split('|');// 将一行的字符串按'|'分开
                int col = 0;

                tempData.id = Convert.ToInt32(strLine[col++]);
                tempData.heroid = Convert.ToInt32(strLine[col++]);
                tempData.strname = strLine[col++].Trim();
                tempData.grade = Convert.ToInt32(strLine[col++]);
                tempData.bagicon = Convert.ToInt32(strLine[col++]);
                tempData.stratk = strLine[col++].Trim();
                tempData.strskill = strLine[col++].Trim();
                tempData.strinfo = strLine[col++].Trim();

                // A duplicate id throws here and the load returns false, but rows read before it
                // remain stored.
                CSVDataBase_Born_heros.Add(tempData.id, tempData);

                temp = _fileReader.ReadLine();
            }
            _fileReader.Close();
            _fileReader.Dispose();

            return true;
        }
        catch (Exception e)
        {
            // Any failure in any row aborts the rest of the file; only the exception message is
            // logged.
            Debug.LogError("LoadCSVBorn_hero load failed");
            Debug.LogError(e.Message);

            _fileReader.Close();
            _fileReader.Dispose();

            return false;
        }
    }
}
