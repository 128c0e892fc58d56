/*
 * Runs one battle for a raid. The constructor loads the raid's map, map objects and pathfinder,
 * and actors are registered into four lists by role type and, for players, by battle group.
 * DoUpdate then advances every player and NPC each frame with a wall-clock millisecond delta,
 * counts down the remaining time and sends a battle sync at most every 5000 ms. Start, end and
 * lock flags share one bitmask that gates updating. SetMyBattleGroupID has to run before players
 * are added, because each player's group id is compared with it to pick the ally or enemy list.
 * Target queries build candidates relative to the asking actor, drop null and dead ones, pick by
 * distance, HP, chance or leader, and return the controller from GameWorld.GlobalBattleManager.
 */
using System.Collections.Generic;
using Proto_JavaNet;
using UnityEngine;

/// <summary>
/// 战斗实例接口
/// </summary>
public class Battle
{
    /// <summary>
    /// Compared with the local guild's GlobalID by IsHost. It is set through NotifySetHostID, which
    /// logs a value of zero or below but still stores it.
    /// </summary>
    public long host_id;                        //主机ID,确保每端主机ID一致,简称HID(主机全局唯一)

    /// <summary>
    /// 服务器给每个战斗组分配ID,这个专门用于给动作特效区分敌我
    /// </summary>
    protected int my_battle_group_id;

    // 战斗状态控制

    public BattleType battle_type = BattleType.General;     // 战斗类型
    // 远程/本地战斗通用数据

    public List<GameActor> allMyPlayers = new List<GameActor>();        // 我方玩家英雄
    /// <summary>
    /// A player goes into this list or allMyPlayers by comparing its group_id with
    /// my_battle_group_id when it is added. That id therefore has to be set before players are
    /// added, and changing it later does not move actors already listed.
    /// </summary>
    public List<GameActor> allEnemyPlayers = new List<GameActor>();     // 敌方玩家英雄

    /// <summary>
    /// Updated every frame and offered as targets to players. Lookups in this list ignore the group
    /// id.
    /// </summary>
    public List<GameActor> allNPCs = new List<GameActor>();          //场景内所有的Boss列表
    /// <summary>
    /// Filled by AddGameActorByType for destruction actors. It is not stepped in DoUpdate, not
    /// searched by RemoveGameActor and not included in any target list.
    /// </summary>
    public List<GameActor> allBrokens = new List<GameActor>();          //场景内所有的破坏物列表

    /// <summary>
    /// Null when the raid ID is unknown, in which case RaidTime returns 0 and TargetDesc returns an
    /// empty string.
    /// </summary>
    private Raid raid;
    /// <summary>
    /// In milliseconds. It is set by InitParam or RemainTime and reduced by every DoUpdate delta.
    /// Nothing here clamps it, so it can drop below zero.
    /// </summary>
    private int remain_time;
    //是否为队伍
    protected bool isTeam;
    /// <summary>
    /// Chosen in DoActorBattleInit. It stays null if no added player matches the leader rule for
    /// the battle type, which AfterLoadData reports.
    /// </summary>
    protected GameHero hero_leader;    // 战斗主角色(服务器给客户端编队中的队长)


    /// <summary>
    /// Reset on start, on every processed frame and on every locked frame, so each delta covers
    /// only one unlocked frame gap.
    /// </summary>
    private long last_update_time;      // 上次刷新时间,用于给战斗逻辑提供时间量度
    /// <summary>
    /// Starts at 0. The current time is compared against it, so a sync is sent at most once per
    /// 5000 ms.
    /// </summary>
    private long last_sync_time;        // 上回同步时间

    //当前地图数据
    private GameMap curMapHandler;
    /// <summary>
    /// Built from the same map id as curMapHandler. It stays null if the raid lookup failed, and
    /// DoUpdate calls it on every unlocked frame.
    /// </summary>
    private GameMapObjects curMapObjectsHandler;
    /// <summary>
    /// Built over curMapHandler, so it can only exist once the map has loaded.
    /// </summary>
    private PathFinder curPathFinder;

