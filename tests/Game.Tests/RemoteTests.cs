/*
 * Drives the client's handling of server messages without a network, one test per area of play
 * (heroes, items, shop, city, arena, mail and so on). Each test starts a stand-alone game through
 * LocalTests, subscribes to events on the MsgHandler singleton, and feeds messages through Recv or
 * Result. It then asserts on the game state those messages changed, or on what the events passed.
 * The shared counter n, raised by Up and by some lambdas, checks how many events fired in all, so
 * a message that should be dropped can be told apart from one that is handled.
 */
using System;
using System.Collections.Generic;
using Proto_JavaNet;
using UnityEngine;
using Xunit;

/// <summary>
/// The server's messages of networked mode: each is serialized as on the wire and handed to
/// CClientHandleMessage through MainController.Update, after a stand-alone new game has made the
/// guild the messages update.
/// </summary>
public class RemoteTests : IDisposable
{
    /// <summary>
    /// Its Dispose is called from this class's Dispose, so each test ends with LocalTests' teardown
    /// after its own stand-alone game.
    /// </summary>
    readonly LocalTests mLocal = new LocalTests();
    /// <summary>
    /// The single MsgHandler whose events the tests subscribe to, so they can see what each
    /// received message raised and with what data.
    /// </summary>
    readonly MsgHandler h = Singleton<MsgHandler>.Instance;
    /// <summary>
    /// Counts the events raised in a test. xUnit builds a new instance for each test, so it starts
    /// at zero every time and the final assertion sums only that test's events.
    /// </summary>
    int n;

    /// <summary>
    /// Passes disposal on to the LocalTests instance; this class holds nothing else that needs
    /// releasing.
    /// </summary>
    public void Dispose()
    {
        mLocal.Dispose();
    }

    /// <summary>
    /// Queues the message under the raw code as the server would send it, then runs one client
    /// update so it is handled before the caller's next line. Without the Update call the
    /// assertions would run before the message took effect.
    /// </summary>
    static void Recv<T>(int code, T msg)
    {
        LocalServer.SendResposeToClient(code, msg);
        MainController.Update();
    }

    /// <summary>
    /// Lets tests pass the enum instead of an int; it only casts and forwards to the int overload.
    /// </summary>
    static void Recv<T>(CmdCode code, T msg)
    {
        Recv((int)code, msg);
    }

    /// <summary>
    /// Sends the common result message, which carries the command it answers in cmdCode. A result
    /// of 0 with empty info is what the tests treat as success; the notice test passes a nonzero
    /// result with text to get an error notice.
    /// </summary>
    static void Result(CmdCode cmd, int result = 0, string info = "")
    {
        Recv(CmdCode.COMMON_RESULT, new S2CCommontMsg { cmdCode = (int)cmd, result = result, resultInfo = info });
    }

    // The text of the last notice so named.
    static string Notice(string name)
    {
        Transform root = GameWorld.uiRoot.transform;
        for (int i = root.childCount - 1; i >= 0; i--)
            if (root.GetChild(i).name == name)
                return root.GetChild(i).Find("lblMsg").GetComponent<UILabel>().text;
        return null;
    }

    /// <summary>
    /// The shared handler that event subscriptions use to count raises; lambdas that need the
    /// event's data bump n themselves.
    /// </summary>
    void Up()
    {
        n++;
    }

    /// <summary>
    /// Wraps the fields in a HeroBase, as the messages carry a hero's base data nested inside the
    /// Hero.
    /// </summary>
    static Hero NetHero(int miniId, int tableId, int level)
    {
        return new Hero { @base = new HeroBase { miniId = miniId, tableId = tableId, level = level } };
    }

    static Item NetItem(long id, int modelId, int count)
    {
        return new Item { id = id, modelId = modelId, count = count };
    }

    [Fact]
    public void HeroesInfoUpdateRecruitAddUpgradeAndGodhood()
    {
        // StartGame returns the guild's first hero, and the messages below name it by its RoleID
        // as the miniId.
        GameHero hero = LocalTests.StartGame();
        h.HeroInfo += Up;
        h.HeroFixRecruitList += Up;
        h.HeroUpGrade += Up;
        h.HeroGodhoodUp += Up;
        h.HeroGodhoodReset += Up;
        h.HeroFixRecruitResult += Up;
        h.HeroSoulRecruitResult += Up;

        // HERO_INFO sets the hero's level directly from the wire data, 7 here.
        Recv(CmdCode.HERO_INFO, new S2CHeroInfo { hero = NetHero(hero.RoleID, -1, 7) });
        Assert.Equal(7, hero.Level);
        Recv(CmdCode.HERO_UPDATE, new S2CHeroUpdate { hero = NetHero(hero.RoleID, -1, 8) });
        // An update for miniId 999, which names no hero in the guild, leaves state alone and
        // raises nothing, so n is still 1 after three hero messages.
        Recv(CmdCode.HERO_UPDATE, new S2CHeroUpdate { hero = NetHero(999, -1, 9) });   // unknown hero: left out
        Assert.Equal(8, hero.Level);
        Assert.Equal(1, n);

        // A guild update changes the guild's money in place, taken here from money1.
        Recv(CmdCode.GAME_PRIME_NOTIFY, new S2CGuildUPdateNotify { guild = new Guild { money1 = 5 } });
        Assert.Equal(5, GameWorld.MyGuild.Money1);
        Recv(CmdCode.NEW_HERO_LIST, new S2CNewHeroList());                             // none to recruit: no event
        // The recruit list's first data id becomes the cached hero shown for recruiting, so 1002
        // and not 1001.
        Recv(CmdCode.NEW_HERO_LIST, new S2CNewHeroList { dataIds = { 1002, 1001 } });
        Assert.Equal(1002, GameWorld.gUICacheHero.TableID);
        // Getting a new hero adds it to the guild under the miniId in the message and shows the
        // message's info as an info notice. The guild then has two heroes, the start hero and this
        // one.
        Recv(CmdCode.NEW_HERO_GET, new S2CNewHeroGet { hero = NetHero(50, 1002, 1), info = "A new hero joins" });
        Assert.Equal(1002, GameWorld.MyGuild.GetHeroByRoleId(50).TableID);
        Assert.Equal(2, GameWorld.MyGuild.GetAllHeroList().Count);
        Assert.Equal("A new hero joins", Notice(MessageManager.MESSAGE_INFO_NAME));

        // A common message under a raw code, then empty results for four hero commands. With the
        // events above this brings n to 7.
        Recv(3311, new S2CCommontMsg());
        foreach (CmdCode cmd in new[] { CmdCode.HERO_GODHOOD_UP, CmdCode.HERO_GODHOOD_RESET, CmdCode.NEW_HERO_BUY, CmdCode.EXCHANGE_HERO })
            Result(cmd);
        Assert.Equal(7, n);
    }

