/*
 * Runs the game's stand-alone mode from start to finish. Each test starts the program with
 * MainController.Start and runs frames until the state manager is in the world state with no
 * transform running. It then sends one request through CClientSendMessage or LocalServer and runs
 * one more frame, so the reply is handled and its MsgHandler event fires. The constructor and
 * Dispose give each test its own save folder, and Dispose also finishes any transform and destroys
 * the UI root. Frame and StartGame are static so NetTests can drive the same loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Proto_JavaNet;
using UnityEngine;
using Xunit;

/// <summary>
/// The stand-alone jobs: a request goes through CClientSendMessage or LocalServer to its
/// Server*Manager, the reply through MainController.Update and CClientHandleMessage to its
/// MsgHandler event. Each test has its own save folder.
/// </summary>
public class LocalTests : IDisposable
{
    /// <summary>
    /// Formatting the GUID with "N" gives 32 hex digits with no dashes, so every test instance gets
    /// a folder name of its own and no two tests share a save file.
    /// </summary>
    readonly string mFolder = Path.Combine(Path.GetTempPath(), "local-" + Guid.NewGuid().ToString("N"));

    public LocalTests()
    {
        EngineLoop.Reset();
        // Application.persistentDataPath follows this variable, which is why the new-game test
        // finds GameRecord.sav inside this folder.
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA", mFolder);
    }

    public void Dispose()
    {
        // A transform left running would move the next test's new game on.
        for (int i = 0; i < 100 && StateTransform.IsTransform; i++)
            Frame();
        // The home view unsubscribes from MsgHandler (a singleton the next test shares) when destroyed.
        UnityEngine.Object.DestroyImmediate(GameWorld.uiRoot);
        // Clearing the variable keeps a later test that sets no folder of its own from writing
        // into this one.
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA", null);
        // The delete is recursive, so the save file goes with the folder.
        if (Directory.Exists(mFolder))
            Directory.Delete(mFolder, true);
    }

    /// <summary>
    /// One game frame: the engine loop advances 0.1 s, then MainController.Update handles the
    /// queued replies and raises their events. A request sent before a call to Frame shows its
    /// result only after it, which the mission-list test checks by asserting null in between.
    /// </summary>
    internal static void Frame()
    {
        EngineLoop.RunFrame(0.1f);
        MainController.Update();
    }

    // Starts as the program does and runs frames until the guide has moved on to the world.
    internal static GameHero StartGame()
    {
        // Start has to report success before any frame runs, or the test fails here.
        Assert.True(MainController.Start());
        // The loop waits for two things: the world state and the end of the transform into it, for
        // at most 50 frames. The assert after the loop fails the test if the world state is never
        // reached.
        for (int i = 0; i < 50; i++)
        {
            Frame();
            if (Singleton<StateManager>.Instance.GetStateType() == StateManager.StateDefine.STATE_WORLD && !StateTransform.IsTransform)
                break;
        }
        Assert.Equal(StateManager.StateDefine.STATE_WORLD, Singleton<StateManager>.Instance.GetStateType());
        // The captain is the hero the tests act on as "the first hero".
        return GameWorld.MyGuild.CaptainHero;
    }

    /// <summary>
    /// Creates one item through the server item manager and puts it in the guild's pack. No hero is
    /// assigned to it here.
    /// </summary>
    static ActorItem AddPackItem(int itemID)
    {
        ActorItem item = Singleton<ServerItemManager>.Instance.CreateItem(itemID, 1);
        GameWorld.MyGuild.AddItem(item);
        return item;
    }

    static ActorItem WornItem(GameHero hero, int itemID)
    {
        // Searches only the items whose RoleID is this hero's and returns the first with the given
        // item ID, or null if the hero wears none.
        return GameWorld.MyGuild.GetItemListByRoleId(hero.RoleID).Find(i => i.ItemID == itemID);
    }

    static Transform Notice(string name)
    {
        // Transform.Find takes a slash-separated path under the UI root and returns null when
        // nothing matches, which the clear-new-tag test relies on.
        return GameWorld.uiRoot.transform.Find(name);
    }

    [Fact]
    public void NewGameCreatesTheFirstHeroGuildBornItemsAndSkillsAndSaves()
    {
        int created = 0;
        // The subscription comes before StartGame so that the role creation during startup is
        // counted.
        Singleton<MsgHandler>.Instance.CreateRoleResult += () => created++;

        GameHero hero = StartGame();

        GameGuild guild = GameWorld.MyGuild;
        Assert.Equal(1, created);
        Assert.Equal(HeroCreateData.GetHeroCreateList()[0].HeroId, hero.TableID);
        Assert.Single(guild.GetAllHeroList());
        Assert.Equal(1000, guild.Money1);                    // born_guild row 1
        Assert.Equal(5, guild.GetItemCount(3101));
        Assert.NotNull(WornItem(hero, 2001));                 // born_item: sword and helm, worn
        Assert.NotNull(WornItem(hero, 2101));
        Assert.Equal(4, hero.GetSkillList().Count);           // born_skill rows of hero 1001
        Assert.Equal(10012, hero.Skill1ID);
        // With no save present, the new game is written to disk as part of startup.
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "GameRecord.sav")));
    }

    [Fact]
    public void ContinueLogsInWithTheSavedGuild()
    {
        GameHero hero = StartGame();
        // The count is taken from the first run's guild so the reload can be compared with it.
        int items = GameWorld.MyGuild.ItemList.Count;
        // A new run of the program has no guild in memory.
        Singleton<GameWorld>.Instance.CreateMyGuild();
        int loggedIn = 0;
        // Counting logins shows that the second start read the save rather than creating another
        // role.
        Singleton<MsgHandler>.Instance.GameLoginResult += () => loggedIn++;

        GameHero loaded = StartGame();

        Assert.Equal(1, loggedIn);
        // The saved guild comes back with GlobalID 1.
        Assert.Equal(1, GameWorld.MyGuild.GlobalID);
        Assert.Equal(hero.RoleID, loaded.RoleID);
        Assert.Equal(hero.TableID, loaded.TableID);
        Assert.Equal(items, GameWorld.MyGuild.ItemList.Count);
        Assert.Equal(1000, GameWorld.MyGuild.Money1);
    }

    [Fact]
    public void MissionListArrivesWithTheShownMissions()
    {
        StartGame();
        List<Raid> raids = null;
        // raids stays null until the reply's event hands over the list.
        Singleton<MsgHandler>.Instance.RaidListResult += list => raids = list;

        CClientSendMessage.SendGetRaidList();
        // Still null: sending only queues the request, and the reply is handled inside the next
        // frame.
        Assert.Null(raids);
        Frame();

        // Mission 1 shows and can be taken; mission 2 shows once mission 1 is done.
        Assert.Contains(Raid.GetRaidByID(1), raids);
        Assert.DoesNotContain(Raid.GetRaidByID(2), raids);
        Assert.True(Raid.GetRaidByID(1).isCanAccepted);
    }

    [Fact]
    public void SetFightHeroSwapsSlots()
    {
        GameHero knight = StartGame();
        GameHero mage = Singleton<ServerHeroManager>.Instance.CreateHero(1002);
        Singleton<ServerGuildManager>.Instance.AddNewHeroToGuild(mage);
        int done = 0;
        Singleton<MsgHandler>.Instance.HeroFightPosResult += () => done++;

        // The mage goes into slot 1. The knight was the captain in slot 1, and the asserts show it
        // moving to slot 2.
        LocalServer.HandleRequest(CmdCode.PRIME_SET_FIGTH_HERO, new C2SSetFithtHero { miniId = mage.RoleID, position = 1 });
        Frame();

        Assert.Equal(1, done);
        Assert.Equal(mage.RoleID, GameWorld.MyGuild.FightHeroID1);
        Assert.Equal(knight.RoleID, GameWorld.MyGuild.FightHeroID2);
    }

    [Fact]
    public void SetFightHeroPacksTheTeamAndLeavesNoCopyBehind()
    {
        StartGame();
        GameGuild guild = GameWorld.MyGuild;
        GameHero mage = Singleton<ServerHeroManager>.Instance.CreateHero(1002);
        GameHero second = Singleton<ServerHeroManager>.Instance.CreateHero(1001);
        Singleton<ServerGuildManager>.Instance.AddNewHeroToGuild(mage);
        Singleton<ServerGuildManager>.Instance.AddNewHeroToGuild(second);

        // No hero (0) into slot 1 of the full team: the other two move up and slot 3 empties.
        LocalServer.HandleRequest(CmdCode.PRIME_SET_FIGTH_HERO, new C2SSetFithtHero { miniId = 0, position = 1 });
        Frame();

        // The arrays are compared in order, so slot order is checked as well as membership.
        Assert.Equal(new[] { mage.RoleID, second.RoleID, 0 }, new[] { guild.FightHeroID1, guild.FightHeroID2, guild.FightHeroID3 });
    }

    [Fact]
    public void ErrorResultShowsTheServerMessageAndRaisesNoEvent()
    {
        GameHero knight = StartGame();
        int done = 0;
        Singleton<MsgHandler>.Instance.HeroFightPosResult += () => done++;

        // Position 4 lies outside the three fight slots, so the request ends in an error result
        // rather than a move.
        LocalServer.HandleRequest(CmdCode.PRIME_SET_FIGTH_HERO, new C2SSetFithtHero { miniId = knight.RoleID, position = 4 });
        Frame();

        Assert.Equal(0, done);
        // After the error the knight still holds slot 1, so nothing was applied.
        Assert.Equal(knight.RoleID, GameWorld.MyGuild.FightHeroID1);
        // The error text appears in the label under the message-info node of the UI root.
        string text = Notice(MessageManager.MESSAGE_INFO_NAME + "/lblMsg").GetComponent<UILabel>().text;
        // The shown message carries both the number 1012 and the server's own error text.
        Assert.Contains("1012", text);
        Assert.Contains("系统错误", text);
    }

    [Fact]
    public void LearnSkillAddsItAndSpendsATalentPointAndMoney()
    {
        GameHero hero = StartGame();
        int learned = 0;
        Singleton<MsgHandler>.Instance.SkillLearnResult += () => learned++;

        // Skill 10012 is already a born skill, so learning it raises its level from 1 to 2 rather
        // than adding a new entry.
        LocalServer.HandleRequest(CmdCode.HERO_SKILL_LEARN, new C2SHeroSkillLearn { heroMiniId = hero.RoleID, skillId = 10012 });
        Frame();

        Assert.Equal(1, learned);
        Assert.Equal(2, hero.GetSkillById(10012).BaseLevel);
        // One talent point is spent for the level.
        Assert.Equal(hero.AllTalent - 1, hero.RemainTalentPoint);
        Assert.Equal(800, GameWorld.MyGuild.Money1);          // skill 10012 level 2 costs 200
    }

    [Fact]
    public void ResetSkillsGoesBackToTheBornSkills()
    {
        GameHero hero = StartGame();
        // No frame runs between the learn and the reset. Both requests change the server state at
        // once, and the next frame handles both replies.
        LocalServer.HandleRequest(CmdCode.HERO_SKILL_LEARN, new C2SHeroSkillLearn { heroMiniId = hero.RoleID, skillId = 10013 });
        int reset = 0;
        Singleton<MsgHandler>.Instance.SkillResetResult += () => reset++;

        LocalServer.HandleRequest(CmdCode.HERO_SKILL_RESET, new C2SHeroSkillReset { heroMiniId = hero.RoleID });
        Frame();

        Assert.Equal(1, reset);
        Assert.Null(hero.GetSkillById(10013));
        // Only the four born skills remain, and every talent point is returned.
        Assert.Equal(4, hero.GetSkillList().Count);
        Assert.Equal(hero.AllTalent, hero.RemainTalentPoint);
    }

    [Fact]
    public void SetSkillSlotMovesTheSkill()
    {
        GameHero hero = StartGame();
        int done = 0;
        Singleton<MsgHandler>.Instance.SkillOperateResult += () => done++;

        // Moves born skill 10012 to the second skill slot.
        LocalServer.HandleRequest(CmdCode.HERO_SKILL_SET_POS, new C2SSetHeroSkillPos { heroMiniId = hero.RoleID, skillId = 10012, pos = (int)e_type_skill_usePos.pos_skill2 });
        Frame();

        Assert.Equal(1, done);
        // The slot the skill left is cleared to 0.
        Assert.Equal(0, hero.Skill1ID);
        Assert.Equal(10012, hero.Skill2ID);
    }

    [Fact]
    public void SellItemPaysItsPriceAndRemovesIt()
    {
        StartGame();
        // Takes the first pack item with ID 4001.
        ActorItem potion = GameWorld.MyGuild.GetItemListByItemID(4001)[0];
        // The expected total is worked out before the sale: the current Money3 plus the item's own
        // price.
        int money3 = GameWorld.MyGuild.Money3 + potion.GetPrice();
        int sold = 0;
        Singleton<MsgHandler>.Instance.ItemSellResult += () => sold++;

        CClientSendMessage.SendItemSell(potion);
        Frame();

        Assert.Equal(1, sold);
        // The sold item is looked up by its IndexID and is gone from the guild.
        Assert.Null(GameWorld.MyGuild.GetItem(potion.IndexID));
        Assert.Equal(money3, GameWorld.MyGuild.Money3);
    }

    [Fact]
    public void EquipReplacesTheWornItemOfTheSameSort()
    {
        GameHero hero = StartGame();
        ActorItem sword = WornItem(hero, 2001);
        // The new blade, item 2003, is in the pack and is the same sort as the worn sword, item
        // 2001.
        ActorItem blade = AddPackItem(2003);
        int equipped = 0;
        Singleton<MsgHandler>.Instance.ItemEquipResult += () => equipped++;

        CClientSendMessage.SendItemEquip(blade, hero);
        Frame();

        Assert.Equal(1, equipped);
        Assert.Equal(hero.RoleID, blade.RoleID);
        // RoleID 0 marks the old sword as back in the pack.
        Assert.Equal(0, sword.RoleID);
    }

    [Fact]
    public void AutoEquipWearsTheStrongerItem()
    {
        GameHero hero = StartGame();
        ActorItem sword = WornItem(hero, 2001);
        ActorItem blade = AddPackItem(2003);
        // This precondition makes sure auto-equip has a reason to choose the blade.
        Assert.True(blade.GetFightValue() > sword.GetFightValue());
        int equipped = 0;
        Singleton<MsgHandler>.Instance.ItemEquipResult += () => equipped++;

        LocalServer.HandleRequest(CmdCode.ITEM_EQUIP_AUTO, new C2SItemEquipAuto { heroMiniId = hero.RoleID });
        Frame();

        Assert.Equal(1, equipped);
        Assert.Equal(hero.RoleID, blade.RoleID);
        Assert.Equal(0, sword.RoleID);
        // The helm has no stronger rival in the pack, so it stays worn.
        Assert.NotNull(WornItem(hero, 2101));
    }

    [Fact]
    public void ComposeTakesMaterialsAndMoneyAndAddsTheItem()
    {
        StartGame();
        // Uses the first guild recipe. Its result is item 2003.
        ComposeData recipe = ComposeData.GetGuildComposeItemList()[0];
        int composed = 0;
        Singleton<MsgHandler>.Instance.ItemComposeResult += () => composed++;

        CClientSendMessage.SendGuildItemCompose(recipe);
        Frame();

        // composite_need: sword x1, iron ore x5, 200 money1.
        Assert.Equal(1, composed);
        Assert.Equal(1, GameWorld.MyGuild.GetItemCount(2003));
        Assert.Equal(0, GameWorld.MyGuild.GetItemCount(3101));
        Assert.Equal(0, GameWorld.MyGuild.GetItemCount(2001));
        // 1000 born money less the recipe's 200 leaves 800.
        Assert.Equal(800, GameWorld.MyGuild.Money1);
    }

    [Fact]
    public void ClearNewTagIsAcknowledgedWithoutAPopup()
    {
        StartGame();
        // The keys are copied into a list because the request takes a list of item IDs.
        List<long> ids = new List<long>(GameWorld.MyGuild.ItemList.Keys);
        // Items from a new game start with the new flag set.
        Assert.True(GameWorld.MyGuild.GetItem(ids[0]).isNew);

        LocalServer.HandleRequest(CmdCode.ITEM_CLEAN_NEW_TAG, new C2SCleanItemNewTag { itemIds = ids });
        Frame();

        Assert.All(GameWorld.MyGuild.ItemList.Values, item => Assert.False(item.isNew));
        // The acknowledgement updates the items without opening a message box.
        Assert.Null(Notice(UIManager.MESSAGE_BOX_NAME));
    }
}
