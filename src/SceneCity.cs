/*
 * Tracks the player's current city scene: the city, line and map IDs, nearby players keyed by
 * global ID, the team and its leader, and the list of lines. One instance lives in the static
 * scene_city field; CheckSceneCity recreates it and ClearSceneCity drops it. LoadData replaces the
 * nearby list and the team from a full SceneData snapshot, and the Notify methods apply
 * incremental changes afterwards. Each player is a GameGuild carrying one scene hero. Team loading
 * reuses the nearby entry when one exists, so the same object can sit in both dictionaries and an
 * update made through one is seen through the other.
 */
using System.Collections.Generic;
using UnityEngine;
using Maths;
using Common;
using Proto_JavaNet;

public class SceneCity
{
    /// <summary>
    /// Upper bound on team_member_list; AddPlayerByTeam ignores further players once 20 members are
    /// stored.
    /// </summary>
    public const int TEAM_MEMBER_COUNT = 20;
    //-------------------------------------------------------
    public static SceneCity scene_city;
    public static SceneCityManager scene_city_manager;
    //-------------------------------------------------------
    private int city_id = -1;
    private int line_id = -1;
    private int map_id = -1;
    private Dictionary<long, GameGuild> near_list = new Dictionary<long, GameGuild>();
    private long team_leader_id = -1;
    private Dictionary<long, GameGuild> team_member_list = new Dictionary<long, GameGuild>();
    private List<SceneLine> line_list = new List<SceneLine>();
    //-------------------------------------------------------
    public SceneCity()
    {
    }
    //-------------------------------------------------------
    public static void CheckSceneCity()
    {
        // An existing instance is cleared first, so its dictionaries and lines are emptied before
        // the new pair replaces it.
        if (scene_city != null || scene_city_manager != null)
        {
            ClearSceneCity();
        }
        scene_city = new SceneCity();
        scene_city_manager = new SceneCityManager();
    }
    public static void ClearSceneCity()
    {
        scene_city.Clear();
        scene_city_manager = null;
        scene_city = null;
    }
    //-------------------------------------------------------
    public Dictionary<long, GameGuild> NearList
    {
        get { return near_list; }
    }
    public long TeamLeaderID
    {
        get { return team_leader_id; }
    }
    public Dictionary<long, GameGuild> TeamMemberList
    {
        get { return team_member_list; }
    }
    public List<SceneLine> LineList
    {
        get { return line_list; }
    }
    public bool IsHasLine
    {
        get { return line_list.Count > 0; }
    }
    //-------------------------------------------------------
    public int CityID
    {
        get { return city_id; }
    }
    public int LineID
    {
        get { return line_id; }
    }
    //-------------------------------------------------------
    public void Clear()
    {
        near_list.Clear();
        ClearTeam();
        line_list.Clear();
    }
    //-------------------------------------------------------
    // 添加公会
    private bool AddPlayerByNear(GameGuild guild)
    {
        if (guild == null)
        {
            return false;
        }
        // A repeated ID keeps the entry already stored, logs an error and returns false.
        if (near_list.ContainsKey(guild.GlobalID))
        {
            Debug.LogError("警告：已经有相同的公会ID存在！" + guild.GlobalID);
            return false;
        }
        near_list[guild.GlobalID] = guild;
        return true;
    }
    private void AddPlayerByTeam(GameGuild guild)
    {
        if (guild == null)
        {
            return;
        }
        // Duplicates and additions past the cap are ignored without logging; with 20 members
        // stored, a 21st ID is dropped.
        if (team_member_list.ContainsKey(guild.GlobalID))
        {
            return;
        }
        if (team_member_list.Count >= TEAM_MEMBER_COUNT)
        {
            return;
        }
        team_member_list[guild.GlobalID] = guild;
    }
    //-------------------------------------------------------
    public bool LoadData(SceneData data)
    {
        if (data == null)
        {
            Debug.LogError("data = null???");
            return false;
        }
        // Logs the values held before this snapshot, since the fields are overwritten just below.
        Debug.LogWarning("city_id=" + city_id + " line_id=" + line_id + " map_id=" + map_id + " near_count=" + near_list.Count);
        city_id = data.sceneCityId;
        line_id = data.sceneLineId;
        map_id = data.sceneMapId;

        // The nearby list is rebuilt from scratch, while the team is replaced only when
        // data.myTeam is not null.
        near_list.Clear();
        for (int i = 0; i < data.players.Count; i++)
        {
            AddPlayerByNear(ParseScenePlayer(data.players[i]));
        }
        LoadTeam(data.myTeam);
        return true;
    }
    private GameGuild ParseScenePlayer(ScenePlayer data)
    {
        // Each scene player becomes a fresh GameGuild holding one hero, created from fightHero and
        // placed at gx, gy.
        GameGuild guild = new GameGuild();
        guild.GlobalID = data.playerId;
        guild.Name = data.name;
        guild.Level = data.level;
        guild.state = data.status;
        guild.shop_name = data.shopName;
        GameHero hero = GameHero.CreateBaseHero(data.fightHero);
        hero.SetPosition(data.gx, data.gy);
        guild.AddSceneHero(hero);
        return guild;
    }
    //-------------------------------------------------------
    public void ClearTeam()
    {
        team_leader_id = -1;
        team_member_list.Clear();
    }
    public void LoadTeam(Team data)
    {
        if (data == null)
        {
            return;
        }
        Debug.LogWarning("队伍数据 队长ID=" + data.captainPlayerId + " 人数=" + data.players.Count);
        ClearTeam();
        team_leader_id = data.captainPlayerId;
        for (int i = 0; i < data.players.Count; i++)
        {
            ScenePlayer player = data.players[i];
            Debug.LogWarning("创建队伍成员 " + player.playerId);
            // The nearby entry is used first, then the player's own guild, and only otherwise a
            // newly parsed guild.
            GameGuild guild = FindGuildByNear(player.playerId);
            if (guild == null)
            {
                if (player.playerId == GameWorld.MyGuild.GlobalID)
                {
                    guild = GameWorld.MyGuild;
                }
                else
                {
                    guild = ParseScenePlayer(player);
                }
            }
            // Members without a captain hero are skipped with an error log.
            if (guild.CaptainHero == null)
            {
                Debug.LogError("队伍数据有问题");
                continue;
            }
            AddPlayerByTeam(guild);
        }
    }
    public GameGuild NotifyTeamAddPlayer(ScenePlayer data)
    {
        // The returned guild is the nearby or parsed object, whether or not the team cap or a
        // duplicate ID kept it out of team_member_list.
        GameGuild guild = FindGuildByNear(data.playerId);
        if (guild == null)
        {
            guild = ParseScenePlayer(data);
        }
        AddPlayerByTeam(guild);
        return guild;
    }
    public void NotifyTeamDelPlayer(long guild_id)
    {
        if (!team_member_list.ContainsKey(guild_id))
        {
            Debug.LogError("guild_id=" + guild_id);
            return;
        }
        team_member_list.Remove(guild_id);
    }
    public void NotifyTeamLeaderChange(long guild_id)
    {
        if (!team_member_list.ContainsKey(guild_id))
        {
            Debug.LogError(string.Empty);
            return;
        }
        // The new leader must already be a team member; otherwise the change is refused with an
        // error log.
        team_leader_id = guild_id;
    }
    public GameGuild TeamLeader()
    {
        foreach (GameGuild guild in team_member_list.Values)
        {
            if (guild.GlobalID == team_leader_id)
            {
                return guild;
            }
        }
        return null;
    }