    [Fact]
    public void ArtifactOfLevelZeroCannotGoUpUntilItHasARow()
    {
        // The same Hero object is sent twice, so changing godLevel between the sends is all that
        // differs.
        GameHero hero = LocalTests.StartGame();
        Hero data = NetHero(hero.RoleID, -1, 1);
        data.godId = 1;
        data.godLevel = 0;

        // At godLevel 0 the hero cannot go up, even though godId is set.
        Recv(CmdCode.HERO_INFO, new S2CHeroInfo { hero = data });
        Assert.False(hero.IsCanGodhoodUp());
        data.godLevel = 1;                                  // hero_godhood.txt: level 1 unlocks at hero level 1
        Recv(CmdCode.HERO_INFO, new S2CHeroInfo { hero = data });
        Assert.True(hero.IsCanGodhoodUp());
    }

    [Fact]
    public void SoulExchangeAndHeroSearchKeepTheirScreenData()
    {
        LocalTests.StartGame();
        // Cleared first so that no exchange screen data is left from an earlier game when the test
        // begins.
        ExchangeSoulData.curExchangeSoulData = null;
        h.SoulExchangeResult += Up;
        h.RefreshSoulResult += Up;
        ExchangeSoulData entered = null;
        h.EnterHeroExchangeSoulResult += d => entered = d;
        HeroSearchData search = null;
        h.EnterHeroSearchResult += d => search = d;
        HeroSearchReward reward = null;
        h.HeroSearchResult += r => reward = r;

        // Before the screen is entered there is nothing to update.
        Recv(CmdCode.EXCHANGE_SOUL, new S2CExchangeSoul { recruitSoulId = 1, newRecruitSoulId = 3 });
        Recv(CmdCode.REFRESH_SOUL, new S2CRefreshSoul { recruitIds = { 5 } });
        Assert.Equal(0, n);
        // Entering the screen creates the data whose list the later messages edit, and passes it
        // to the enter event.
        Recv(CmdCode.ENTER_EXCHANGE_SOUL, new S2CEnterExchangeSoul { recruitIds = { 1, 2 } });
        // The exchange replaces id 2 in place with 3, so the list 1, 2 becomes 1, 3.
        Recv(CmdCode.EXCHANGE_SOUL, new S2CExchangeSoul { recruitSoulId = 2, newRecruitSoulId = 3 });
        // Id 9 is not in the list, so the list is unchanged. It is still counted: n is 3 after
        // this exchange, the one above and the refresh below.
        Recv(CmdCode.EXCHANGE_SOUL, new S2CExchangeSoul { recruitSoulId = 9, newRecruitSoulId = 4 });
        Assert.Equal(new[] { 1, 3 }, entered.HeroList);
        // A refresh replaces the whole list with the ids it carries, 5 and 6, in the current data
        // object.
        Recv(CmdCode.REFRESH_SOUL, new S2CRefreshSoul { recruitIds = { 5, 6 } });
        Assert.Equal(new[] { 5, 6 }, ExchangeSoulData.curExchangeSoulData.HeroList);
        Assert.Equal(3, n);

        Recv(CmdCode.ENTER_RANDOM_RECRUIT, new S2CEnterRandomRecruit { freeCount = 3, freeTime = 60 });
        Assert.Equal(3, search.freeCount);
        // The recruit result updates the same search data object the enter event passed, since
        // search is only ever set by that event yet shows the new free count.
        Recv(CmdCode.RANDOM_RECRUIT, new S2CRandomRecruit { freeCount = 2, freeTime = 120, goodsInfoList = {
            new GoodsInfo { type = (int)eRewardType.Hero, id = 1002, count = 1 },
            new GoodsInfo { type = (int)eRewardType.Item, id = 3001, count = 4 },
            new GoodsInfo { type = (int)eRewardType.Money1, count = 100 },
            new GoodsInfo { type = (int)eRewardType.Money1, count = 50 } } });
        Assert.Equal(2, search.freeCount);
        Assert.Equal(120, HeroSearchData.curHeroSearchData.freeTime);
        // Rewards are split by type: the hero id goes to HeroIDList, the item to ItemList with its
        // count of 4, and the two Money1 entries add up, 100 + 50 = 150.
        Assert.Equal(new[] { 1002 }, reward.HeroIDList);
        Assert.Equal(4, Assert.Single(reward.ItemList).Count);
        Assert.Equal(150, reward.ValueList[eRewardType.Money1]);
    }

    [Fact]
    public void TrainingStartsSavesAndResets()
    {
        GameHero hero = LocalTests.StartGame();
        List<Power> trained = null;
        h.HeroTrainingStart += list => trained = list;
        h.HeroTrainingSave += Up;
        h.HeroTrainingReset += Up;
        var powers = new List<HeroTraining> { new HeroTraining { powerId = 1, powerValue = 10 }, new HeroTraining { powerId = 2, powerValue = 5 } };

        // Starting a training passes both powers to the event but does not store them on the hero;
        // they stay pending until saved.
        Recv(CmdCode.HERO_START_TRAINING, new S2CTriaining { heroMiniId = hero.RoleID, trainingPowers = powers });
        Assert.Equal(2, trained.Count);
        Assert.Empty(hero.TrainingPowerList);
        // Save and reset name miniId 999, so neither finds a hero and neither raises its event.
        Recv(CmdCode.HERO_SAVE_TRAINING, new S2CTriainingSave { heroMiniId = 999, trainingPowers = powers });
        Recv(CmdCode.HERO_RESET_TRAINING, new S2CTriainingReset { heroMiniId = 999 });
        Assert.Equal(0, n);
        // Saving for the real hero copies both powers into its list, and the reset after it
        // empties the list again.
        Recv(CmdCode.HERO_SAVE_TRAINING, new S2CTriainingSave { heroMiniId = hero.RoleID, trainingPowers = powers });
        Assert.Equal(2, hero.TrainingPowerList.Count);
        Recv(CmdCode.HERO_RESET_TRAINING, new S2CTriainingReset { heroMiniId = hero.RoleID });
        Assert.Empty(hero.TrainingPowerList);
        Assert.Equal(2, n);
    }

