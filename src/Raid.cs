using System.Collections.Generic;
using System.Text;

/// <summary>
/// One mission (raid) of the mission table with the player's progress on it: completions, best
/// score and rating, and whether it can be taken now.
/// </summary>
public class Raid
{
    private static Dictionary<int, Raid> sRaidList = new Dictionary<int, Raid>();

    /// <summary>
    /// Set when the rating prompt should be shown on the mission board.
    /// </summary>
    public static bool IsOpenJumpScoreUI { get; set; }

    /// <summary>
    /// Set when a mission has just given the player a new AI teammate.
    /// </summary>
    public static bool IsNewAIGain { get; set; }

    public int RaidID { get; private set; }
    public CSVMission RaidTable { get; private set; }

    #region 进度
    /// <summary>
    /// Completions counted against MaxCount.
    /// </summary>
    public int CompleteCount { get; private set; }

    /// <summary>
    /// Completions ever.
    /// </summary>
    public int AllFinishCount { get; private set; }

    /// <summary>
    /// Best score and best rating.
    /// </summary>
    public int Score { get; private set; }
    public e_type_RaidRating Rating { get; private set; }
    public bool isCanAccepted { get; private set; }

    /// <summary>
    /// Whether the mission has been completed at least once.
    /// </summary>
    public bool isComplete
    {
        get { return AllFinishCount > 0; }
    }

    /// <summary>
    /// Takes the progress sent by the server.
    /// </summary>
    public void update(Proto_JavaNet.TaskObj taskObj)
    {
        CompleteCount = taskObj.finishedTimes;
        AllFinishCount = taskObj.allFinishedTimes;
        isCanAccepted = taskObj.isCanAccepted;
        Score = taskObj.maxPoint;
        Rating = (e_type_RaidRating)taskObj.maxRating;
    }
    #endregion

    #region 表数据
    public string RaidName
    {
        get { return RaidTable.strname; }
    }

    public string RaidDesc
    {
        get { return RaidTable.strdesc; }
    }

    public string RaidTips
    {
        get { return RaidTable.strtips; }
    }

    public string RaidTargetDesc
    {
        get { return RaidTable.strtaget; }
    }

    public e_type_RaidDifficulty RaidDifficulty
    {
        get { return (e_type_RaidDifficulty)RaidTable.difficulty; }
    }

    public int SortID
    {
        get { return RaidTable.orderid; }
    }

    /// <summary>
    /// Asset id of the boss picture.
    /// </summary>
    public int Icon
    {
        get { return RaidTable.icon; }
    }

    public int MapID
    {
        get { return RaidTable.map; }
    }

    /// <summary>
    /// Time limit in seconds.
    /// </summary>
    public int LimitTime
    {
        get { return RaidTable.limit; }
    }

    /// <summary>
    /// Manual (strength) one attempt costs.
    /// </summary>
    public int ReqManual
    {
        get { return RaidTable.req_manual; }
    }

    /// <summary>
    /// How many times the mission can be completed.
    /// </summary>
    public int MaxCount
    {
        get { return RaidTable.total_times; }
    }

    /// <summary>
    /// The rewards shown on the board, one of each showitem of the table.
    /// </summary>
    public List<ActorItem> RewardItemList_Show
    {
        get
        {
            List<ActorItem> list = new List<ActorItem>();
            int[] showItems = { RaidTable.showitem1, RaidTable.showitem2, RaidTable.showitem3 };
            for (int i = 0; i < showItems.Length; i++)
            {
                if (showItems[i] > 0)
                {
                    list.Add(ActorItem.CreateRewardItem(showItems[i], 1));
                }
            }
            return list;
        }
    }
    #endregion