    // 战斗逻辑状态
    protected int state;
    /// <summary>
    /// Each flag is a separate bit of state (values 1, 2 and 4), so start, end and lock can be set
    /// independently through Utility.SetBit.
    /// </summary>
    protected const int State_BattleStart = 1 << 0;         // 战斗开始
    protected const int State_BattleEnd = 1 << 1;           // 战斗结束
    protected const int State_BattleLock = 1 << 2;          // 战斗逻辑锁

    
    /// <summary>
    /// If the raid lookup fails, the constructor returns early and leaves the map, map objects and
    /// pathfinder null. DoUpdate expects MapObjectsHandler to be set.
    /// </summary>
    public Battle(BattleType type, int raidID)
    {
        battle_type = type;
        this.raid = Raid.GetRaidByID(raidID);
        if (this.raid == null)
        {
            Debug.LogError("Battle initialize ERROR, raid is null, raidID = " + raidID);
            return;
        }
        int mapId = this.raid.MapID;
        Debug.Log("MsgHandler::enterBattleScene 加载地图数据 raidID = " + raidID + ", mapId = " + mapId);
        curMapHandler = GameMap.LoadMap(mapId);
        curMapObjectsHandler = GameMapObjects.LoadMapObjects(mapId);
        // The pathfinder needs the map first. The map's broken objects are then registered with it
        // as block data, using the flag true.
        curPathFinder = new PathFinder(curMapHandler);
        if (curMapObjectsHandler != null)
        {
            List<NpcEntity> listBroken = curMapObjectsHandler.BrokenList;
            curPathFinder.SetBrokenObjBlockData(listBroken, true);
        }
    }
    
    public Raid Raid
    {
        get { return raid; }
    }
    public GameHero HeroLeader
    {
        get { return hero_leader; }
    }
    public GameMap MapHandler
    {
        get { return curMapHandler; }
        set { curMapHandler = value; }
    }
    public GameMapObjects MapObjectsHandler
    {
        get { return curMapObjectsHandler; }
        set { curMapObjectsHandler = value; }
    }
    public PathFinder MapPathFinder
    {
        get { return curPathFinder; }
    }
    public int RaidTime
    {
        // LimitTime is multiplied by 1000, so 120 becomes 120000, the same millisecond scale that
        // remain_time is counted down in.
        get { return raid == null ? 0 : raid.LimitTime*1000; }
    }
    public int RemainTime
    {
        get { return remain_time; }
        set { remain_time = value; }
    }
    public string TargetDesc
    {
        get { return raid == null ? string.Empty : raid.RaidTargetDesc; }
    }

    public bool IsBattleStart
    {
        get { return Utility.IsBit(state, State_BattleStart); }
        set { Utility.SetBit(ref state, State_BattleStart, value); }
    }
    public bool IsBattleEnd
    {
        get { return Utility.IsBit(state, State_BattleEnd); }
        set { Utility.SetBit(ref state, State_BattleEnd, value); }
    }

    public bool IsBattleLock
    {
        get { return Utility.IsBit(state, State_BattleLock); }
        set { Utility.SetBit(ref state, State_BattleLock, value); }
    }

    /// <summary>
    /// The clock is reset here so that the first delta does not include time spent loading.
    /// StateTransform is then told that loading is over.
    /// </summary>
    public void DoStart()
    {
        IsBattleStart = true;
        ResetLastUpdateTime();

        Singleton<StateTransform>.Instance.NotifyLoadOver();
    }
    /// <summary>
    /// The host ID goes through NotifySetHostID so that an invalid value is logged.
    /// </summary>
    public void InitParam(long hostID, int remainTime)
    {
        NotifySetHostID(hostID);
        remain_time = remainTime;
    }

    public void NotifySetHostID(long id)
    {
        host_id = id;
        if (host_id <= 0)
        {
            Debug.LogError("任何情况主机ID不可以等于0，请服务器检查!");
        }
    }

