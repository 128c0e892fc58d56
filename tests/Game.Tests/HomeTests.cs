/*
 * Exercises the stand-alone mission board after a new game by clicking its UI and reading its
 * labels. StartBoard starts the game through LocalTests, runs a frame and returns the board
 * handler found under the UI root; Click and Text then reach objects by slash-separated paths
 * through StartTests.Find, built from the GRIDS and INFO prefixes. To change progress, a test
 * updates a Raid directly, then sends SendGetRaidList and runs a frame so the board rebuilds from
 * the changed state. Each test owns one LocalTests, released in Dispose.
 */
using System;
using System.Collections.Generic;
using Proto_JavaNet;
using UnityEngine;
using Xunit;

/// <summary>
/// The stand-alone mission board (the home view) after a new game, driven by clicks as the
/// player does. The save folder and start-up are LocalTests'.
/// </summary>
public class HomeTests : IDisposable
{
    /// <summary>
    /// Prefix of the mission grids; a difficulty group's name follows, as in GRIDS +
    /// "Diffi_D/toggle" or GRIDS + "Diffi_D/cells/raid1".
    /// </summary>
    const string GRIDS = "Raid_StandAlone/goRaid/table/scrollView/grids/";
    const string INFO = "Raid_StandAlone/goRaid/info/";

    /// <summary>
    /// xUnit builds a new instance for every fact, so each test gets its own LocalTests and Dispose
    /// releases it afterwards.
    /// </summary>
    readonly LocalTests mLocal = new LocalTests();

    public void Dispose()
    {
        mLocal.Dispose();
    }

    // A new game, run until the board has its mission list.
    static UIRaidMainStandAloneHandler StartBoard()
    {
        LocalTests.StartGame();
        LocalTests.Frame();
        return StartTests.Find("Raid_StandAlone").GetComponent<UIRaidMainStandAloneHandler>();
    }

    /// <summary>
    /// The path is the assertion's message, so a failed click names the object it missed; the three
    /// frames after it let the click's effects reach the UI before the test reads it.
    /// </summary>
    static void Click(string path)
    {
        Assert.True(UICamera.Click(StartTests.Find(path)), path);
        LocalTests.Frame();
        LocalTests.Frame();
        LocalTests.Frame();
    }

    static string Text(string path)
    {
        return StartTests.Find(path).GetComponent<UILabel>().text;
    }

    /// <summary>
    /// Lists the keys of one difficulty's CellList in its enumeration order; the tests compare the
    /// result with arrays, so that order is part of what they check.
    /// </summary>
    static List<Raid> Missions(UIRaidMainStandAloneHandler board, e_type_RaidDifficulty difficulty)
    {
        return new List<Raid>(board.handleRaidTable.GridList[difficulty].CellList.Keys);
    }

    [Fact]
    public void BoardListsTheShownMissionsByDifficultyAndFollowsTheirConditions()
    {
        UIRaidMainStandAloneHandler board = StartBoard();

        // Missions 2 and 19 are hidden until missions 1 and 4 are done; the lowest id opens.
        Assert.Equal(new[] { Raid.GetRaidByID(1) }, Missions(board, e_type_RaidDifficulty.Diffi_D));
        Assert.Equal(new[] { Raid.GetRaidByID(4) }, Missions(board, e_type_RaidDifficulty.Diffi_C));
        Assert.Null(StartTests.Find(GRIDS + "Diffi_B"));
        Assert.Equal("Rank D", Text(GRIDS + "Diffi_D/toggle"));
        Assert.Same(Raid.GetRaidByID(1), board.handleRaidInfo.CacheRaid);
        Assert.True(StartTests.Find(INFO + "btnBattle").activeInHierarchy);
        Assert.Equal("Knight", Text("Raid_StandAlone/goHeroIcon/hero1/handle/labName"));

        // Mission 1 done with an A: its rating shows and mission 2 joins the list.
        Raid.GetRaidByID(1).update(new TaskObj { pointsid = 1, finishedTimes = 1, allFinishedTimes = 1, maxRating = (int)e_type_RaidRating.Rating_A });
        // Raid.update alone leaves the board as it was: the raid list request and the frame after
        // it deliver the reply that rebuilds the grids and ratings.
        CClientSendMessage.SendGetRaidList();
        LocalTests.Frame();

        Assert.Equal(new[] { Raid.GetRaidByID(1), Raid.GetRaidByID(2) }, Missions(board, e_type_RaidDifficulty.Diffi_D));
        Assert.Equal("A", Text(GRIDS + "Diffi_D/cells/raid1/labRating"));
        // Mission 2 now shows in the list yet still cannot be accepted.
        Assert.False(Raid.GetRaidByID(2).isCanAccepted);
    }