    [Fact]
    public void SkillsAndBuildingsUpdateResetAndRemove()
    {
        GameHero hero = LocalTests.StartGame();
        h.SkillResetResult += Up;
        h.SkillOperateResult += Up;
        h.SkillLearnResult += Up;
        h.BuildingUpgradeResult += Up;
        h.BuildingRemoveResult += Up;

        // Two updates for two model ids add two skills, each at the level its message gives.
        Recv(CmdCode.HERO_SKILL_UPDATE, new S2CHeroSkillUpdate { skill = new HeroSkill { heroMiniId = hero.RoleID, modelId = 10012, level = 2 } });
        Recv(CmdCode.HERO_SKILL_UPDATE, new S2CHeroSkillUpdate { skill = new HeroSkill { heroMiniId = hero.RoleID, modelId = 10013, level = 1 } });
        Assert.Equal(2, hero.GetSkillById(10012).BaseLevel);
        Assert.Equal(1, hero.GetSkillById(10013).BaseLevel);
        // An empty reset has no skill to name a hero, so it is dropped; a reset naming only hero
        // 999 is dropped too, and n stays 0.
        Recv(CmdCode.HERO_SKILL_RESET, new S2CHeroSkillReset());                   // no skill names no hero: dropped
        Recv(CmdCode.HERO_SKILL_RESET, new S2CHeroSkillReset { skills = { new HeroSkill { heroMiniId = 999, modelId = 10011, level = 1 } } });
        Assert.Equal(0, n);
        // A reset for the hero replaces its whole skill list, so 10012 and 10013 are gone and only
        // 10011 and 10016 remain, in order.
        Recv(CmdCode.HERO_SKILL_RESET, new S2CHeroSkillReset { skills = {
            new HeroSkill { heroMiniId = hero.RoleID, modelId = 10011, level = 1 }, new HeroSkill { heroMiniId = hero.RoleID, modelId = 10016, level = 1 } } });
        Assert.Equal(new[] { 10011, 10016 }, hero.GetSkillList().Keys);
        Result(CmdCode.HERO_SKILL_SET_POS);
        Result(CmdCode.HERO_SKILL_LEARN);

        // Guild skills are keyed by position: the second update at position 7 replaces the first,
        // so level 2 is read back.
        Recv(CmdCode.GUILD_SKILL_UPDATE, new S2CGuildSkillUpdate { skill = new Proto_JavaNet.GuildSkill { position = 7, modelId = 90001, level = 1 } });
        Recv(CmdCode.GUILD_SKILL_UPDATE, new S2CGuildSkillUpdate { skill = new Proto_JavaNet.GuildSkill { position = 7, modelId = 90001, level = 2 } });
        Assert.Equal(2, GameWorld.MyGuild.GetSkillByPos(7).BaseLevel);
        Result(CmdCode.GUILD_SKILL_LEARN);
        // Deleting by position leaves nothing there, so the lookup gives null.
        Recv(CmdCode.GUILD_SKILL_DELETE, new S2CGuildSkillDelete { position = 7 });
        Assert.Null(GameWorld.MyGuild.GetSkillByPos(7));
        // Five events were raised: the skill reset, the two skill results, the guild skill result
        // and the delete.
        Assert.Equal(5, n);
    }

    [Fact]
    public void ItemsArriveChangeLeaveAndEachResultRaisesItsEvent()
    {
        LocalTests.StartGame();
        GameGuild guild = GameWorld.MyGuild;
        // The start game already holds items, so counts are checked relative to this base.
        int items = guild.ItemList.Count;
        int page = -1;
        h.QuestStoreItemList += c => page = c;

        // The item list message adds its items to the guild, and the quest store event gets 2
        // here, matching the two items sent.
        Recv(5001, new S2CItemList { items = { NetItem(901, 2001, 1), NetItem(902, 3101, 3) } });
        Assert.Equal(2, page);
        // Two more items are added, so the guild now has items + 4, and item 903 is found by its
        // id with its model id.
        Recv(5004, new S2CItemAdd { items = { NetItem(903, 4001, 2), NetItem(904, 5001, 1) } });
        Assert.Equal(items + 4, guild.ItemList.Count);
        Assert.Equal(4001, guild.GetItem(903).ItemID);
        // Updates match items by id: 902's count becomes 7, and 999 matches nothing, so it is not
        // added.
        Recv(CmdCode.ITEM_UPDATE, new S2CItemUpdate { items = { new Item { id = 902, count = 7 }, new Item { id = 999, count = 1 } } });
        Assert.Equal(7, guild.GetItem(902).Count);
        Assert.Null(guild.GetItem(999));
        // Deleting 901 and 903 takes two of the four added items away, leaving items + 2.
        Recv(CmdCode.ITEM_DELETE, new S2CItemDelete { deleteIds = { 901, 903 } });
        Assert.Equal(items + 2, guild.ItemList.Count);
        Assert.Null(guild.GetItem(901));

        // Each lambda subscribes the handler it is given to one item result event, so Up can be
        // attached to all ten in one loop.
        foreach (var e in new Action<Action>[] { a => h.ItemEquipResult += a, a => h.ItemUnEquipResult += a, a => h.ItemSellResult += a,
            a => h.ItemIntensifyResult += a, a => h.ItemInlayResult += a, a => h.ItemInlayReplaceResult += a, a => h.ItemDecomResult += a,
            a => h.ItemIndentifyResult += a, a => h.ItemUseResult += a, a => h.ItemComposeResult += a })
            e(Up);
        foreach (CmdCode cmd in new[] { CmdCode.ITEM_EQUIP, CmdCode.ITEM_EQUIP_AUTO, CmdCode.ITEM_UNLOAD, CmdCode.ITEM_SELL, CmdCode.ITEM_INLAY_REPICK_GEM,
            CmdCode.ITEM_RESOLVE, CmdCode.ITEM_IDENTIFY, CmdCode.ITEM_COMPOSITEN, CmdCode.ITEM_USE, CmdCode.ITEM_CLEAN_NEW_TAG })
            Result(cmd);
        // The strengthen and inlay replies come as their own messages, not as common results. With
        // the ten results above they bring n to 11.
        Recv(CmdCode.ITEM_STRONGHOLD_EQUIP, new S2CItemStrengthen { itemId = { 902, 904 }, isToMaxLevel = true });
        Recv(CmdCode.ITEM_INLAY_GEM, new S2CItemInlay { itemId = 902, isSuccess = true });
        Assert.Equal(11, n);
    }