    /// <summary>
    /// True when the host ID equals the local guild's GlobalID. IsAIPlayer compares actors against
    /// the same identity.
    /// </summary>
    public bool IsHost()
    {
        return host_id == GameWorld.MyGuild.GlobalID;
    }

    /// <summary>
    /// Runs DoActorBattleClear on each of my players to drop their AI state and fight data, then
    /// empties all four lists.
    /// </summary>
    public void ClearData()
    {
        for (int i = 0; i < allMyPlayers.Count; ++i )
        {
            DoActorBattleClear(allMyPlayers[i]);
        }
        allMyPlayers.Clear();
        allEnemyPlayers.Clear();
        allNPCs.Clear();
        allBrokens.Clear();
    }

    public void DoFixedUpdate()
    {
    }

    /// <summary>
    /// Does nothing before start, after end or while locked. The delta is wall-clock milliseconds
    /// since the last update; the clock is also reset while locked, so time spent locked is not
    /// counted.
    /// </summary>
    public void DoUpdate()
    {
        if (!IsBattleStart || IsBattleEnd)
        {
            return;
        }

        if (IsBattleLock)
        {
            ResetLastUpdateTime();
            return;
        }
        // Map event checks run before any actor is updated this frame.
        MapObjectsHandler.doEventCheck();
        // 这里计算delta_time时间片
        long cur_time = Utility.CurrentTimeMillis;
        // The delta is in milliseconds since the last reset. For example, a last time of 10000 and
        // a current time of 10033 give 33, and every actor and remain_time receive that same
        // value.
        int deltaTime = (int)(cur_time - last_update_time);
        
        // 依次更新各种类型的角色
        for (int callUpdateCnt = 0; callUpdateCnt < allMyPlayers.Count; ++callUpdateCnt)
        {
            // Each actor runs its own battle update and then its fight object's update, both with
            // the same delta. The order is my players, then enemies, then NPCs.
            allMyPlayers[callUpdateCnt].DoBattleUpdate(deltaTime);
            //加速所有战斗这边计算
            allMyPlayers[callUpdateCnt].FightGameObj.DoUpdateBattle(deltaTime);

        }

        for (int callUpdateCnt = 0; callUpdateCnt < allEnemyPlayers.Count; ++callUpdateCnt)
        {
            allEnemyPlayers[callUpdateCnt].DoBattleUpdate(deltaTime);
            //加速所有战斗这边计算
            allEnemyPlayers[callUpdateCnt].FightGameObj.DoUpdateBattle(deltaTime);
        }

        for (int callUpdateCnt = 0; callUpdateCnt < allNPCs.Count; ++callUpdateCnt)
        {
            allNPCs[callUpdateCnt].DoBattleUpdate(deltaTime);

            //加速所有战斗这边计算
            allNPCs[callUpdateCnt].FightGameObj.DoUpdateBattle(deltaTime);
        }
        // Counts down once per frame by the shared delta. For example, 60000 minus a delta of 33
        // leaves 59967.
        remain_time -= deltaTime;

        // ==========================================
        // 世界同步
        // ==========================================
        if (cur_time - last_sync_time >= 5000)
        {
            // 更新世界时间
            last_sync_time = cur_time;
            // Fires only after at least 5000 ms have passed since the last sync. last_sync_time is
            // updated first, so the next sync is measured from now.
            CClientSendMessage.SendBattleSync();
        }

        // ==========================================
        // 重置战斗逻辑更新的记录时间
        // ==========================================
        ResetLastUpdateTime();
    }

    public void DoLateUpdate()
    {

    }

    #region Actor, (初始化，添加，移除，取得)

