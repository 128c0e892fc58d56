/*
 * Wraps one row of the CSVAchievement table together with the player's status and progress for it.
 * CreateAchievement looks up the row and updateData overwrites status and progress from an
 * AchievementObj network message. The properties read either table values or that live state. A
 * static list, set through SetAchiShowList, is the only thing GetAchiByID searches. isSameGroup
 * and StarNum let callers treat the tiered achievements of one group as a series.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto_JavaNet;

/// <summary>
/// 成就玩家身上的属性
/// </summary>
public class Achievement
{
    //成就状态
    private enum achievement_status {
        not_complete    = 0 , // 未完成
        complete        = 1 , // 完成未领取奖励
        reciveReward    = 2 , // 完成并领取
    };

    /// <summary>
    /// Not null after CreateAchievement, because a missing row is replaced by a default instance;
    /// every table-backed property reads through it.
    /// </summary>
    private  CSVAchievement tableAchie; //对应的表格信息

    private achievement_status _status;        //成就完成状态
    private int _completeValue;         //当前完成值

    /// <summary>
    /// Private, so new instances come only from CreateAchievement, which always sets tableAchie.
    /// </summary>
    private Achievement()
    {
    }

    /// <summary>
    /// Shared by all instances; SetAchiShowList stores the caller's own list, so later changes to
    /// that list are seen by GetAchiByID.
    /// </summary>
    private static List<Achievement> curShowAchiList = new List<Achievement>();
    public static Achievement CreateAchievement(int achiID)
    {
        Achievement achi = new Achievement();
        achi.tableAchie = CSVAchievement.GetAchievement(achiID);
        // An unknown ID still yields an object: a warning is logged and an empty table row is
        // used, so the properties return that row's default values instead of throwing.
        if(achi.tableAchie == null)
        {
            Debug.LogWarning("Achievement.CreateAchievement() achi.tableAchie is null!!!!!!!!");
            achi.tableAchie = new CSVAchievement();
        }

        return achi;
    }

    /// <summary>
    /// 更新属性
    /// 接受网络数据
    /// </summary>
    /// <param name="achiProto">网络获得的数据</param>
    public void updateData(AchievementObj achiProto)
    {
        // The raw status is cast without a range check, so a value other than 0, 1 or 2 makes
        // isComplete, isReceiveReward and isShowJump all false.
        _status = (achievement_status)achiProto.status;
        _completeValue = achiProto.amount;

        Debug.Log(
            " ----- > [成就属性更新] id = "+ AchiID+
            ": _status = "           + _status  + 
            ", _completeValue = "    + _completeValue );
    }

    /// <summary>
    /// 设置当前属性数据为指定成就数据的拷贝
    /// 成就属性的克隆，只关心属性中的状态和完成度，
    /// </summary>
    public void setCloneData(Achievement achi)
    {
        if (achi == null)
        {
            return;
        }

        // The table row is shared by reference, not duplicated; a null source leaves this object
        // unchanged.
        tableAchie = achi.tableAchie;
        _completeValue = achi._completeValue;
        _status = achi._status;
    }

    public static void SetAchiShowList(List<Achievement> achiList)
    {
        curShowAchiList = achiList;
    }

    public static Achievement GetAchiByID(int id)
    {
        if (curShowAchiList == null)
        {
            return null;
        }

        // Linear scan that skips null entries and returns the first match, or null when the list
        // is null or holds no such ID.
        for (int i = 0; i < curShowAchiList.Count; ++i)
        {
            var achiItem = curShowAchiList[i];
            if (achiItem == null)
            {
                continue;
            }

            if (achiItem.AchiID == id)
            {
                return achiItem;
            }
        }

        return null;
    }


    /// <summary>
    /// =======================================================
    ///  属    性
    /// =======================================================
    /// </summary>
    public int            AchiID           { get { return tableAchie.id; } }
    public int            GroupID          { get { return tableAchie.setid; } }
    /// <summary>
    /// Stars are the table order, raised to at least 1, minus one until the reward is claimed:
    /// order 3 gives 2 stars before claiming and 3 after; order 0 gives 0, then 1.
    /// </summary>
    public int            StarNum          { get { int starNum = tableAchie.order; if (starNum <= 0) starNum = 1; if (!isReceiveReward) starNum--; return starNum;  } }
    public string         AchiName         { get { return tableAchie.strname; } }
    public string         AchiDesc         { get { return tableAchie.strdes; } }
    public int            CompleteValue    { get { return _completeValue; } }
    public int            ReqCompleteCount { get { return tableAchie.amount; } }
    //状态

    public bool           isComplete       { get { return _status == achievement_status.complete; } }
    public bool           isReceiveReward  { get { return _status == achievement_status.reciveReward; } }
    /// <summary>
    /// Only unfinished achievements whose row has a positive jump type offer a jump.
    /// </summary>
    public bool           isShowJump    
    {
        get
        {
            if (_status != achievement_status.not_complete)
            {
                return false;
            }
          return tableAchie.jumptype > 0; 
        }
    }

    //获取属性
    public int          RewardExp   { get { return tableAchie.rewardexp; } }
    public int          RewardManual { get { return tableAchie.manual; } }
    public int          RewardMoney1{ get { return tableAchie.money1; } }
    public int          RewardMoney2{ get { return tableAchie.money2; } }
    public int          RewardMoney3{ get { return tableAchie.money3; } }
    public List<ActorItem> RewardItemList
    {
        get
        {
            // Built anew on every read; it holds one item when rewarditem is positive and is empty
            // otherwise.
            List<ActorItem> itemList = new List<ActorItem>();
            if (tableAchie.rewarditem > 0)
            {
                itemList.Add(ActorItem.CreateRewardItem(tableAchie.rewarditem, tableAchie.itemcount));
            }
            return itemList;
        }
    }

    

    /// <summary>
    /// 同一类型的成就之间（随着等级增加的成就）
    /// 对应的成就的 groupID 是相同的
    /// groupID &lt;= 0 的不属于任何类型
    /// </summary>
    public static bool isSameGroup(Achievement achi1 , Achievement achi2)
    {
        if (achi1 == null || achi2 == null)
        {
            return false;
        }

        int group1 = achi1.GroupID;
        int group2 = achi2.GroupID;

        // Groups of zero or below never match, even each other: groups 5 and 5 match, 0 and 0 do
        // not.
        return group1 > 0 && group1 == group2;
    }

    /// <summary>
    /// 执行跳转
    /// </summary>
    public bool doJump()
    {
        new MessageBox().Show( "成就跳转功能未实现 , name = " + this.AchiName );
        return false;
    }

    /// <summary>
    /// 获取当前奖励信息
    /// </summary>
    public string GetRewardInfo()
    {
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        builder.AppendFormat("经验：{0}", tableAchie.rewardexp);
        builder.Append("\n");
        builder.AppendFormat("体力: {0}", tableAchie.manual);
        builder.Append("\n");
        builder.AppendFormat("金钱：{0},{1},{2}", tableAchie.money1, tableAchie.money2, tableAchie.money3);
        builder.Append("\n");
        string rewardName;
        // When the item lookup returns null the name falls back to the literal NULL, and the count
        // is still printed.
        var rewardItem = CSVItem.GetItem(tableAchie.rewarditem);
        if (rewardItem != null)
        {
            rewardName = rewardItem.strname;
        }
        else
        {
            rewardName = "NULL";
        }
        builder.AppendFormat("物品：{0}x{1}",rewardName, tableAchie.itemcount);
        builder.Append("\n");

        // Complete is tested first; a not-complete achievement gets no status suffix.
        if(isComplete)
        {
            builder.Append(Utility.makeColorString("(已完成)", 0x11ff00));
        }
        else if(isReceiveReward)
        {
            builder.Append(Utility.makeColorString("(已领取)", 0xffff00));
        }

        return builder.ToString();
    }

}