    [Fact]
    public void ShopListsBuysAndRefreshes()
    {
        LocalTests.StartGame();
        List<ShopItem> listed = null;
        ShopData shop = null;
        // The listing event gives both the converted items, in the order sent, and the shop data
        // with its refresh time.
        h.ShopItemListResult += (list, data) => { listed = list; shop = data; };
        int goodwill = 0;
        ShopGoodWillRewardShow reward = null;
        h.ShopItemBuyResult += (g, r) => { goodwill = g; reward = r; };
        ShopItem refreshed = null;
        h.ShopItemRefreshResult += i => { refreshed = i; n++; };

        Recv(CmdCode.ENTER_SHOP, new S2CShopList { shopId = 2, goodwill = 10, refurbishIimeSec = 300, items = {
            new Proto_JavaNet.ShopItem { itemId = 2001, price = 50, totalNow = 1 }, new Proto_JavaNet.ShopItem { itemId = 4001, price = 5 } } });
        Assert.Equal(new[] { 2001, 4001 }, listed.ConvertAll(i => i.ItemID));
        Assert.Equal(300, shop.refurbishIimeSec);
        // The buy updates the listed item's personal count in place, so listed[1] shows 2. The buy
        // event also gets the new goodwill and a reward object even when no reward is sent.
        Recv(CmdCode.SHOP_ITEM_BUY, new S2CShopBuy { shopId = 2, itemId = 4001, totalNow = 3, personalNow = 2, goodwill = 12 });
        Assert.Equal(12, goodwill);
        Assert.Equal(0, reward.money1);                                              // no goodwill reward sent
        Assert.Equal(2, listed[1].PersonalNow);
        // Here the shop id is left at zero, yet the buy still finds item 4001 and passes the
        // goodwill reward's money1 of 30.
        Recv(CmdCode.SHOP_ITEM_BUY, new S2CShopBuy { itemId = 4001, goodwill = 20, goodWillObj = new GoodWillObj { money1 = 30, money3 = 1 } });
        Assert.Equal(30, reward.money1);
        // A refresh sets the total of the listed item in place, so listed[0] shows 9.
        Recv(CmdCode.SHOP_ITEM_REFRESH, new S2CShopItemRefresh { itemId = 2001, totalNow = 9 });
        Assert.Equal(9, listed[0].TotalNow);
        // An id not in the list still raises the refresh event, with null: n reaches 2 from both
        // refreshes while refreshed ends null.
        Recv(CmdCode.SHOP_ITEM_REFRESH, new S2CShopItemRefresh { itemId = 777, totalNow = 9 });  // not listed
        Assert.Null(refreshed);
        Assert.Equal(2, n);
    }

    [Fact]
    public void HuntSandMapAchievementsActivitiesAndMissions()
    {
        GameHero hero = LocalTests.StartGame();
        MissionHuntData hunt = null;
        h.EnterHuntMissionResult += d => hunt = d;
        h.HuntMissionUpdateResult += d => { hunt = d; n++; };
        h.SandMapPointList += Up;
        List<Achievement> achis = null, next = null;
        h.AchievementListResult += l => achis = l;
        h.AchievementRewardResult += (got, show) => { achis = got; next = show; };
        List<Activity> changed = null;
        // The activity list handler stores the shown activities, so the reward message below can
        // tell which ids are shown.
        h.ActivityListResult += l => Activity.SetActivityShowList(l);               // as the activity screen keeps it
        h.ActivityRewardResult += (c, all) => changed = c;
        List<Raid> raids = null;
        h.RaidListResult += l => raids = l;

        // Entering the hunt looks up the captain by the id sent, so GetHuntCaptain returns the
        // same hero object.
        Recv(CmdCode.ENTER_HUNT, new S2CEnterHunting { probeCount = 5, points = 10, captainId = hero.RoleID });
        Assert.Same(hero, MissionHuntData.GetHuntCaptain());
        Recv(CmdCode.PROBE_HUNT, new S2CProbeHunting { huntId = 3, probeCount = 4 });
        // The update's hunt id of 0 and points of 25 replace the hunt's own, while the probe count
        // of 4 from the probe message stays.
        Recv(CmdCode.HUNT_UPDATE, new S2CHuntUpdate { huntId = 0, points = 25 });
        Assert.Equal(new[] { 0, 4, 25 }, new[] { hunt.HuntID, hunt.ProbeCount, hunt.Points });

        // Point 1 arrives unmet and point 2 met; the second message marks point 1 met, so both end
        // up held.
        Recv(CmdCode.SCENE_ZNM_MAP_KNOW_NEW_ONE_RES, new S2CGetWorldMap { worldMapInfo = { new WorldMapInfo { id = 1 }, new WorldMapInfo { id = 2, isMeet = true } } });
        Recv(CmdCode.SCENE_ZNM_MAP_KNOW_NEW_ONE_RES, new S2CGetWorldMap { worldMapInfo = { new WorldMapInfo { id = 1, isMeet = true } } });
        Assert.True(SandMapPoint.SandMapPointList[1].IsHave && SandMapPoint.SandMapPointList[2].IsHave);
        Assert.Equal(4, n);

        // Status 1 makes an achievement complete; the amount is carried too.
        Recv(CmdCode.ACHIEVEMENT_LIST, new S2CAchievementList { achievementks = { new AchievementObj { id = 1, status = 1, amount = 3 }, new AchievementObj { id = 2 } } });
        Assert.True(achis[0].isComplete);
        // The receive message replaces the list with the received achievements, where status 2
        // means the reward was taken, and passes the next ones separately.
        Recv(CmdCode.ACHIEVEMENT_RECEIVE, new S2CAchievementReceive { receivedAchievementks = { new AchievementObj { id = 1, status = 2 } }, nextAchievementks = { new AchievementObj { id = 3 } } });
        Assert.True(Assert.Single(achis).isReceiveReward);
        Assert.Single(next);

        // The activity table comes as the server's test data.
        byte[] table = System.Text.Encoding.UTF8.GetBytes("id|...\n1|Login||0|||||0|1|0|0|0|0|0|0|0|0\n2|Raid||0|||||0|5|0|0|0|0|0|0|0|0\n");
        // The table arrives as a named file under T_TABLE_UPDATE and is loaded as the activity
        // table before any activity message needs its rows.
        Recv(CmdCode.T_TABLE_UPDATE, new S2CUpdateDefine { datas = { new DefineMeg { fileName = "activity.xls", data = table } } });
        Recv(CmdCode.ACTIVITY_LIST, new S2CActivityList { activitys = { new ActivityObj { id = 1 }, new ActivityObj { id = 2 } } });
        // Only ids in the shown list come back as changed, so 2 is kept and 9 is dropped.
        Recv(CmdCode.ACTIVITY_RECEIVE, new S2CActivityReceive { activitys = { new ActivityObj { id = 2, status = 1, amount = 4 }, new ActivityObj { id = 9 } } });
        Assert.Equal(2, Assert.Single(changed).ActivityID);                          // 9 is not shown: skipped

        // The first raid of the loaded table, so the task below names a raid that exists.
        int raidID = Raid.GetAllRaidList()[0].RaidID;
        // Tasks are matched to raids by pointsid; 99999 names no raid and is left out, so the list
        // has the one raid.
        Recv(CmdCode.PK_NOTIFY_PK_TASKS, new S2CTaskList { tasks = { new TaskObj { pointsid = raidID, finishedTimes = 2, maxRating = 3 }, new TaskObj { pointsid = 99999 } } });
        Assert.Equal(raidID, Assert.Single(raids).RaidID);
    }