    /// <summary>
    /// Initialises the fight object, then chooses the leader among players by battle type and
    /// reference equality: the hunt captain for Hunting, the arena hero for Arena, and the guild
    /// captain otherwise. A later matching actor overwrites an earlier one. AI state is loaded
    /// last.
    /// </summary>
    private void DoActorBattleInit(GameActor actor)
    {
        actor.FightGameObj.Init();
        if (actor.RoleType == ACTOR_TYPE.TYPE_PLAYER)
        {
            //战斗逻辑主角色判断
            //如果是队伍
            if (battle_type == BattleType.Hunting)
            {
                if (actor == MissionHuntData.GetHuntCaptain())
                {
                    hero_leader = (GameHero)actor;
                }
            }
            //竞技场
            else if(battle_type == BattleType.Arena)
            {
                if (actor == ArenaData.ArenaHero)
                {
                    hero_leader = (GameHero)actor;
                }
            }
            else
            {
                //普通
                if (actor == GameWorld.MyGuild.CaptainHero)
                {
                    hero_leader = (GameHero)actor;
                }
            }
        }
        actor.LoadDataAIState();
    }

    /// <summary>
    /// Tears down in reverse of init: AI state first, then fight data.
    /// </summary>
    private void DoActorBattleClear(GameActor actor)
    {
        actor.ClearDataAIState();
        actor.ClearGameFight();
    }


    /// <summary>
    /// The list is chosen by roleType and, for players, by the actor's fight group_id. Unsupported
    /// types, and actors whose GuildID and RoleID already appear in that list, are logged and
    /// dropped without init. A new actor is initialised only after it is in the list.
    /// </summary>
    public void AddGameActorByType(ACTOR_TYPE roleType, GameActor actor)
    {
        if (actor == null)
        {
            Debug.LogError("");
            return;
        }

        List<GameActor> list = GetAllActorList(roleType, actor.FightGameObj.group_id);
        if(list == null)
        {
            Debug.LogError("");
            return;
        }

        /// 角色唯一性检测
        GameActor chara = null;
        for (int i = 0; i < list.Count; ++i)
        {
            chara = list[i];
            if (chara == null)
            {
                continue;
            }
            if (chara.GuildID == actor.GuildID && chara.RoleID == actor.RoleID)
            {
                Debug.LogError("");
                return;
            }
        }

        list.Add(actor);
        DoActorBattleInit(actor);
    }

