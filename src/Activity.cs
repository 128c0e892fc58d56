/*
 * Pairs one CSVActivity table row with the player's status and progress for that activity, which
 * updateData reads from ActivityObj network messages. CreateActivity builds instances and
 * substitutes an empty row when the ID is unknown. The properties read either the row or the live
 * state. A static list, replaced as a whole by SetActivityShowList, is returned by
 * GetActivityShowList and searched by GetActivityByID. GetRewardInfo turns the row's dates, daily
 * hours, rewards and the current status into one display string.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto_JavaNet;

/// <summary>
/// 活动玩家身上的属性
/// </summary>
public class Activity
{
    //活动状态
    private enum activity_status {
        not_complete    = 0 , // 未完成
        complete        = 1 , // 完成未领取奖励
        reciveReward    = 2 , // 完成并领取
    };

    /// <summary>
    /// Not null after CreateActivity; all table-backed properties and GetRewardInfo dereference it.
    /// </summary>
    private  CSVActivity tableActivity; //对应的表格信息

    private activity_status _status;        //活动完成状态
    private int _completeValue;         //当前完成值

    private Activity()
    {
    }

    /// <summary>
    /// Shared across all instances; the stored list is the caller's own object, so changes the
    /// caller makes to it are seen here.
    /// </summary>
    private static List<Activity> curShowActivityList = new List<Activity>();
    public static Activity CreateActivity(int activityID)
    {
        Activity activity = new Activity();
        activity.tableActivity = CSVActivity.GetActivity(activityID);
        // A missing row logs a warning and falls back to a default CSVActivity, so later property
        // reads do not hit null.
        if(activity.tableActivity == null)
        {
            Debug.LogWarning("Activity.CreateActivity() activity.tableActivity is null!!!!!!!!");
            activity.tableActivity = new CSVActivity();
        }

        return activity;
    }

    /// <summary>
    /// 更新属性
    /// 接受网络数据
    /// </summary>
    /// <param name="activityProto">网络获得的数据</param>
    public void updateData(ActivityObj activityProto)
    {
        // Status is cast without a range check, so values other than 0, 1 or 2 make isComplete,
        // isReceiveReward and isShowJump all false.
        _status = (activity_status)activityProto.status;
        _completeValue = activityProto.amount;

        Debug.Log(
            " ----- > [活动属性更新] id = "+ ActivityID+
            ": _status = "           + _status  + 
            ", _completeValue = "    + _completeValue );
    }

    public static void SetActivityShowList(List<Activity> activityList)
    {
        curShowActivityList = activityList;
    }

    public static List<Activity> GetActivityShowList()
    {
        return curShowActivityList;
    }

    public static Activity GetActivityByID(int id)
    {
        if (curShowActivityList == null)
        {
            return null;
        }

        // Returns the first non-null entry with a matching ID, or null when the list is null or
        // has no match.
        for (int i = 0; i < curShowActivityList.Count; ++i)
        {
            var activity = curShowActivityList[i];
            if (activity == null)
            {
                continue;
            }

            if (activity.ActivityID == id)
            {
                return activity;
            }
        }

        return null;
    }
    /// <summary>
    /// =======================================================
    ///  属    性
    /// =======================================================
    /// </summary>
    public int            ActivityID           { get { return tableActivity.id; } }
    public string         ActivityName         { get { return tableActivity.strname; } }
    public string         ActivityDesc         { get { return tableActivity.strdes; } }
    public int            ActivityIcon         { get { return tableActivity.icon; } }

    /// <summary>
    /// These four are private and only feed the date and daily-time lines of GetRewardInfo; the
    /// strings are printed exactly as the table stores them.
    /// </summary>
    private string        StartDate            { get { return tableActivity.date_start; } }
    private string        EndDate              { get { return tableActivity.date_end; } }
    private string        StartDailyTime       { get { return tableActivity.time_daily; } }
    private string        EndDailyTime         { get { return tableActivity.time_dailyend; } }

    public int            CompleteValue       { get { return _completeValue; } }
    public int            ReqCompleteCount    { get { return tableActivity.amount; } }
    //状态

    public bool           isComplete      { get { return _status == activity_status.complete; } }
    public bool           isReceiveReward  { get { return _status == activity_status.reciveReward; } }
    public bool           isShowJump      
    {
        get
        {
            // Only unfinished activities whose row has a positive jump type offer a jump.
            if (_status != activity_status.not_complete)
            {
                return false;
            }
        return tableActivity.jumptype > 0;
    }
    }

    //获取属性
    public int          RewardExp       { get { return tableActivity.rewardexp; } }
    public int          RewardManual    { get { return tableActivity.manual; } }
    public int          RewardMoney1    { get { return tableActivity.money1; } }
    public int          RewardMoney2    { get { return tableActivity.money2; } }
    public int          RewardMoney3    { get { return tableActivity.money3; } }
    public List<ActorItem> RewardItemList
    {
        get
        {
            // Rebuilt on each read; the list stays empty unless rewarditem is positive.
            List<ActorItem> itemList = new List<ActorItem>();
            if (tableActivity.rewarditem > 0)
            {
                itemList.Add(ActorItem.CreateRewardItem(tableActivity.rewarditem, tableActivity.itemcount));
            }
            return itemList;
        }
    }

    /// <summary>
    /// 执行跳转
    /// </summary>
    public bool doJump()
    {
        new MessageBox().Show( "活动跳转功能未实现 , name = "+ this.ActivityName );
        return false;
    }

    /// <summary>
    /// 获取当前活动的一些重要信息
    /// </summary>
    public string GetRewardInfo()
    {
        System.Text.StringBuilder builder = new System.Text.StringBuilder();

        string timeDesStr = string.Empty;
        // Reset 1 adds a once-per-day note and 2 a once-per-week note; 0 and any other value leave
        // the note empty.
        switch(tableActivity.reset)
        {
            case 0 :
                break;
            case 1 : 
                timeDesStr = "(每天一次)";
                break;
            case 2 :
                timeDesStr = "(每周一次)";
                break;
        }
        builder.AppendFormat("活动日期：[00ff00]{0} ~ {1}[-] [00ffff]{2}[-]" , StartDate , EndDate , timeDesStr);
        builder.Append("\n");
        builder.AppendFormat("每日限时：[ffff00]{0} ~ {1}[-]" , StartDailyTime , EndDailyTime );
        builder.Append("\n");

        // The two date lines end with line breaks, but the reward values are joined by spaces onto
        // a single line.
        builder.AppendFormat("经验：{0}", tableActivity.rewardexp);
        builder.Append(" ");
        builder.AppendFormat("体力：{0}", tableActivity.manual);
        builder.Append(" ");
        builder.AppendFormat("金钱：{0},{1},{2}", tableActivity.money1, tableActivity.money2, tableActivity.money3);
        builder.Append(" ");

        string rewardName;
        // A null item lookup prints NULL as the name, but itemcount is still printed.
        var rewardItem = CSVItem.GetItem(tableActivity.rewarditem);
        if (rewardItem != null)
        {
            rewardName = rewardItem.strname;
        }
        else
        {
            rewardName = "NULL";
        }
        builder.AppendFormat("物品：{0}x{1}",rewardName, tableActivity.itemcount);

        builder.Append(" ");
        // Complete is tested before received; an unfinished activity gets no suffix.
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