    static ScenePlayer Player(long id, string name)
    {
        // A full scene player with a fighting hero, as the city messages need to build a guild for
        // each player.
        return new ScenePlayer { playerId = id, name = name, level = 3, status = 0, gx = 4, gy = 5, fightHero = new HeroBase { miniId = 1, tableId = 1001, level = 3 } };
    }

    [Fact]
    public void CityPlayersLinesAndTeam()
    {
        LocalTests.StartGame();
        // The guild's global id, used below as this player's id in the team messages.
        long me = GameWorld.MyGuild.GlobalID;
        h.EnterSceneCity += Up;
        h.ExitSceneCity += Up;
        h.CityLineList += Up;
        GameGuild joined = null;
        h.MapPlayerIn += g => joined = g;
        h.MapPlayerOut += Up;
        h.TeamCreate += Up;
        h.TeamPlayerIn += Up;
        h.TeamPlayerOut += Up;
        h.TeamLeaderChange += Up;
        h.TeamDisband += t => n++;

        Recv(CmdCode.SCENE_REFURBISH, new S2CSceneRefurbish { sceneType = (int)e_type_scene.City, sceneData = new SceneData { sceneCityId = 2, players = { Player(20, "Ann") } } });
        Recv(CmdCode.SCENE_MAP_ENTER, new S2CEnterMap { data = new SceneData { sceneCityId = 3, sceneLineId = 1, players = { Player(21, "Bob"), Player(22, "Cid") } } });
        SceneCity city = SceneCity.scene_city;
        Assert.Equal(3, city.CityID);
        Assert.Equal(new long[] { 21, 22 }, city.NearList.Keys);
        // A player joining the map is added to the near list and passed to the event as a guild
        // with the player's name.
        Recv(CmdCode.SCENE_MAP_PLAYER_ENTER, new S2CMapNoticePlayerIn { player = Player(23, "Dee") });
        Assert.Equal("Dee", joined.Name);
        // After 21 leaves, the change for 22 updates its state to 2 and the change for 99 matches
        // no one, so the near list is 22 and 23.
        Recv(CmdCode.SCENE_MAP_PLAYER_LEAVE, new S2CMapNoticePlayerOut { playerId = 21 });
        Recv(CmdCode.SCENE_MAP_PLAYER_CHANGE, new S2CMapNoticePlayerChange { players = { new ScenePlayer { playerId = 22, status = 2 }, new ScenePlayer { playerId = 99 } } });
        Assert.Equal(new long[] { 22, 23 }, city.NearList.Keys);
        Assert.Equal(2, city.NearList[22].state);
        // The line list replaces the city's lines with the two sent.
        Recv(CmdCode.SCENE_CHANGE_SCENE_LIST, new S2CCityLineList { lines = { new Proto_JavaNet.SceneLine { id = 1, name = "Line 1" }, new Proto_JavaNet.SceneLine { id = 2, name = "Line 2" } } });
        Assert.Equal(2, city.LineList.Count);

        // The team is built from the message's players, this player and 22, with this player as
        // captain.
        Recv(CmdCode.SCENE_TEAM_CREATE, new S2CTeamUpdateAll { myTeam = new Team { captainPlayerId = me, players = { new ScenePlayer { playerId = me }, Player(22, "Cid") } } });
        // 23 joins, takes the lead, then 22 leaves, so the team is this player and 23 with 23 as
        // leader.
        Recv(CmdCode.SCENE_TEAM_ADD_MEMBER, new S2CTeamPlayerIn { player = Player(23, "Dee") });
        Recv(CmdCode.SCENE_TEAM_CHANGE_LEADER, new S2CTeamUpdateCaptain { playerId = 23 });
        Recv(CmdCode.SCENE_TEAM_EXIT, new S2CTeamPlayerOut { playerId = 22 });
        Assert.Equal(new long[] { me, 23 }, city.TeamMemberList.Keys);
        Assert.Equal("Dee", city.TeamLeader().Name);
        // Disbanding clears the team's members; the disband event's count and the other eight
        // events bring n to 10.
        Recv(CmdCode.SCENE_TEAM_DISBAND, new S2CTeamDisband { type = 1 });
        Assert.Empty(city.TeamMemberList);
        Result(CmdCode.SCENE_MAP_LEAVE);
        Assert.Equal(10, n);
    }