    public GameGuild FindGuildByTeam(long guild_id)
    {
        if (!team_member_list.ContainsKey(guild_id))
        {
            return null;
        }
        return team_member_list[guild_id];
    }
    //-------------------------------------------------------
    public void LoadLine(S2CCityLineList data)
    {
        // Lines are appended; only Clear empties line_list.
        for (int i = 0; i < data.lines.Count; i++)
        {
            line_list.Add(new SceneLine(data.lines[i]));
        }
    }
    //-------------------------------------------------------
    public GameGuild FindGuildByNear(long guild_id)
    {
        if (!near_list.ContainsKey(guild_id))
        {
            return null;
        }
        return near_list[guild_id];
    }
    public GameGuild NotifyAddGuild(ScenePlayer data)
    {
        // Always parses a new guild; if the ID is already present, the returned object is not the
        // one stored in near_list.
        GameGuild guild = ParseScenePlayer(data);
        AddPlayerByNear(guild);
        return guild;
    }
    public void NotifyDelGuild(long guild_id)
    {
        if (!near_list.ContainsKey(guild_id))
        {
            Debug.LogError(string.Empty);
            return;
        }
        near_list.Remove(guild_id);
    }
    public void NotifyPlayerChange(S2CMapNoticePlayerChange data)
    {
        for (int i = 0; i < data.players.Count; i++)
        {
            ScenePlayer player = data.players[i];
            // Team members are looked up before nearby players; a player found in neither is
            // logged and skipped.
            GameGuild guild = FindGuildByTeam(player.playerId);
            if (guild == null)
            {
                guild = FindGuildByNear(player.playerId);
            }
            if (guild == null)
            {
                Debug.LogError("player.playerId = " + player.playerId);
                continue;
            }
            // Sentinel values leave a field unchanged: status -1, an empty shop name, or both gx
            // and gy equal to -1.
            if (player.status != -1)
            {
                guild.state = player.status;
            }
            if (!Utility.isNullText(player.shopName))
            {
                guild.shop_name = player.shopName;
            }
            if (player.gx != -1 || player.gy != -1)
            {
                guild.CaptainHero.SetPosition(player.gx, player.gy);
            }
            if (player.fightHero != null)
            {
                // A changed fighting hero is created at the current captain's server position and
                // added to the guild; the message handler is then notified once per player.
                GameHero newHero = GameHero.CreateBaseHero(player.fightHero);
                newHero.SetPosition(guild.CaptainHero.ServerPosition);
                guild.AddSceneHero(newHero);
            }
            MsgHandler.NotifyMapPlayerChange(guild);
        }
    }
    //-------------------------------------------------------
    public List<SceneLine> UI_GetSceneLineByTag(LineTag tag)
    {
        List<SceneLine> list = new List<SceneLine>();
        for (int i = 0; i < line_list.Count; i++)
        {
            if (tag == line_list[i].tag)
            {
                list.Add(line_list[i]);
            }
        }
        return list;
    }
    public List<GameGuild> UI_GetMyTeamList()
    {
        List<GameGuild> list = new List<GameGuild>();
        foreach (GameGuild guild in team_member_list.Values)
        {
            if (guild.GlobalID == team_leader_id)
            {
                // The leader goes to the front; the other members follow in dictionary enumeration
                // order.
                list.Insert(0, guild);
            }
            else
            {
                list.Add(guild);
            }
        }
        // 兼容
        if (list.Count == 0)
        {
            // With no team members, the list holds only the player's own guild.
            list.Add(GameWorld.MyGuild);
        }
        return list;
    }
    public List<GameGuild> UI_GetNearListByState(int state = -1)
    {
        List<GameGuild> list = new List<GameGuild>();
        foreach (GameGuild guild in near_list.Values)
        {
            // State -1 keeps every player, 0 only idle, 1 only PK, 2 only shop and 4 only team
            // players; any other value, including 3, gives an empty list.
            switch (state)
            {
                case -1:
                    break;
                case 0:
                    if (!guild.IsIdle)
                    {
                        continue;
                    }
                    break;
                case 1:
                    if (!guild.IsPK)
                    {
                        continue;
                    }
                    break;
                case 2:
                    if (!guild.IsShop)
                    {
                        continue;
                    }
                    break;
                case 4:
                    if (!guild.IsTeam)
                    {
                        continue;
                    }
                    break;
                default:
                    continue;
            }
            list.Add(guild);
        }
        return list;
    }
    public long UI_GetTeamLeaderID()
    {
        // With no team, the player's own guild ID counts as the leader.
        if (team_member_list.Count <= 0)
        {
            return GameWorld.MyGuild.GlobalID;
        }
        else
        {
            return team_leader_id;
        }
    }
}