    [Fact]
    public void InfoPanelShowsTheConditionsOfALockedMissionAndTheBattleButtonOfAnOpenOne()
    {
        StartBoard();

        Click(GRIDS + "Diffi_C/toggle");
        Click(GRIDS + "Diffi_C/cells/raid4");

        Assert.False(StartTests.Find(INFO + "btnBattle").activeInHierarchy);
        Assert.False(StartTests.Find("Raid_StandAlone/goHeroIcon").activeSelf);
        Assert.Contains("[808080]Conditions[-]：Guild level 5", Text(INFO + "labTarget"));
        Assert.Contains("Staminax8   Remaining：10/10", Text(INFO + "labTarget"));
        Assert.Equal("Their archers guard the gate.", Text(INFO + "labSlogan"));
        Assert.Equal("Exp Potion", Text(INFO + "rewards/cell(Clone)/labName"));
        Assert.NotNull(StartTests.Find("Raid_StandAlone/boss/Boss30002(Clone)"));

        Click(GRIDS + "Diffi_D/toggle");
        Click(GRIDS + "Diffi_D/cells/raid1");

        Assert.True(StartTests.Find(INFO + "btnBattle").activeInHierarchy);
        Assert.True(StartTests.Find("Raid_StandAlone/goHeroIcon").activeSelf);
        Assert.StartsWith("\n[ffffff]Target：Defeat the goblin chief", Text(INFO + "labTarget"));
        Assert.False(StartTests.Find(GRIDS + "Diffi_C/cells").activeSelf);
    }

    [Fact]
    public void RefreshDeletesTheSaveAndStartsANewGame()
    {
        UIRaidMainStandAloneHandler board = StartBoard();
        Click("Raid_StandAlone/btnMenu");
        Click("Raid_StandAlone/animMenu/menu/btnReflash");
        Assert.Equal("Delete the save and start over?", Text("MessageDialog/lblMsg"));

        // Clicked without the Click helper so that no frame runs before HasSave is read: the save
        // must already be gone right after the confirm.
        Assert.True(UICamera.Click(StartTests.Find("MessageDialog/btnConfirm")));

        Assert.False(Singleton<SaveLoad>.Instance.HasSave);
        // Back through the guide, which starts a new game and opens a new board.
        for (int i = 0; i < 20; i++)
            LocalTests.Frame();
        Assert.True(Singleton<SaveLoad>.Instance.HasSave);
        Assert.Equal(StateManager.StateDefine.STATE_WORLD, Singleton<StateManager>.Instance.GetStateType());
        // Unity's overloaded equality makes a destroyed component compare equal to null, so this
        // checks that the old board was destroyed along with its view.
        Assert.True(board == null);
        Assert.True(StartTests.Find(INFO + "btnBattle").activeInHierarchy);
    }

    [Fact]
    public void RatingPromptShowsOnIPhoneAfterItIsSetAndOpensTheStore()
    {
        // Set before StartBoard so that the board is built under the iPhone platform.
        Application.platform = RuntimePlatform.IPhonePlayer;
        StartBoard();
        Assert.False(StartTests.Find("Raid_StandAlone/handlerMessage").activeSelf);
        Raid peak = Raid.GetRaidByID(19);
        peak.update(new TaskObj { pointsid = 19, finishedTimes = 1, allFinishedTimes = 1 });
        try
        {
            Singleton<ServerTaskManager>.Instance.CheckJumpAppStoreUIShow(peak);
            CClientSendMessage.SendGetRaidList();
            LocalTests.Frame();

            Assert.Equal("Enjoying the game? Rate it!", Text("Raid_StandAlone/handlerMessage/lblMsg"));
            Click("Raid_StandAlone/handlerMessage/btnConfirm");
            Assert.False(StartTests.Find("Raid_StandAlone/handlerMessage").activeSelf);
            // Confirming records 1 under the JumpAppStore key in PlayerPrefs.
            Assert.Equal(1, PlayerPrefs.GetInt("JumpAppStore", 0));
        }
        finally
        {
            // The flag is static and the tests share it, so it is reset even when an assertion
            // above fails.
            Raid.IsOpenJumpScoreUI = false;
        }
    }
}
