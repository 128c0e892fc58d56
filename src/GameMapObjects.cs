/*
 * Parses a map's object file into a start position and lists of monsters, event triggers and
 * breakable objects, then serves lookups and actions over those lists during a battle.
 * LoadMapObjects gets bytes from GameMap's shared cache or from Resources and passes a reader to
 * FromBytes, which must consume the sections in the file's fixed order. While parsing, breakable
 * objects receive sequential path-finder mark IDs. SetBrokenMarkActive and DeleteBrokenMapMark
 * later find an object by NPC id and act on the current global battle's PathFinder, while
 * doEventCheck and GetMonsterAssertIDList read the event and monster lists.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;


public class GameMapObjects
{
    private int version;
    private int startX;
    private int startY;
    private int startDir;
    private List<NpcMonster> monsterList = new List<NpcMonster>();
    private List<NpcEvent> eventList = new List<NpcEvent>();
    /// <summary>
    /// Holds the server-section entities (Class_B) first and then the client-section entities
    /// (Class_A), each in file order.
    /// </summary>
    private List<NpcEntity> brokenList = new List<NpcEntity>();

    public GameMapObjects()
    {

    }

    #region -------------------- 获取相关 -------------------
    /// <summary>
    /// Returns the live list, not a copy, so a caller that adds or removes entries changes this
    /// object's state.
    /// </summary>
    public List<NpcMonster> MonsterList
    {
        get
        {
            return monsterList;
        }
    }

    /// <summary>
    /// Linear scan that skips null entries and returns the first monster whose NpcID matches, so
    /// with duplicate ids the later ones are never found; returns null when none match.
    /// </summary>
    public NpcMonster GetMonsterById(int id)
    {
        if (monsterList == null)
        {
            return null;
        }

        for (int i = 0; i < monsterList.Count; i++)
        {
            NpcMonster monster = monsterList[i];

            if (monster == null)
            {
                continue;
            }

            if (monster.NpcID == id)
            {
                return monster;
            }
        }

        return null;
    }


    public List<NpcEvent> EventList
    {
        get
        {
            return eventList;
        }
    }

    /// <summary>
    /// Uses the same first-match linear search as GetMonsterById, over the event list.
    /// </summary>
    public NpcEvent GetEventById(int id)
    {
        if (eventList == null)
        {
            return null;
        }

        for (int i = 0; i < eventList.Count; i++)
        {
            NpcEvent ev = eventList[i];

            if (ev == null)
            {
                continue;
            }

            if (ev.NpcID == id)
            {
                return ev;
            }
        }

        return null;
    }


    public List<NpcEntity> BrokenList
    {
        get
        {
            return brokenList;
        }
    }

    /// <summary>
    /// Uses the same first-match search, across both entity sections; SetBrokenMarkActive and
    /// DeleteBrokenMapMark both depend on it.
    /// </summary>
    public NpcEntity GetBrokenById(int id)
    {
        if (brokenList == null)
        {
            return null;
        }
        
        for (int i = 0; i < brokenList.Count; i++)
        {
            NpcEntity broken = brokenList[i];

            if (broken == null)
            {
                continue;
            }

            if (broken.NpcID == id)
            {
                return broken;
            }
        }

        return null;
    }


    public int StartX
    {
        get
        {
            return startX;
        }
        set
        {
            startX = value;
        }
    }

    public int StartY
    {
        get
        {
            return startY;
        }
        set
        {
            startY = value;
        }
    }
    #endregion
   
    /// <summary>
    /// Shows or hides the object's path-finder mark through NpcEntity.SetMarkActive; an unknown id
    /// only logs a warning.
    /// </summary>
    public void SetBrokenMarkActive(int npcId, bool flag)
    {
        NpcEntity broken = GetBrokenById(npcId);
        if (broken == null)
        {
            Debug.LogWarning("UpdateBrokenMapMark() ERROR, broken object is null, id = " + npcId);
            return;
        }

        broken.SetMarkActive(flag);
    }

    /// <summary>
    /// Order matters: the object is flagged IsBroken only after a battle and its PathFinder are
    /// found, so with no active battle the call returns silently and nothing changes.
    /// </summary>
    public void DeleteBrokenMapMark(int npcId, GameActor actor)
    {
        NpcEntity broken = GetBrokenById(npcId);
        if (broken == null)
        {
            Debug.LogWarning("DeleteBrokenMapMark() ERROR, broken object is null, id = " + npcId);
            return;
        }

        Battle battle = GameWorld.GlobalBattle;
        if (battle == null)
        {
            return;
        }

        PathFinder pf = battle.MapPathFinder;
        if (pf == null)
        {
            return;
        }

        broken.IsBroken = true;
        List<NpcEntity> blockLst = new List<NpcEntity>();
        blockLst.Add(broken);

        // The single-element list lets the path finder update this one object's block data, with
        // false as the second argument.
        pf.SetBrokenObjBlockData(blockLst, false);

        // Only entities read from the server section report their destruction to the server;
        // client-section (Class_A) objects change local block data only.
        if (broken.BrokenType == e_type_mapBroken.Class_B)
        {
            CClientSendMessage.SendBrokenDestroyed(npcId);
        }
    }

    /// <summary>
    /// Expects GlobalBattleManager to be set, since it is dereferenced without a check. Converts
    /// the main player's world position to a ServerPoint and sends a trigger for the first event
    /// whose range contains it, so at most one message goes out per call even when ranges overlap.
    /// </summary>
    public void doEventCheck()
    {
        RoleController rc = GameWorld.GlobalBattleManager.mainPlayer;
        if (rc == null)
        {
            return;
        }
        if (rc.gameObject == null)
        {
            return;
        }

        ServerPoint p = new ServerPoint(rc.gameObject.transform.position);
        for (int i = 0; i < eventList.Count; i++)
        {
            NpcEvent ev = eventList[i];
            if (ev == null)
            {
                continue;
            }

            if (ev.isRangeTriggerTouch(p))
            {
                CClientSendMessage.SendBattleAreaTrigger(rc.gameActor, ev.NpcID, p);
                break;
            }
        }
    }


    /// <summary>
    /// Collects the distinct icon values of every monster row reachable from this map's monster
    /// groups. Example: two monsters in group 7, whose group rows point at monsters with icons 101,
    /// 101 and 102, yield 101 and 102 once each. Monsters with group 0 or below are skipped, and
    /// the whole group table is scanned once per monster.
    /// </summary>
    public List<int> GetMonsterAssertIDList()
    {
        List<int> idLst = new List<int>();

        if (monsterList == null)
        {
            return idLst;
        }

        Dictionary<int, int> idHash = new Dictionary<int, int>();

        for (int i = 0; i < monsterList.Count; i++)
        {
            NpcMonster monster = monsterList[i];
            if (monster == null)
            {
                continue;
            }

            int monsterGroupID = monster.MonsterGroupID;
            if (monsterGroupID <= 0)
            {
                continue;
            }

            foreach (CSVMonster_group csvMonsterGroup in CSVMonster_group.CSVDataBase_Monster_groups.Values)
            {
                if (csvMonsterGroup.monstergroup != monsterGroupID)
                {
                    continue;;
                }
                
                // Group rows whose monster lookup returns null add nothing.
                CSVMonster csvMonster = CSVMonster.GetMonster(csvMonsterGroup.monterid, 0);
                if (csvMonster == null)
                {
                    continue;
                }
                if (idHash.ContainsKey(csvMonster.icon) == false)
                {
                    idHash.Add(csvMonster.icon, csvMonster.icon);
                }
                
            }
        }

        // Output order follows Dictionary enumeration, so callers should not depend on it.
        foreach (int id in idHash.Values)
        {
            idLst.Add(id);
        }



        return idLst;
    }



    /// <summary>
    /// 从地图怪属性文件中读取怪列表、事件列表、破坏物列表
    /// </summary>
    /// <param name="reader"></param>
    public void FromBytes(BinaryReader reader)
    {
        // Layout: four Int32 header values, three Int32 counts, the monster, event and
        // server-entity records, then an Int32 client-entity count and its records. Each record
        // reader must consume exactly its own bytes, or every later field shifts.
        version  = reader.ReadInt32();
        startX   = reader.ReadInt32();
        startY   = reader.ReadInt32();
        startDir = reader.ReadInt32();

        int monsterCount = reader.ReadInt32();
        int eventCount   = reader.ReadInt32();
        int entityCount  = reader.ReadInt32();

        Debug.Log("GameMapObjects::fromBytes version=" + version
            + " startX=" + startX
            + " startY=" + startY
            + " startDir=" + startDir
            + " monsterCount=" + monsterCount
            + " eventCount=" + eventCount
            + " entityCount=" + entityCount);

        // The lists are appended to, not cleared, so calling FromBytes twice on one instance
        // accumulates duplicate entries.
        for (int i = 0; i < monsterCount; i++)
        {
            NpcMonster monster = new NpcMonster();

            monster.FromBytesMonster(reader);

            monsterList.Add(monster);
        }

        for (int i = 0; i < eventCount; i++)
        {
            NpcEvent ev = new NpcEvent();
            ev.FromBytesEvent(reader);
            eventList.Add(ev);
        }

        // Mark IDs continue across both entity loops. Example: 2 server and 3 client entities take
        // Mark_BrokenStart through Mark_BrokenStart+4, leaving markID at Mark_BrokenStart+5.
        int markID = PathFinder.Mark_BrokenStart;
        for (int i = 0; i < entityCount; i++)
        {
            NpcEntity broken = new NpcEntity(markID++);
            broken.FromBytesEntity(reader);
            if (broken == null)
            {
                continue;
            }

            brokenList.Add(broken);
        }


        int entityCount_Client = reader.ReadInt32();
        Debug.Log("GameMapObjects::fromBytes entityCount_Client = " + entityCount_Client);
        for (int i = 0; i < entityCount_Client; i++)
        {
            NpcEntity broken = new NpcEntity(markID++);
            broken.FromBytesEntity_Client(reader);
            if (broken == null)
            {
                continue;
            }

            brokenList.Add(broken);
        }


        // Going past Mark_BrokenEnd only logs an error; the extra entities stay in brokenList with
        // the marks they were given.
        if (markID > PathFinder.Mark_BrokenEnd)
        {
            Debug.LogError(" -----------------> 破坏物太多了，markID = " + markID);
        }
    }


    /// <summary>
    /// 加载地图怪属性数据
    /// </summary>
    /// <param name="mapID"></param>
    /// <returns></returns>
    public static GameMapObjects LoadMapObjects(int mapID)
    {
        // Example: mapID 5 checks the shared cache for "npc5.bytes", then falls back to the
        // Resources path "mapData/npc5"; bytes from Resources are not cached.
        string strFile = "npc" + mapID;

        //直接获取加载对应的bytes文件(Resources/mapData目录下存放地图怪属性表)
        byte[] data = GameMap.GetData(strFile + ".bytes");
        if (data == null)
        {
            TextAsset asset = Resources.Load("mapData/" + strFile) as TextAsset;

            //资源不存在
            if (asset == null)
            {
                Debug.LogError("LoadMapObjects asset is null, strFile == " + strFile);
                return null;
            }
            data = asset.bytes;
            Debug.LogWarning("mapnpcData === hash. " + data.Length);
        }

        //通过二进制数据流的方式读取
        BinaryReader reader = new BinaryReader(new MemoryStream(data));

        //无法读取地图怪数据
        if (reader == null)
        {
            Debug.LogError("LoadMapObjects reader is null, strFile == " + strFile);
            return null;
        }

        GameMapObjects mapObjs = new GameMapObjects();
        mapObjs.FromBytes(reader);

        return mapObjs;
    }


}