    /// <summary>
    /// Removes the first reference match found in my players, then enemies, then NPCs, and returns
    /// true. Broken objects are not searched, and no clear is run on the removed actor.
    /// </summary>
    public bool RemoveGameActor(GameActor actor)
    {
        for (int cnt = 0; cnt < allMyPlayers.Count; ++cnt)
        {
            if (actor == allMyPlayers[cnt])
            {
                allMyPlayers.RemoveAt(cnt);
                return true;
            }
        }
        for (int cnt = 0; cnt < allEnemyPlayers.Count; ++cnt)
        {
            if (actor == allEnemyPlayers[cnt])
            {
                allEnemyPlayers.RemoveAt(cnt);
                return true;
            }
        }
        for (int cnt = 0; cnt < allNPCs.Count; ++cnt)
        {
            if (actor == allNPCs[cnt])
            {
                allNPCs.RemoveAt(cnt);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Uses the same list rule as adding and matches on GuildID plus RoleID. A miss logs all four
    /// keys and returns null.
    /// </summary>
    public GameActor GetGameActorByType(ACTOR_TYPE roleType, int roleId, long guildID, int group_id)
    {
        List<GameActor> list = GetAllActorList(roleType, group_id);
        if (list == null)
        {
            Debug.LogError("");
            return null;
        }
        GameActor actor = null;
        for (int i = 0; i < list.Count; ++i)
        {
            actor = list[i];
            if (actor == null)
            {
                continue;
            }
            if (actor.GuildID == guildID && actor.RoleID == roleId)
            {
                return actor;
            }
        }
        Debug.LogError("roleType=" + roleType + " roleId=" + roleId + " guildID=" + guildID + " group_id=" + group_id);
        return null;
    }

    /// <summary>
    /// Unpacks a network Target into the lookup keys. A null target returns null without logging.
    /// </summary>
    public GameActor GetGameActorByTarget(Proto_JavaNet.Target data)
    {
        if (data == null)
        {
            return null;
        }
        ACTOR_TYPE type = data.type;
        int roleId = data.id;
        long guildId = data.guildId;
        int group_id = data.groupId;
        return GetGameActorByType(type, roleId, guildId, group_id);
    }

    /// <summary>
    /// Players are split by comparing group_id with my_battle_group_id. With the default of -1, a
    /// player lands in the enemy list unless my id is also -1. NPC and destruction types ignore the
    /// group id, and any other type gives null.
    /// </summary>
    private List<GameActor> GetAllActorList(ACTOR_TYPE roleType, int group_id = -1)
    {
        switch (roleType)
        {
            case ACTOR_TYPE.TYPE_PLAYER:
                return group_id == my_battle_group_id ? allMyPlayers : allEnemyPlayers;
            case ACTOR_TYPE.TYPE_NPC:
                return allNPCs;
            case ACTOR_TYPE.TYPE_DESTRUCTION:
                return allBrokens;
            default:
                break;
        }
        return null;
    }

    #endregion

    private void ResetLastUpdateTime()
    {
        last_update_time = Utility.CurrentTimeMillis;
    }

    /// <summary>
    /// Meant to be called after all actors are added. It logs when no leader was chosen.
    /// </summary>
    public void AfterLoadData()
    {
        if (hero_leader == null)
        {
            Debug.LogError("主战英雄为空？");
        }
    }

    #region # ==================== tool ====================

    /// <summary>
    /// 是否自己(己方阵营，由后台传过来的，可能有别人，但可以取自己的GUID对比)
    /// </summary>
    /// <param name="actor"></param>
    /// <returns></returns>
    public bool IsAIPlayer(GameActor actor)
    {
        if(actor == null)
        {
            Debug.LogError("");
            return false;
        }
        // Compares the actor's GuildID with the local guild rather than its battle group, so
        // allies from other guilds return false.
        return actor.GuildID == GameWorld.MyGuild.GlobalID;
    }

    /// <summary>
    /// 是否自己阵营
    /// </summary>
    /// <param name="actor"></param>
    /// <returns></returns>
    public bool IsMyTeam(GameActor actor)
    {
        if (actor == null)
        {
            Debug.LogError("");
            return false;
        }
        // Same-group test that target selection uses to decide which player list is hostile.
        return actor.FightGameObj.group_id == my_battle_group_id;
    }

    /// <summary>
    /// Takes the group ID from the first entry whose target belongs to the local guild. If none
    /// matches, it logs, returns false and keeps the previous id.
    /// </summary>
    public bool SetMyBattleGroupID(List<FightObj> data)
    {
        for (int i = 0; i < data.Count; i++)
        {
            Target target = data[i].target;
            if (target.guildId == GameWorld.MyGuild.GlobalID)
            {
                my_battle_group_id = target.groupId;
                Debug.LogWarning("====== 我的战斗组ID是：" + my_battle_group_id);
                return true;
            }
        }
        Debug.LogError("找不到自己阵营的组ID，无论任何战斗都要下行的!");
        return false;
    }
    public void SetMyBattleGroupID(int _id)
    {
        my_battle_group_id = _id;
        Debug.LogWarning("====== 我的战斗组ID是：" + my_battle_group_id);
    }

    #endregion

    #region # ==================== 目标查找、过滤 ====================

    /// <summary>
    /// Null or empty input is returned as the same instance. Otherwise a new list is built without
    /// nulls and dead actors, so the caller's list is left unchanged.
    /// </summary>
    public List<GameActor> FilterTargetList(List<GameActor> old_list)
    {
        if (old_list == null || old_list.Count <= 0)
        {
            return old_list;
        }
        List<GameActor> new_list = new List<GameActor>();
        for (int i = 0; i < old_list.Count; i++)
        {
            GameActor old_actor = old_list[i];
            if (old_actor == null)
            {
                continue;
            }
            if (old_actor.IsDie)
            {
                continue;
            }
            new_list.Add(old_actor);
        }
        return new_list;
    }

    /// <summary>
    /// 获取我方和场景可选目标目标列表
    /// </summary>
    private List<GameActor> GetAllTargetList(GameActor self)
    {
        // Players get the NPCs plus the opposite player list, chosen by their own group. NPCs get
        // both player lists, and other types get an empty list. Broken objects never appear, and
        // dead actors are not removed here.
        List<GameActor> list = new List<GameActor>();
        if (self.RoleType == ACTOR_TYPE.TYPE_PLAYER)
        {
            Utility.LinkTwoList(list, allNPCs);
            if (IsMyTeam(self))
            {
                Utility.LinkTwoList(list, allEnemyPlayers);
            }
            else
            {
                Utility.LinkTwoList(list, allMyPlayers);
            }
        }
        else if (self.RoleType == ACTOR_TYPE.TYPE_NPC)
        {
            Utility.LinkTwoList(list, allMyPlayers);
            Utility.LinkTwoList(list, allEnemyPlayers);
        }

        return list;
    }
    /// <summary>
    /// 获取发射器的跟踪的目标
    /// </summary>
    public RoleController GetEmitterFollowTarget(GameActor attacker, e_type_emitter_target target_type)
    {
        // Candidates are filtered before the mode switch. An empty result is logged and returns
        // null.
        List<GameActor> list = GetAllTargetList(attacker);
        list = FilterTargetList(list);
        if (list == null || list.Count <= 0)
        {
            Debug.LogError("");
            return null;
        }
        switch (target_type)
        {
            case e_type_emitter_target.Min_Distance:
                return GetTargetByDistance(attacker, list, true);
            case e_type_emitter_target.Max_Distance:
                return GetTargetByDistance(attacker, list, false);
            case e_type_emitter_target.Min_HP:
                return GetTargetByHP(list, true);
            case e_type_emitter_target.Max_HP:
                return GetTargetByHP(list, false);
            case e_type_emitter_target.Random:
                return GetTargetByRandom(list);
            default:
                Debug.LogError("find not e_type_emitter_target = " + target_type);
                return null;
        }
    }

    /// <summary>
    /// 获取AI_cell的目标
    /// </summary> 
    /// <param name="list">指定选择范围</param>
    public RoleController GetAITarget(GameActor self, AITargetType target_type, List<GameActor> list = null)
    {
        List<GameActor> target_list = null;
        ACTOR_TYPE type = self.RoleType;
        // A caller list is used only when it is non-empty. An empty one falls back to every target
        // of self.
        if (list == null || list.Count <= 0)
        {
            target_list = GetAllTargetList(self);
        }
        else
        {
            target_list = list;
        }
        target_list = FilterTargetList(target_list);
        if (target_list == null || target_list.Count <= 0)
        {
            return null;
        }
        switch (target_type)
        {
            // Attacker, None and Enemy_Random all pick at random from the filtered list.
            case AITargetType.Attacker:
                return GetTargetByRandom(target_list);
            case AITargetType.Self_Leader:
                return GetTargetByLeader(type, target_list, true);
            case AITargetType.None:
            case AITargetType.Enemy_Random:
                return GetTargetByRandom(target_list);
            case AITargetType.Enemy_Leader:
                return GetTargetByLeader(type, target_list, false);
            case AITargetType.Enemy_MinHP:
                return GetTargetByHP(target_list, true);
            case AITargetType.Enemy_MaxHP:
                return GetTargetByHP(target_list, false);
            default:
                Debug.LogError("find not ai_target = " + target_type);
                return null;
        }
    }
    /// <summary>
    /// For a player asker, Self_Leader returns the leader's controller and Enemy_Leader a random
    /// target. For an NPC the two are swapped, so Enemy_Leader aims at the player leader. The
    /// leader is returned even if it is not in target_list. Any other asker type logs and returns
    /// null.
    /// </summary>
    private RoleController GetTargetByLeader(ACTOR_TYPE actor_type, List<GameActor> target_list, bool isSelf)
    {
        if (actor_type == ACTOR_TYPE.TYPE_PLAYER)
        {
            if (isSelf)
            {
                return GameWorld.GlobalBattleManager.GetAcotrGameObject(HeroLeader);
            }
            else
            {
                return GetTargetByRandom(target_list);
            }
        }
        else if (actor_type == ACTOR_TYPE.TYPE_NPC)
        {
            if (isSelf)
            {
                return GetTargetByRandom(target_list);
            }
            else
            {
                return GameWorld.GlobalBattleManager.GetAcotrGameObject(HeroLeader);
            }
        }

        Debug.LogError("");
        return null;
    }
    private RoleController GetTargetByRandom(List<GameActor> target_list)
    {
        // Unity's int Range excludes its maximum, so the index is 0 to Count-1. Callers make sure
        // the list is non-empty.
        int rand_cnt = UnityEngine.Random.Range(0, target_list.Count);
        GameActor actor = target_list[rand_cnt];
        return GameWorld.GlobalBattleManager.GetAcotrGameObject(actor);
    }
    /// <summary>
    /// A linear scan from the attacker's position that skips targets without a controller. The
    /// strict comparison keeps the first of equal distances, so two targets at 3.0 yield the
    /// earlier one. Returns null if no target has a controller.
    /// </summary>
    private RoleController GetTargetByDistance(GameActor attacker, List<GameActor> target_list, bool isMin)
    {
        RoleController self = GameWorld.GlobalBattleManager.GetAcotrGameObject(attacker);
        if (self == null)
        {
            Debug.LogError("");
            return null;
        }
        Vector3 pos = self.Position;
        float min_distance = float.MaxValue;
        float max_distance = float.MinValue;
        RoleController res = null;
        for (int i = 0; i < target_list.Count; ++i)
        {
            GameActor actor = target_list[i];
            RoleController role = GameWorld.GlobalBattleManager.GetAcotrGameObject(actor);
            if (role == null)
            {
                Debug.LogError("");
                continue;
            }
            Vector3 role_pos = role.Position;
            float role_distance = Vector3.Distance(pos, role_pos);
            if (isMin)
            {
                if (role_distance < min_distance)
                {
                    min_distance = role_distance;
                    res = role;
                }
            }
            else
            {
                if (role_distance > max_distance)
                {
                    max_distance = role_distance;
                    res = role;
                }
            }
        }
        return res;
    }
    /// <summary>
    /// The same kind of scan over CurHP. Nulls are skipped, and ties keep the earliest actor.
    /// </summary>
    private RoleController GetTargetByHP(List<GameActor> target_list, bool isMin)
    {
        int min_hp = int.MaxValue;
        int max_hp = int.MinValue;
        GameActor res_actor = null;
        for (int i = 0; i < target_list.Count; ++i)
        {
            GameActor actor = target_list[i];
            if (actor == null)
            {
                Debug.LogError("");
                continue;
            }
            int hp = actor.CurHP;
            if (isMin)
            {
                if (hp < min_hp)
                {
                    min_hp = hp;
                    res_actor = actor;
                }
            }
            else
            {
                if (hp > max_hp)
                {
                    max_hp = hp;
                    res_actor = actor;
                }
            }
        }
        return GameWorld.GlobalBattleManager.GetAcotrGameObject(res_actor);
    }

    /// <summary>
    /// Unlike the other queries, no candidates gives null rather than an empty list. A negative
    /// distance from the manager is skipped. Only targets strictly closer than the range count, so
    /// a range of 5 keeps 4.9 but not 5.0.
    /// </summary>
    public List<GameActor> GetTargetListByRange(GameActor actor, float distance)
    {
        List<GameActor> all_list = GetAllTargetList(actor);
        if (all_list == null || all_list.Count <= 0)
        {
            return null;
        }
        List<GameActor> list = new List<GameActor>();
        for (int i = 0; i < all_list.Count; ++i)
        {
            GameActor target = all_list[i];
            if (target.IsDie)
            {
                continue;
            }
            float target_distance = GameWorld.GlobalBattleManager.GetDistanceByTwoActor(actor, target);
            if (target_distance < 0)
            {
                continue;
            }
            if (distance > target_distance)
            {
                list.Add(target);
            }
        }
        return list;
    }

    #endregion
}
