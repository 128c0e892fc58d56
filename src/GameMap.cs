/*
 * Loads a per-map walkability grid from a binary blob and answers per-cell pass or block queries.
 * LoadMap first looks for bytes registered in a static name-keyed cache through AddMapData, falls
 * back to a TextAsset under Resources, and then hands a BinaryReader to FromBytes, which fills the
 * header fields and the grid array. GetGridValue reads that array, treating a map with no grid as
 * passable and any index outside it as blocked. GameMapObjects.LoadMapObjects reads the same
 * static cache.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;


public class GameMap
{
    private int mapID;              
    private int version;            
    private int assertID;           
    private int gridWidthCount;     
    private int gridHeightCount;    
    /// <summary>
    /// One byte per cell, filled in file order by FromBytes; null until then.
    /// </summary>
    private byte[] gridData;        

    private enum GridPass
    {
        Yes = 0,    //可以
        No = 1,     //不可以
    }

    public GameMap(int _mapID)
    {
        mapID = _mapID;
    }

    #region ------- file -------

    static Dictionary<string, byte[]> mapDataHash = new Dictionary<string, byte[]>();
    /// <summary>
    /// Registering a name that already exists replaces its bytes, so the last call wins.
    /// </summary>
    public static void AddMapData(string name, byte[] data )
    {
        if ( mapDataHash.ContainsKey(name) )
        {
            mapDataHash.Remove(name);
        }
        mapDataHash.Add(name, data);
    }
    public static byte[] GetData(string name)
    {
        byte[] rv = null;
        mapDataHash.TryGetValue(name, out rv);
        return rv;
    }

    #endregion

    #region --------- Getter & Setter ----------

    public byte[] GetMapGridData()
    {
        return gridData;
    }

    /// <summary>
    /// Before FromBytes runs, every index reads as 0 (passable); once loaded, -1 or any index at or
    /// past Length reads as 1 (blocked), and an in-range cell returns its stored byte unchanged.
    /// </summary>
    public byte GetGridValue(int index)
    {
        if (gridData == null)
        {
            return (byte)GridPass.Yes;
        }
        if (index < 0 || index >= gridData.Length)
        {
            return (byte)GridPass.No;   //超过灰色地图格返回1，不能通行
        }
        return gridData[index];
    }

    public int MapID
    {
        get
        {
            return mapID;
        }
    }

    public int GridWidthCount
    {
        get
        {
            return gridWidthCount;
        }
    }

    public int GridHeightCount
    {
        get
        {
            return gridHeightCount;
        }
    }

    public int AssertID
    {
        get
        {
            return assertID;
        }
    }

    #endregion

    public int GridWidth()
    {
        return 128;
    }

    public int GridHeight()
    {
        return 128;
    }

    /// <summary>
    /// 从二级制数据文件中获取地图格数据
    /// </summary>
    /// <param name="reader"></param>
    public void FromBytes(BinaryReader reader)
    {
        // The file starts with these four little-endian Int32 values, 16 bytes in all.
        version         = reader.ReadInt32();
        assertID        = reader.ReadInt32();
        gridWidthCount  = reader.ReadInt32();
        gridHeightCount = reader.ReadInt32();

        //地图格列表存储的是唯一下标(去掉再解锁的时候，地图的格子之间空出一行格子，可以配置为不能走)
        int gridCount = gridWidthCount * gridHeightCount;
        gridData = new byte[gridCount];
        for (int i = 0; i < gridCount; i++)
        {
            gridData[i] = reader.ReadByte();
        }

        Debug.LogWarning("Map::fromBytes version=" + version
            + " assertID=" + assertID
            + " gridRowCount=" + gridWidthCount
            + " gridColCount=" + gridHeightCount
            + " gridData=" + Utility.GetByteArrayStr(gridData));
    }

    /// <summary>
    /// 加载地图格数据
    /// </summary>
    /// <param name="mapID"></param>
    /// <returns></returns>
    public static GameMap LoadMap(int mapID)
    {
        //strFile格式为"map+mapID"，具体路径为在『Assets』文件夹下的资源路径
        string strFile = "map" + mapID;

        //直接获取加载对应的bytes文件(Resources/mapData目录下存放地图客户端表)
        byte[] data = GetData(strFile + ".bytes");
        // Example: mapID 5 looks up "map5.bytes" in the cache, then falls back to the Resources
        // path "mapData/map5"; bytes loaded from Resources are not added to the cache, so the next
        // call loads them again.
        if (data == null)
        {
            TextAsset asset = Resources.Load("mapData/" + strFile) as TextAsset;

            //资源不存在
            if (asset == null)
            {
                Debug.LogError("LoadMap asset is null, strFile == " + strFile);
                return null;
            }
            data = asset.bytes;
            Debug.LogWarning("mapData === hash. " + data.Length);
        }
        //通过二进制数据流的方式读取
        BinaryReader reader = new BinaryReader(new MemoryStream(data));

        //无法读取地图格数据
        if (reader == null)
        {
            Debug.LogError("LoadMap reader is null, strFile == " + strFile);
            return null;
        }

        GameMap map = new GameMap(mapID);
        map.FromBytes(reader);

        return map;
    }

}