    [Fact]
    public void ArenaEnterAndRanking()
    {
        GameHero hero = LocalTests.StartGame();
        // The reward table comes as the server's test data before the arena is first entered.
        byte[] table = System.Text.Encoding.UTF8.GetBytes("id|ranking|item1|amount1|item2|amount2|item3|amount3|money2|money3|money4|money5\n1|10|3001|5|0|0|0|0|100|0|0|0\n2|50|3101|2|4001|3|2001|1|50|0|0|0\n");
        // The arena reward table has to be loaded before entering, since entering builds the
        // reward ranges from it.
        Recv(CmdCode.T_TABLE_UPDATE, new S2CUpdateDefine { datas = { new DefineMeg { fileName = "arena_reward_rank.xls", data = table } } });
        ArenaData arena = null;
        h.EnterArenaResult += d => arena = d;
        h.GetArenaRankListResult += d => n++;
        h.QuitArenaApplyResult += Up;

        // Entering fills the arena data from the message and looks up the arena hero by the id
        // sent.
        Recv(CmdCode.ENTER_COLOSEUM, new S2CEnterColiseum { rank = 12, highRank = 8, coliseumScores = 300, isOpen = true, pkCount = 2, heroId = hero.RoleID });
        Assert.Equal(new[] { 12, 8, 300, 2 }, new[] { arena.Rank, arena.RankMax, arena.ArenaScores, arena.PKCount });
        Assert.Same(hero, ArenaData.ArenaHero);
        RankRewardData second = arena.RankRewardList[1];
        Assert.Equal(new[] { 11, 50 }, new[] { second.StartRangeID, second.EndRangeID });
        // The row's first item is 3101 with amount 2; item fields with a zero id are not part of
        // this row, so its three items are all real.
        Assert.Equal(2, second.RewardItemList[0].Count);
        // Each of the row's three item rewards, then its money.
        Assert.Equal(new[] { 3101, 4001, 2001 }, second.RewardItemList.ConvertAll(i => i.ItemID).ToArray());
        Assert.Equal(new[] { 3, 1, 50 }, new[] { second.RewardItemList[1].Count, second.RewardItemList[2].Count, second.RewardMoney2 });
        // The rank message fills the top list and the near list of the same arena data, two
        // entries and one.
        Recv(CmdCode.COLOSEUM_RANK, new S2CEnterColiseumRank { top20 = { new RankInfo { rankId = 1, name = "Top" }, new RankInfo { rankId = 2 } }, nearRank = { new RankInfo { rankId = 12, name = "Me" } } });
        Assert.Equal(2, arena.RankListTop20.Count);
        Assert.Equal("Me", Assert.Single(arena.RankListNearMe).Name);
        // The apply result is counted by nothing here; the two events that add to n are the rank
        // list and the quit result.
        Result(CmdCode.APPLY_COLISEUM);
        Result(CmdCode.QUIT_APPLY_COLISEUM);
        Assert.Equal(2, n);
    }

    [Fact]
    public void ChatFriendsAndCountry()
    {
        LocalTests.StartGame();
        List<ChatMsg> chat = null;
        h.ChatReciveNotify += l => chat = l;
        List<GameGuild> friends = null, found = null;
        h.GetFriendListResult += l => friends = l;
        h.SearchFriendListResult += l => found = l;
        h.AddFriendResult += Up;
        h.DeleteFriendResult += Up;
        h.ShieldFriendResult += Up;
        h.OffShieldFriendResult += Up;
        Country country = null;
        h.GetCountryResult += c => country = c;
        CountryMember member = null;
        h.GetCountryMemberResult += m => member = m;

        // The chat status message updates the chat count and raises no event that is watched.
        Recv(CmdCode.CHAT_STATUS, new S2CChatResultMsg { chatCount = 3 });
        // Both messages come back as one list in order, and the last one is also the newest in the
        // chat cache.
        Recv(CmdCode.CHAT_COMMON_MSG, new S2CChatCommonMsg { charMsgInfo = {
            new ChatMsgInfo { chatType = 1, sendMsgName = "Ann", textMsgContent = "hi" }, new ChatMsgInfo { chatType = 1, sendMsgName = "Bob", textMsgContent = "yo" } } });
        Assert.Equal(new[] { "hi", "yo" }, chat.ConvertAll(c => c.Text));
        Assert.Same(chat[1], ChatMsg.GetCacheChatList()[ChatMsg.GetCacheChatList().Count - 1]);

        // The friend list sets the maximum as a static, and each friend becomes a guild whose
        // GlobalID is the player id.
        Recv(CmdCode.FRIEND_LIST, new S2CGetFriendList { maxFriendNum = 30, friends = { new FriendInfo { playerId = 7, name = "Ann", level = 4 }, new FriendInfo { playerId = 8, name = "Bob" } } });
        Assert.Equal(30, Friend.maxFriendNum);
        Assert.Equal(new[] { 7L, 4L }, new[] { friends[0].GlobalID, friends[0].Level });
        // An empty search gives an empty list, not null, to the search event.
        Recv(CmdCode.FRIEND_FIND, new S2CFindFriendList());
        Assert.Empty(found);
        foreach (CmdCode cmd in new[] { CmdCode.FRIEND_ADD, CmdCode.FRIEND_DELETE, CmdCode.FRIEND_SHIELD, CmdCode.FRIEND_OFF_SHIELD })
            Result(cmd);
        Assert.Equal(4, n);

        // Country and member info come in separate messages, each raising its own event.
        Recv(CmdCode.GET_COUNTRY_INFO, new S2CCountryInfo { countryId = 2, kingName = "Rex", memberCount = 40 });
        Recv(CmdCode.GET_COUNTRY_MEMBER_INFO, new S2CCountryMemberInfo { countryId = 2, rank = (int)e_type_country_rank.TITLE_OFFICER });
        Assert.Equal("Rex", country.KingName);
        Assert.Equal(e_type_country_rank.TITLE_OFFICER, member.Rank);
    }