    #region 条件
    /// <summary>
    /// Whether the player meets one condition of the table (e_type_Condition_Raid type, data,
    /// count): data names what is counted (a mission, achievement, hero grade or item), count is
    /// the amount needed. VIP and country levels do not exist in the stand-alone game, where they
    /// count as 0.
    /// </summary>
    public bool CheckCondition(int type, int data, int count)
    {
        GameGuild guild = GameWorld.MyGuild;
        switch ((e_type_Condition_Raid)type)
        {
            case e_type_Condition_Raid.None:
                return true;
            case e_type_Condition_Raid.Raid_Complete:
                {
                    Raid raid = GetRaidByID(data);
                    return raid != null && raid.AllFinishCount >= System.Math.Max(count, 1);
                }
            case e_type_Condition_Raid.Achie_Complete:
                {
                    Achievement achi = Achievement.GetAchiByID(data);
                    return achi != null && (achi.isComplete || achi.isReceiveReward);
                }
            case e_type_Condition_Raid.Guild_Level:
                return guild != null && guild.Level >= count;
            case e_type_Condition_Raid.Hero_Count:
                return guild != null && guild.GetAllHeroList().Count >= count;
            case e_type_Condition_Raid.Quality_Hero_Count:
                {
                    if (guild == null)
                    {
                        return false;
                    }
                    int num = 0;
                    foreach (GameHero hero in guild.GetAllHeroList())
                    {
                        if ((int)hero.Grade >= data)
                        {
                            num++;
                        }
                    }
                    return num >= count;
                }
            case e_type_Condition_Raid.Hero_FightValue:
                {
                    if (guild == null)
                    {
                        return false;
                    }
                    foreach (GameHero hero in guild.GetAllHeroList())
                    {
                        if (hero.GetCombatAmount() >= count)
                        {
                            return true;
                        }
                    }
                    return false;
                }
            case e_type_Condition_Raid.VIP_Level:
            case e_type_Condition_Raid.Country_Level:
            case e_type_Condition_Raid.CountryRank_Level:
                return count <= 0;
            case e_type_Condition_Raid.Point_Rating:
                {
                    Raid raid = GetRaidByID(data);
                    return raid != null && raid.isComplete && (int)raid.Rating >= count;
                }
            case e_type_Condition_Raid.Reqitem_Amount:
                return guild != null && guild.GetItemCount(data) >= count;
            default:
                UnityEngine.Debug.LogWarning("Raid.CheckCondition() unknown type = " + type + ", raidId = " + RaidID);
                return false;
        }
    }

    /// <summary>
    /// The text of the acceptance conditions (the table's second and third) not met yet, one a
    /// line; empty when all are met.
    /// </summary>
    public string GetConditionInfo()
    {
        StringBuilder sb = new StringBuilder();
        AppendCondition(sb, RaidTable.req_type2, RaidTable.req_data2, RaidTable.req_count2);
        AppendCondition(sb, RaidTable.req_type3, RaidTable.req_data3, RaidTable.req_count3);
        return sb.ToString();
    }

    /// <summary>
    /// Name, description, target and unmet conditions, one a line.
    /// </summary>
    public string GetInfo()
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendLine(RaidName);
        sb.AppendLine(RaidDesc);
        sb.AppendLine(Singleton<GameText>.Instance.GetText(eGameText.Title_Colon, Singleton<GameText>.Instance.GetText(eGameText.TaskTarget), RaidTargetDesc));
        string condition = GetConditionInfo();
        if (condition.Length > 0)
        {
            sb.AppendLine(Singleton<GameText>.Instance.GetText(eGameText.Title_Colon, Singleton<GameText>.Instance.GetText(eGameText.MissionCondition), condition));
        }
        return sb.ToString();
    }

    // 条件文字: eGameText的条件键紧跟条件类型 (Condition_Raid_Raid_Complete = 430 对应 1), 参数为条件对象的名字和数量
    private void AppendCondition(StringBuilder sb, int type, int data, int count)
    {
        if (type <= (int)e_type_Condition_Raid.None || CheckCondition(type, data, count))
        {
            return;
        }
        eGameText key = (eGameText)((int)eGameText.Condition_Raid_Raid_Complete - 1 + type);
        if (sb.Length > 0)
        {
            sb.Append("\n");
        }
        sb.Append(Singleton<GameText>.Instance.GetText(key, GetConditionTarget(type, data), count));
    }

    private string GetConditionTarget(int type, int data)
    {
        switch ((e_type_Condition_Raid)type)
        {
            case e_type_Condition_Raid.Raid_Complete:
            case e_type_Condition_Raid.Point_Rating:
                Raid raid = GetRaidByID(data);
                return raid == null ? data.ToString() : raid.RaidName;
            case e_type_Condition_Raid.Reqitem_Amount:
                CSVItem item = CSVItem.GetItem(data);
                return item == null ? data.ToString() : item.strname;
            default:
                return data.ToString();
        }
    }
    #endregion

    #region 列表
    /// <summary>
    /// Builds the raids from the mission table, with no progress.
    /// </summary>
    public static void InitRaidList()
    {
        sRaidList = new Dictionary<int, Raid>();
        foreach (CSVMission row in CSVMission.CSVDataBase_Missions.Values)
        {
            Raid raid = new Raid();
            raid.RaidID = row.pointsid;
            raid.RaidTable = row;
            sRaidList.Add(raid.RaidID, raid);
        }
    }

    public static Raid GetRaidByID(int raidID)
    {
        Raid raid;
        sRaidList.TryGetValue(raidID, out raid);
        return raid;
    }

    /// <summary>
    /// Every raid in mission table order.
    /// </summary>
    public static List<Raid> GetAllRaidList()
    {
        return new List<Raid>(sRaidList.Values);
    }
    #endregion
}
