using System;
using System.Collections.Generic;

/// <summary>
/// One mission (raid) of the mission table with the player's progress on it: completions, best
/// score and rating, and whether it can be taken now.
/// </summary>
public class Raid
{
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
    public int CompleteCount { get; private set; }
    public int AllFinishCount { get; private set; }
    public int Score { get; private set; }
    public e_type_RaidRating Rating { get; private set; }
    public bool isCanAccepted { get; private set; }

    public bool isComplete
    {
        get { throw new NotImplementedException("[model]"); }
    }

    /// <summary>
    /// Takes the progress sent by the server.
    /// </summary>
    public void update(Proto_JavaNet.TaskObj taskObj)
    {
        throw new NotImplementedException("[model]");
    }
    #endregion

    #region 表数据
    public string RaidName
    {
        get { throw new NotImplementedException("[model]"); }
    }

    public string RaidDesc
    {
        get { throw new NotImplementedException("[model]"); }
    }

    public string RaidTips
    {
        get { throw new NotImplementedException("[model]"); }
    }

    public string RaidTargetDesc
    {
        get { throw new NotImplementedException("[model]"); }
    }

    public e_type_RaidDifficulty RaidDifficulty
    {
        get { throw new NotImplementedException("[model]"); }
    }

    public int SortID
    {
        get { throw new NotImplementedException("[model]"); }
    }

    /// <summary>
    /// Asset id of the boss picture.
    /// </summary>
    public int Icon
    {
        get { throw new NotImplementedException("[model]"); }
    }

    public int MapID
    {
        get { throw new NotImplementedException("[model]"); }
    }

    /// <summary>
    /// Time limit in seconds.
    /// </summary>
    public int LimitTime
    {
        get { throw new NotImplementedException("[model]"); }
    }

    public int ReqManual
    {
        get { throw new NotImplementedException("[model]"); }
    }

    public int MaxCount
    {
        get { throw new NotImplementedException("[model]"); }
    }

    public List<ActorItem> RewardItemList_Show
    {
        get { throw new NotImplementedException("[model]"); }
    }
    #endregion

    #region 条件
    /// <summary>
    /// Whether the player meets one condition of the table (type, data, count).
    /// </summary>
    public bool CheckCondition(int type, int data, int count)
    {
        throw new NotImplementedException("[model]");
    }

    /// <summary>
    /// The text of the conditions not met yet.
    /// </summary>
    public string GetConditionInfo()
    {
        throw new NotImplementedException("[model]");
    }

    public string GetInfo()
    {
        throw new NotImplementedException("[model]");
    }
    #endregion

    #region 列表
    /// <summary>
    /// Builds the raids from the mission table.
    /// </summary>
    public static void InitRaidList()
    {
        throw new NotImplementedException("[model]");
    }

    public static Raid GetRaidByID(int raidID)
    {
        throw new NotImplementedException("[model]");
    }

    public static List<Raid> GetAllRaidList()
    {
        throw new NotImplementedException("[model]");
    }
    #endregion
}
