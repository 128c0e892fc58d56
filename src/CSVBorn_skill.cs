/*
 * Loads the hero starting-skill table into a static dictionary. Unlike the single-id tables, both
 * storing and looking up use CSVLoader.GetTwoKey on the hero id and the skill position, so rows
 * are found by that pair. The string overload reads a Resources TextAsset and forwards its UTF-8
 * bytes to the byte overload, which skips the header and parses five integers per line.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class CSVBorn_skill
{

    public int id; //唯一标识
    public int heroid; //英雄ID
    public int skillid; //技能ID
    public int skilllv; //技能等级
    public int position; //技能位置 (1-9 ,0主动技能)


    public CSVBorn_skill()
    {
    }

    public static Dictionary< long, CSVBorn_skill> CSVDataBase_Born_skills = new Dictionary<long, CSVBorn_skill>();
    /// <summary>
    /// Builds the key with the same helper and the same argument order as the loader (hero first,
    /// then position). Swapping them would look up a different key; returns null if nothing
    /// matches.
    /// </summary>
    public static CSVBorn_skill GetBorn_skill(int heroId, int position)
    {

        long mykey = CSVLoader.GetTwoKey(heroId, position);
        CSVBorn_skill data;
        if (CSVDataBase_Born_skills.TryGetValue(mykey, out data))
        {
            return data;
        }
        return null;
    }

    public static bool LoadCSVBorn_skill(string strFile)
    {
        TextAsset textAsset = (TextAsset)Resources.Load(strFile);
        if (textAsset == null)
        {
            Debug.LogError("LoadCSVBorn_skill Resources.Load(strFile) is null, strFile == " + strFile);
            return false;
        }

        return LoadCSVBorn_skill(Encoding.UTF8.GetBytes(textAsset.text));
    }
    public static bool LoadCSVBorn_skill(byte[] data)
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
            CSVBorn_skill tempData;

            while (temp != null)
            {
                tempData = new CSVBorn_skill();

                string[] strLine = temp.Trim().Split('|');// 将一行的字符串按'|'分开
                int col = 0;

                // For example, "7|1001|300|2|0" gives heroid 1001, skillid 300, skilllv 2 and
                // position 0. The id column is parsed but is not used as the dictionary key.
                tempData.id = Convert.ToInt32(strLine[col++]);
                tempData.heroid = Convert.ToInt32(strLine[col++]);
                tempData.skillid = Convert.ToInt32(strLine[col++]);
                tempData.skilllv = Convert.ToInt32(strLine[col++]);
                tempData.position = Convert.ToInt32(strLine[col++]);

                // If two rows give the same hero/position key, Add throws and the load returns
                // false, with earlier rows kept.
                CSVDataBase_Born_skills.Add(CSVLoader.GetTwoKey(tempData.heroid, tempData.position), tempData);

                temp = _fileReader.ReadLine();
            }
            _fileReader.Close();
            _fileReader.Dispose();

            return true;
        }
        catch (Exception e)
        {
            // Any error in any row aborts the rest of the file.
            Debug.LogError("LoadCSVBorn_skill load failed");
            Debug.LogError(e.Message);

            _fileReader.Close();
            _fileReader.Dispose();

            return false;
        }
    }
}
