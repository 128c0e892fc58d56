/*
 * Loads the shop item table into a static dictionary keyed by its id column. The string overload
 * reads a Resources TextAsset and forwards its UTF-8 bytes to the byte overload. That overload
 * skips the header and parses four integers per line.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class CSVComposite_shop
{

    public int id; //商店编号
    public int shopid; //商店物品编号(偏移值)
    public int itemid; //物品编号
    public int type; //获取类型


    public CSVComposite_shop()
    {
    }

    public static Dictionary< long, CSVComposite_shop> CSVDataBase_Composite_shops = new Dictionary<long, CSVComposite_shop>();
    /// <summary>
    /// Keyed by id alone, so shopid and itemid cannot be used for lookup here; returns null when
    /// the id is absent.
    /// </summary>
    public static CSVComposite_shop GetComposite_shop(int id)
    {

        CSVComposite_shop data;
        if (CSVDataBase_Composite_shops.TryGetValue(id, out data))
        {
            return data;
        }
        return null;
    }

    public static bool LoadCSVComposite_shop(string strFile)
    {
        TextAsset textAsset = (TextAsset)Resources.Load(strFile);
        if (textAsset == null)
        {
            Debug.LogError("LoadCSVComposite_shop Resources.Load(strFile) is null, strFile == " + strFile);
            return false;
        }

        return LoadCSVComposite_shop(Encoding.UTF8.GetBytes(textAsset.text));
    }
    public static bool LoadCSVComposite_shop(byte[] data)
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
            CSVComposite_shop tempData;

            while (temp != null)
            {
                tempData = new CSVComposite_shop();

                string[] strLine = temp.Trim().Split('|');// 将一行的字符串按'|'分开
                int col = 0;

                // For example, "1|3|4001|2" gives id 1, shopid 3, itemid 4001 and type 2. Fewer
                // than four fields, an empty field or a blank line throws and aborts the load.
                tempData.id = Convert.ToInt32(strLine[col++]);
                tempData.shopid = Convert.ToInt32(strLine[col++]);
                tempData.itemid = Convert.ToInt32(strLine[col++]);
                tempData.type = Convert.ToInt32(strLine[col++]);

                // Because rows are keyed by id, each shop row needs a distinct id. A duplicate
                // throws and leaves the rows read so far in place.
                CSVDataBase_Composite_shops.Add(tempData.id, tempData);

                temp = _fileReader.ReadLine();
            }
            _fileReader.Close();
            _fileReader.Dispose();

            return true;
        }
        catch (Exception e)
        {
            // Failure logs only the message and returns false.
            Debug.LogError("LoadCSVComposite_shop load failed");
            Debug.LogError(e.Message);

            _fileReader.Close();
            _fileReader.Dispose();

            return false;
        }
    }
}