    [Fact]
    public void ExchangeGoodsOrdersAndStall()
    {
        LocalTests.StartGame();
        List<Goods> goods = null;
        int all = 0;
        h.SubmitSellGoodsResult += l => goods = l;
        h.FindMySellGoodsResult += l => goods = l;
        h.FindSellGoodsResult += (c, l) => { all = c; goods = l; };
        h.FindSellGoodsByIdResult += g => goods = new List<Goods> { g };
        h.GetPurchasePriceResult += p => all = p;
        List<Order> orders = null;
        h.SubmitOrderResult += l => orders = l;
        h.FindMyOrderResult += l => orders = l;
        h.FindOrdersResult += (c, l) => { all = c; orders = l; };
        h.FindOrderByIdResult += o => orders = new List<Order> { o };
        List<StallGoods> stall = null;
        h.FindStallGoodsListResult += l => stall = l;
        List<SellLog> logs = null;
        h.StallGetLogResult += l => logs = l;
        int[] end = null;
        h.StallEndResult += (count, money) => end = new[] { count, money };
        object[] bought = null;
        h.StallGoodsBoughtNotify += (log, over, count, money) => bought = new object[] { log.PlayerName, over, count, money };
        foreach (var e in new Action<Action>[] { a => h.RetrieveSellGoodsResult += a, a => h.BuySellGoodsResult += a, a => h.RetrieveOrderResult += a,
            a => h.ProvideGoodsResult += a, a => h.StallGoodsBuyResult += a, a => h.StallStartResult += a })
            e(Up);
        // Two wire goods with nested items, reused by several sell messages below.
        var two = new List<Proto_JavaNet.Goods> { new Proto_JavaNet.Goods { id = 1, item = NetItem(11, 2001, 1), price = 90 }, new Proto_JavaNet.Goods { id = 2, item = NetItem(12, 3101, 5), price = 10 } };

        // Submitting passes the goods converted, each with its item's model id.
        Recv(CmdCode.EXCHANGE_SELL_SUBMIT, new S2CSellSubmit { goodsList = two });
        Assert.Equal(new[] { 2001, 3101 }, goods.ConvertAll(g => g.Item.ItemID));
        // An empty reply to the search for this player's goods gives an empty list.
        Recv(CmdCode.EXCHANGE_SELL_FIND_MY_GOODS, new S2CSellMyList());
        Assert.Empty(goods);
        // The search passes the total count of goods separately from the goods in this page, 12
        // against two.
        Recv(CmdCode.EXCHANGE_SELL_FIND, new S2CFindGoods { allCount = 12, goodsList = two });
        Assert.Equal(new[] { 12, 10 }, new[] { all, goods[1].Price });
        // Finding one goods by id wraps the single result in a list here, so goods[0] is the goods
        // with count 5.
        Recv(CmdCode.EXCHANGE_FIND_SELL_BY_ID, new S2CFindGoodsById { goods = two[1] });
        Assert.Equal(5, goods[0].Item.Count);
        Recv(CmdCode.EXCHANGG_BUY_PRICE, new S2CGetPurchasePrice { price = 33 });
        Assert.Equal(33, all);

        // Two purchase orders reused by every order message below.
        var orderList = new List<PurchaseOrder> { new PurchaseOrder { id = 5, itemModelId = 3101, count = 10, price = 8 }, new PurchaseOrder { id = 6, itemModelId = 4001, count = 1, price = 40 } };
        Recv(CmdCode.EXCHANGE_BUY_SUBMIT, new S2COrderSubmit { orders = orderList });
        Assert.Equal(new[] { 3101, 10, 8 }, new[] { orders[0].ItemID, orders[0].Count, orders[0].Price });
        Recv(CmdCode.EXCHANGE_BUY_FIND_MY_GOODS, new S2COrderMyList { orders = orderList });
        Recv(CmdCode.EXCHANGE_BUY_FIND, new S2CFindOrder { allCount = 7, orders = orderList });
        Assert.Equal(7, all);
        // Finding one order by id passes that order, so the list built from it holds only order 6.
        Recv(CmdCode.EXCHANGE_FIND_BUY_BY_ID, new S2CFindOrderById { order = orderList[1] });
        Assert.Equal(6, orders[0].Id);

        Recv(CmdCode.ITEM_STALL_GOODS_LIST_UPDATE, new S2CStallGoodsList { goodsList = {
            new Proto_JavaNet.StallGoods { id = 1, item = NetItem(13, 4001, 2), price = 15 }, new Proto_JavaNet.StallGoods { id = 2, item = NetItem(14, 5001, 1), price = 60 } } });
        Assert.Equal(new[] { 15, 60 }, stall.ConvertAll(g => g.Price));
        // Sell logs carry buyer, item, count and money; the second log has only a name and is
        // still listed.
        Recv(CmdCode.ITEM_STALL_LOG, new S2CStallGetLog { logs = { new StallSellLog { playerName = "Ann", itemModelId = 4001, count = 2, money1 = 30 }, new StallSellLog { playerName = "Bob" } } });
        Assert.Equal(new[] { 4001, 2, 30 }, new[] { logs[0].ItemID, logs[0].Count, logs[0].Money });
        // This raw code carries a notice that a stall goods item was bought, with the buyer,
        // whether the stall is over, and the stall's totals.
        Recv(5206, new S2CStallNotice { log = new StallSellLog { playerName = "Cid", money1 = 60 }, isOver = true, allSellCount = 3, allMoney1 = 90 });
        Assert.Equal(new object[] { "Cid", true, 3, 90 }, bought);
        // Ending the stall passes the sold count and the money, in that order.
        Recv(CmdCode.ITEM_STALL_OVER, new S2CStallEnd { allMoney1 = 90, allSellCount = 3 });
        Assert.Equal(new[] { 3, 90 }, end);
        foreach (CmdCode cmd in new[] { CmdCode.ITEM_EXCHANGE_RETRIEVE_SELLGOODS, CmdCode.ITEM_EXCHANGE_BUY_SELLGOODS, CmdCode.ITEM_EXCHANGE_CANCEL_PURCHASEGOODS,
            CmdCode.ITEM_EXCHANGE_PROVIDE_PURCHASEGOODS, CmdCode.ITEM_STALL_BUY_GOODS, CmdCode.ITEM_STALL_START })
            Result(cmd);
        Assert.Equal(6, n);
    }

