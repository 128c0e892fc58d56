/*
 * Server-side raid logic. It builds the task list reply from every raid whose display condition
 * passes and maps a battle time to a rating using the raid's thresholds. After a raid completes,
 * it also checks two one-time events. The first sets Raid.IsOpenJumpScoreUI on the first
 * completion of certain raids unless the store-jump flag, persisted in PlayerPrefs, is already
 * set. The second adds every creatable hero except the captain's type to a guild that has at most
 * one hero.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto_JavaNet;

public class ServerTaskManager : Singleton<ServerTaskManager> 
{
    /// <summary>
    /// Set by DoJumpAppStore or loaded from the "JumpAppStore" PlayerPrefs key; once true, checks
    /// return before reading prefs.
    /// </summary>
    private bool isCheckJumpAppStoreUI = false;
    /// <summary>
    /// Kept in memory only, so it starts true again on every run.
    /// </summary>
    private bool isCheckAddAI = true;

    public void DoJumpAppStore() 
    {
        Application.OpenURL(Singleton<GameText>.Instance.GetText(eGameText.AppStoreURL));
        isCheckJumpAppStoreUI = true;
        PlayerPrefs.SetInt("JumpAppStore", 1);
        PlayerPrefs.Save();
    }

    public void CheckJumpAppStoreUIShow(Raid raid) 
    {
        if (isCheckJumpAppStoreUI) 
        {
            return;
        }
        isCheckJumpAppStoreUI = (PlayerPrefs.GetInt("JumpAppStore", 0) == 1);
        if (isCheckJumpAppStoreUI) 
        {
            return;
        }
        if (raid.RaidID != 19 && raid.RaidID != 22 && raid.RaidID != 25) 
        {
            return;
        }
        if (!raid.isComplete) 
        {
            return;
        }
        // Only an AllFinishCount of 0 or 1 gets past this check.
        if (raid.AllFinishCount > 1) 
        {
            return;
        }

        Raid.IsOpenJumpScoreUI = true;
    }

    public void CheckAddAI(Raid raid) 
    {
        if (!isCheckAddAI) 
        {
            return;
        }
        if (raid.RaidID != SettingManager.AddAIMissionID) 
        {
            return;
        }
        if (!raid.isComplete) 
        {
            return;
        }
        // Runs only while the guild holds at most one hero.
        if (GameWorld.MyGuild.GetAllHeroList().Count > 1) 
        {
            return;
        }

        List<HeroCreateData> list = HeroCreateData.GetHeroCreateList();
        if (list == null) 
        {
            return;
        }

        GameHero hero = GameWorld.MyGuild.CaptainHero;

        for (int i = 0; i < list.Count; i++) 
        {
            HeroCreateData  data = list[i];
            // Skips the hero type the captain already has; with no captain, every entry is added.
            if (hero != null && data.HeroId == hero.TableID) 
            {
                continue;
            }

            Singleton<ServerGuildManager>.Instance.AddNewHeroToGuild(Singleton<ServerHeroManager>.Instance.CreateHero(data.HeroId));
        }

        // Cleared only when the loop is reached, so early returns leave later completions free to
        // retry.
        isCheckAddAI = false;
        Raid.IsNewAIGain = true;
    }

    //--------------------------------------
    //---------------消息处理 start ----------
    //--------------------------------------
    public void ProcessGetTaskList(int cmdCode, C2STaskList data)
    {
        Debug.Log("#####Server消息处理: 获取关卡列表!!! ");

        S2CTaskList pro = new S2CTaskList();

        List<Raid> allRaidList = Raid.GetAllRaidList();
        for (int i = 0; i < allRaidList.Count; ++i)
        {
            Raid raid = allRaidList[i];

            if (raid == null)
            {
                continue;
            }

            CSVMission raidTable = raid.RaidTable;

            // The first condition controls visibility; the second and third together decide
            // whether the raid can be accepted.
            if (!raid.CheckCondition(raidTable.show_type1, raidTable.req_data1, raidTable.req_count1))
            {
                // 不显示当前关卡
                continue;
            }

            bool isCanAccepted = (raid.CheckCondition(raidTable.req_type2, raidTable.req_data2, raidTable.req_count2) &&
                raid.CheckCondition(raidTable.req_type3, raidTable.req_data3, raidTable.req_count3));

            TaskObj task = new TaskObj();
            task.pointsid = raid.RaidID;
            task.finishedTimes = raid.CompleteCount;
            task.isCanAccepted = isCanAccepted;
            task.maxPoint = raid.Score;
            task.maxRating = (int)raid.Rating;
            task.allFinishedTimes = raid.AllFinishCount;

            pro.tasks.Add(task);
        }

        LocalServer.SendResposeToClient(cmdCode, pro);
    }
    //--------------------------------------
    //---------------消息处理 end ------------
    //--------------------------------------

    public static e_type_RaidRating GetRating(Raid raid, int battleUseTime)
    {
        // Thresholds are tested from S downward, each inclusive: with ratings 60 and ratinga 90, a
        // time of 75 gives A; a time above ratingc, a null raid or a null table gives D.
        e_type_RaidRating rating = e_type_RaidRating.Rating_D;

        if (raid == null)
        {
            return rating;
        }

        CSVMission raidTable = raid.RaidTable;

        if (raidTable == null)
        {
            return rating;
        }

        if (battleUseTime <= raidTable.ratings)
        {
            rating = e_type_RaidRating.Rating_S;
        }
        else if (battleUseTime <= raidTable.ratinga)
        {
            rating = e_type_RaidRating.Rating_A;
        }
        else if (battleUseTime <= raidTable.ratingb)
        {
            rating = e_type_RaidRating.Rating_B;
        }
        else if (battleUseTime <= raidTable.ratingc)
        {
            rating = e_type_RaidRating.Rating_C;
        }

        return rating;

    }
}
