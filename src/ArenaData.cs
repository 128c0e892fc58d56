/*
 * Holds the client's arena state in one shared ArenaData instance, created on the first
 * UpdateArenaData and updated in place by later server messages. UpdateArenaData copies the
 * enter/refresh message into scores, ranks, open flag, reset time and PK count, and resolves the
 * arena hero. UpdateRankData fills the top-20 and near-me rank lists and needs the instance to
 * exist already. The reward list is built once from the arena rank reward table. Each row becomes
 * a RankRewardData that derives its rank range from the previous row and makes three reward
 * ActorItems.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArenaData
{
    /// <summary>
    /// The single shared instance; both static update methods write into it and return it.
    /// </summary>
    private static ArenaData curArenaData;

    /// <summary>
    /// Runs once, so the reward list reflects the table at first use and keeps the dictionary's
    /// enumeration order. Null rows are skipped.
    /// </summary>
    private ArenaData()
    {
        List<RankRewardData> arenaRankRewardList = new List<RankRewardData>();
        foreach (var table in CSVArena_reward_rank.CSVDataBase_Arena_reward_ranks.Values)
        {
            if (table == null)
            {
                continue;
            }
            RankRewardData data = new RankRewardData(table);
            if (data == null)
            {
                continue;
            }
            arenaRankRewardList.Add(data);
        }
        RankRewardList = arenaRankRewardList;
    }

    /// <summary>
    /// bool是否开启, long下次挑战时间, int挑战场次, int 挑战bossvip等级, int 金额钻石
    /// </summary>
    public bool IsOpen { get; private set; }
    public long NextResetTime { get; private set; }
    public int ArenaScores { get; private set; }
    public int Rank { get; private set; }
    public int RankMax { get; private set; }
    public int PKCount { get; private set; }
    /// <summary>
    /// These read SettingManager values on every access rather than storing them.
    /// </summary>
    public int VipLevelFreeForPKBoss { get { return SettingManager.COLISEUM_VIP_LEVEL; } }
    public int CostForPKBoss { get { return SettingManager.COLISEUN_BOSS_MONEY; } }
    public int PKFindTime { get { return SettingManager.COLISEUM_PK_FIND_TIME; } }

    public List<RankInfoData> RankListTop20 { get; set; }
    public List<RankInfoData> RankListNearMe { get; set; }
    public List<RankRewardData> RankRewardList { get; private set; }

    /// <summary>
    /// Static, and set again on each UpdateData to the guild hero whose role id the server sent.
    /// </summary>
    public static GameHero ArenaHero { get; set; }
    private void UpdateData(Proto_JavaNet.S2CEnterColiseum data)
    {
        RankMax = data.highRank;
        ArenaScores = data.coliseumScores;
        Rank = data.rank;
        IsOpen = data.isOpen;
        NextResetTime = data.time;
        PKCount = data.pkCount;
        int arenaHeroId = data.heroId;
        ArenaHero = GameWorld.MyGuild.GetHeroByRoleId(arenaHeroId);
        Debug.Log("###收到消息 -  进入/更新竞技场信息: " + "ArenaScores=" + ArenaScores
               + ", Rank=" + Rank
               + ", RankMax=" + RankMax
               + ", IsOpen=" + IsOpen
               + ", NextResetTime=" + NextResetTime
               + ", PKCount=" + PKCount
               + ", arenaHeroId=" + arenaHeroId);


    }

    public static ArenaData UpdateArenaData(Proto_JavaNet.S2CEnterColiseum data)
    {
        // Only this method creates the instance; later calls reuse it.
        if (curArenaData == null)
        {
            curArenaData = new ArenaData();            
        }
        curArenaData.UpdateData(data);
        return curArenaData;
    }

    public static ArenaData UpdateRankData(Proto_JavaNet.S2CEnterColiseumRank data)
    {
        // Rank data received before any UpdateArenaData is dropped with an error, and null is
        // returned.
        if (curArenaData == null)
        {
            Debug.LogError("UpdateRankData() curArenaData is null!!!");
            return null;
        }
        // Each list is replaced only when the message carries it. A missing list keeps the
        // previous one, while an empty list clears it.
        if (data.top20 != null)
        {
            List<RankInfoData> top = new List<RankInfoData>();
            for (int i = 0; i < data.top20.Count; i++)
            {
                top.Add(new RankInfoData(data.top20[i]));               
            }
            curArenaData.RankListTop20 = top;
        }
        if (data.nearRank != null)
        {
            List<RankInfoData> near = new List<RankInfoData>();
            for (int i = 0; i < data.nearRank.Count; i++)
            {
                near.Add(new RankInfoData(data.nearRank[i]));
            }
            curArenaData.RankListNearMe = near;
        }
        return curArenaData;
    }
}

public class RankRewardData
{
    private CSVArena_reward_rank table;
    private CSVArena_reward_rank preTable;

    public RankRewardData(CSVArena_reward_rank table)
    {
        if (table == null)
        {
            Debug.LogError("CSVArena_reward_rank table is null!!!!!!!!");
            table = new CSVArena_reward_rank();
        }
        this.table = table;
        // Relies on reward rows having consecutive ids. The first row has no row at id-1, so
        // StartRangeID falls back to 1.
        int preId = table.id - 1;
         preTable = CSVArena_reward_rank.GetArena_reward_rank(preId);
        List<ActorItem> rankItemList = new List<ActorItem>();
        // Always three entries, one per item/amount column, whatever those columns hold.
        rankItemList.Add(ActorItem.CreateRewardItem(table.item1, table.amount1));
        rankItemList.Add(ActorItem.CreateRewardItem(table.item2, table.amount2));
        rankItemList.Add(ActorItem.CreateRewardItem(table.item3, table.amount3));
        RewardItemList = rankItemList;
    }

    public int RankID { get { return table.id; } }
    /// <summary>
    /// Example: if row 2 has ranking 20 and row 3 has ranking 50, row 3 covers ranks 21 to 50.
    /// </summary>
    public int StartRangeID
    { 
        get 
        {
            if (preTable == null)
            {
                return 1;
            }
            return preTable.ranking + 1; 
        } 
    }
    public int EndRangeID { get { return table.ranking; } }
    public int RewardMoney2 { get { return table.money2; } }
    public int RewardMoney3 { get { return table.money3; } }
    public int RewardElite { get { return table.money4; } }
    public int RewardHonorScores { get { return table.money5; } }

    public List<ActorItem> RewardItemList { get; private set; }
}

public struct RankInfoData
{
    /// <summary>
    /// Copies one server rank entry field by field and logs it.
    /// </summary>
    public RankInfoData(Proto_JavaNet.RankInfo data)
    {
        RankId = data.rankId;
        Scores = data.scores;
        Name = data.name;
        Level = data.level;
        PlayerId = data.playerId;
        Debug.Log("Rank: id = " + RankId + ",score = " + Scores + ",Name=" + Name + ",Level=" + Level + ", playerId=" + PlayerId);
    }
    public int RankId;
    public int Scores;
    public string Name;
    public int Level;
    public long PlayerId;
};