    [Fact]
    public void MailListDetailCountsAttachmentsAndResults()
    {
        LocalTests.StartGame();
        int[] counts = null;
        List<MailBase> mails = null;
        // The mail list event gets the total, the mails and the new count; they are saved as total
        // then new.
        h.FindMailListResult += (all, list, fresh) => { counts = new[] { all, fresh }; mails = list; };
        Mail read = null;
        h.GetMailDetailResult += m => read = m;
        object[] notice = null;
        h.NewMailNoticeResult += (id, sender) => notice = new object[] { id, sender };
        List<ActorItem> attached = null;
        List<long> ids = null;
        // Adds the money1 of the extraction to n, so the 100 sent makes the count reach 104 with
        // the four results below.
        h.ExtractAttachmentByTypeResult += (i, m1, m2, m3, elite, prestige, items) => { ids = i; attached = items; n += m1; };
        Dictionary<e_type_MAIL, MailStatusNum> nums = null;
        h.GetMailNumResult += d => nums = d;
        foreach (var e in new Action<Action>[] { a => h.GetAttachmentResult += a, a => h.SendPlayerMailResult += a, a => h.SendGmMailResult += a, a => h.DeleteMailResult += a })
            e(Up);
        // A reward mail with attachment status 1, which reads back as the normal attachment
        // status.
        var mail = new Proto_JavaNet.MailBase { id = 41, type = (int)e_type_MAIL.MAIL_TYPE_REWARD, appendixStatus = 1, title = "Prize", senderName = "GM" };

        // The second mail has status 1, which reads back as read, and no title, which reads back
        // as an empty string.
        Recv(CmdCode.MAIL_QUERY_ALL, new S2CMailList { allCount = 9, newCount = 2, mails = { mail, new Proto_JavaNet.MailBase { id = 42, status = 1 } } });
        Assert.Equal(new[] { 9, 2 }, counts);
        Assert.Equal(new[] { "Prize", "" }, mails.ConvertAll(m => m.Title));
        Assert.Equal(e_type_MAIL_APPENDIX_STATUS.MAIL_APPENDIX_NORMAL, mails[0].AppendixStatus);
        Assert.Equal(e_type_MAIL_STATUS.MAIL_STATUS_READ, mails[1].Status);
        // Reading a mail keeps its id and type, adds the content and converts each attached item.
        Recv(CmdCode.MAIL_READ, new S2CReadMail { mail = mail, content = "Well done", items = { new MailItem { itemModelId = 3001, itemCount = 2 }, new MailItem { itemModelId = 4001, itemCount = 1 } } });
        Assert.Equal(new object[] { 41L, e_type_MAIL.MAIL_TYPE_REWARD, "Well done", 2 }, new object[] { read.Id, read.MailType, read.Content, read.ItemList[0].Count });
        Recv(CmdCode.MAIL_NEW_MSG_NOTICE, new S2CNewMailNotice { id = 43, senderName = "Ann" });
        Assert.Equal(new object[] { 43L, "Ann" }, notice);
        // Extraction passes the mail ids, the money and the items it gave.
        Recv(CmdCode.MAIL_EXTRACT_ATTACHMENT_BY_TYPE, new S2CExtractAttachmentByType { ids = { 41, 44 }, giveMoney1 = 100, items = { new MailItem { itemModelId = 3001, itemCount = 2 } } });
        Assert.Equal(new long[] { 41, 44 }, ids);
        Assert.Equal(3001, Assert.Single(attached).ItemID);
        // Counts of one type add up.
        Recv(CmdCode.MAIL_GET_NUM_BY_TYPE, new S2CMailGetNum { nums = { new MailNumObj { type = 0, newNum = 1, allNum = 3 }, new MailNumObj { type = 4, allNum = 2 }, new MailNumObj { type = 0, newNum = 2, allNum = 2 } } });
        // Type 0 is the system type: its two entries give new 1 + 2 = 3 and all 3 + 2 = 5, while
        // type 4 keeps its own entry.
        Assert.Equal(new[] { 3, 5 }, new[] { nums[e_type_MAIL.MAIL_TYPE_SYSTEM].NewNum, nums[e_type_MAIL.MAIL_TYPE_SYSTEM].AllNum });
        Assert.Equal(2, nums.Count);
        foreach (CmdCode cmd in new[] { CmdCode.MAIL_EXTRACT_ATTACHMENT, CmdCode.MAIL_SEND_PLAYER, CmdCode.MAIL_SEND_GM, CmdCode.MAIL_DELETE })
            Result(cmd);
        // 100 from the extracted money plus one for each of the four results.
        Assert.Equal(104, n);
    }

    [Fact]
    public void NoticesPushedBoxesKickAndReLogin()
    {
        LocalTests.StartGame();
        PushMessage push = null;
        h.PushMessageBox += p => push = p;
        h.PushMessageResult += Up;
        h.BattleKickNotify += Up;
        h.GameLoginResult += Up;

        // A type 4 notice shows its content in a message box.
        Recv(CmdCode.NOTICE, new S2CNoticeInfo { type = 4, title = "News", contentl = "Server restarts at noon" });
        Assert.Equal("Server restarts at noon", Notice(UIManager.MESSAGE_BOX_NAME));
        // The pushed box passes its id, content and options.
        Recv(CmdCode.NOTICE_MESSAGE_BOX, new S2CMessageBox { id = 5, contentl = "Join the war?", optionsList = { "Yes", "No" } });
        Assert.Equal(new object[] { 5, "Join the war?", 2 }, new object[] { push.Id, push.Content, push.OptionList.Count });
        Result(CmdCode.GAME_PUSH_MEASSAGE_BOX);
        // A kick message and the login result, with the push result above, make 3 events.
        Recv(CmdCode.BATTLE_KICK, new S2CCommontMsg());
        Result(CmdCode.GAME_PRIME_LOGIN);
        Assert.Equal(3, n);
        // An error names the request in its notice; a success no case handles says so in a box.
        Result(CmdCode.FRIEND_ADD, 1, "Too many friends");
        Assert.Contains("Too many friends", Notice(MessageManager.MESSAGE_INFO_NAME));
        Result(CmdCode.SHOP_ITEM_BUY);
        // A plain success for the shop buy has no event behind it here; the box names a number
        // instead of raising one, and n stays 3.
        Assert.Contains("7002", Notice(UIManager.MESSAGE_BOX_NAME));
        Assert.Equal(3, n);
    }

    [Fact]
    public void StandAloneAnswersRequestsItHasNoServerForWithAnErrorNotice()
    {
        LocalTests.StartGame();
        int items = GameWorld.MyGuild.ItemList.Count;

        // The cheat request to add an item is answered with an error naming CHEAT_ADD_ITEM, after
        // one frame.
        CClientSendMessage.SendCheatCode_AddItem(3001, 2);
        LocalTests.Frame();
        Assert.Contains("CHEAT_ADD_ITEM", Notice(MessageManager.MESSAGE_INFO_NAME));
        // Mail queries get the same kind of answer, and the guild's item count does not change.
        CClientSendMessage.SendFindMailList(e_type_MAIL.MAIL_TYPE_SYSTEM, 1, 10);
        LocalTests.Frame();
        Assert.Contains("MAIL_QUERY_ALL", Notice(MessageManager.MESSAGE_INFO_NAME));
        Assert.Equal(items, GameWorld.MyGuild.ItemList.Count);
    }
}
