using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Proto_JavaNet;
using UnityEngine;
using Xunit;

/// <summary>
/// Stand-alone battles of mission 1 from the board to their result: the requests go through
/// CClientSendMessage to the local server, the replies through MainController.Update and
/// CClientHandleMessage to the battle and its views. The save folder is LocalTests'.
/// </summary>
public class BattleTests : IDisposable
{
    readonly LocalTests mLocal = new LocalTests();

    public void Dispose()
    {
        if (GameWorld.GlobalBattleManager != null)
            GameWorld.GlobalBattleManager.CloseBattle();
        for (int i = 0; i < 200 && (StateTransform.IsTransform || GameWorld.GlobalBattle != null); i++)
            Frame();
        mLocal.Dispose();
    }

    static void Frame()
    {
        EngineLoop.RunFrame(0.1f);
    }

    // The first scene of the player (Main drives MainController, and hands it the loaded
    // scenes), run until the guide has moved on to the world.
    internal static GameHero StartGame()
    {
        Program.LoadFirstScene();
        Frame();
        for (int i = 0; i < 50 && (Singleton<StateManager>.Instance.GetStateType() != StateManager.StateDefine.STATE_WORLD || StateTransform.IsTransform); i++)
            Frame();
        Assert.Equal(StateManager.StateDefine.STATE_WORLD, Singleton<StateManager>.Instance.GetStateType());
        return GameWorld.MyGuild.CaptainHero;
    }

    // A new game, then mission 1 until its roles are in the scene and the battle runs; the
    // monsters' AI is cleared so that only the test hits.
    static GameHero EnterBattle(out int manual)
    {
        GameHero hero = StartGame();
        manual = GameWorld.MyGuild.CurManual;
        CClientSendMessage.SendEnterRoom(1);
        // The scene's asset bundle is looked for on another thread (WWW): frames wait for it.
        for (int i = 0; i < 3000 && !(GameWorld.GlobalBattle != null && GameWorld.GlobalBattle.IsBattleStart && GameWorld.GlobalBattleManager.mainPlayer != null); i++)
        {
            Frame();
            System.Threading.Thread.Sleep(1);
        }
        Assert.True(GameWorld.GlobalBattle.IsBattleStart);
        Assert.Equal(StateManager.StateDefine.STATE_BATTLE, Singleton<StateManager>.Instance.GetStateType());
        foreach (GameActor npc in GameWorld.GlobalBattle.allNPCs)
            npc.ClearDataAIState();
        return hero;
    }

    // The hero's normal attack hitting the enemy (and the parts given), as LocalAttackRangeChecker reports it.
    static void Hit(GameHero hero, GameActor enemy, params GameNpcPart[] parts)
    {
        AttackSendData data = AttackSendData.CreateAttackSendData(ComboEventType.attackEvent, hero.GetSkillByPos(e_type_skill_usePos.pos_attack), 1, hero, Vector3.zero);
        data.AddEventAttackData(enemy, new List<GameNpcPart>(parts));
        CClientSendMessage.SendBattleEvent(data);
        Frame();
    }

    static Transform View(string name)
    {
        for (int i = 0; i < 400 && GameWorld.uiRoot.transform.Find(name) == null; i++)
            Frame();
        // Its Start fills it on the next frame.
        Frame();
        return GameWorld.uiRoot.transform.Find(name);
    }

    static void BackToBoard(Transform view)
    {
        Assert.True(UICamera.Click(view.Find("backToWorldButton").gameObject));
        for (int i = 0; i < 50 && (StateTransform.IsTransform || GameWorld.GlobalBattle != null); i++)
            Frame();
        Assert.Equal(StateManager.StateDefine.STATE_WORLD, Singleton<StateManager>.Instance.GetStateType());
        Assert.NotNull(View("Raid_StandAlone"));
    }

    // A bundle file in the save folder as a download leaves it: a zip holding one file in a
    // Resources format, or (no entry) bytes that are no bundle.
    static void WriteBundle(string bundle, string entry, string text)
    {
        string path = Path.Combine(Application.persistentDataPath, bundle + ".boundle");
        if (entry == null)
        {
            File.WriteAllText(path, text);
            return;
        }
        using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
        using (StreamWriter writer = new StreamWriter(zip.CreateEntry(entry).Open()))
            writer.Write(text);
    }

    // Bundle files are read on another thread (WWW): frames wait for them.
    static void FramesUntil(Func<bool> done)
    {
        for (int i = 0; i < 3000 && !done(); i++)
        {
            Frame();
            System.Threading.Thread.Sleep(1);
        }
    }

    [Fact]
    public void KillingTheTargetWinsWithRatingExpDropsAndCountAllSaved()
    {
        int manual;
        GameHero hero = EnterBattle(out manual);
        GameGuild guild = GameWorld.MyGuild;
        int ore = guild.GetItemCount(3101);
        GameActor goblin = GameWorld.GlobalBattle.allNPCs[0];
        GameActor ogre = GameWorld.GlobalBattle.allNPCs[1];
        Assert.Equal(800, goblin.CurHP);

        // An invincible target takes no hit; then every hit takes attack less defence.
        GameNpc serverGoblin = Singleton<ServerBattleManager>.Instance.GetMonster(goblin.RoleID);
        serverGoblin.FightGameObj.SetStateByComboTime(0, 60000);
        Hit(hero, goblin);
        Assert.Equal(800, goblin.CurHP);
        serverGoblin.FightGameObj.SetStateByComboTime(0, 0);
        Hit(hero, goblin);
        Assert.True(goblin.CurHP < 800);
        for (int i = 0; i < 100 && !goblin.IsDie; i++)
            Hit(hero, goblin);

        // The mission's target is the goblin: the ogre boss may live.
        Transform view = View("BattleVictory");
        Assert.False(ogre.IsDie);
        BattleResult result = Singleton<BattleResult>.Instance;
        Assert.True(result.IsWin());
        Assert.Equal(e_type_RaidRating.Rating_S, result.Rating);
        Assert.Equal("Victory", view.Find("labTitle").GetComponent<UILabel>().text);
        Assert.Equal("x3", view.Find("scrollObejct/items/contentTemplate(Clone)/labAmount").GetComponent<UILabel>().text);
        Assert.Equal(2, hero.Level);
        Assert.Equal(ore + 3, guild.GetItemCount(3101));
        Raid raid = Raid.GetRaidByID(1);
        Assert.Equal(1, raid.CompleteCount);
        Assert.Equal(e_type_RaidRating.Rating_S, raid.Rating);
        BackToBoard(view);

        // Continue from the save: the same progress.
        Singleton<SaveLoad>.Instance.LoadGame();
        Assert.Equal(2, GameWorld.MyGuild.CaptainHero.Level);
        Assert.Equal(ore + 3, GameWorld.MyGuild.GetItemCount(3101));
        Assert.Equal(1, Raid.GetRaidByID(1).CompleteCount);
        Assert.Equal(e_type_RaidRating.Rating_S, Raid.GetRaidByID(1).Rating);
    }

    // The new-hero reveal's stage (UIBattleNewHeroHandler passes the guild's non-captain battle
    // heroes): with none, or two of one model, its animation still ends once and frees the buttons.
    [Fact]
    public void NewHeroRevealEndsWithNoHeroAndWithTwoHeroesOfOneModel()
    {
        StartGame();
        GameHero knight1 = GameHero.CreateTableHero(1001, e_type_heroGrade.Grade_D);
        GameHero knight2 = GameHero.CreateTableHero(1001, e_type_heroGrade.Grade_D);
        foreach (List<GameHero> heroes in new[] { new List<GameHero>(), new List<GameHero> { knight1, knight2 } })
        {
            GameObject stage = new GameObject("stage");
            UIBattleNewHero3DHandler reveal = stage.AddComponent<UIBattleNewHero3DHandler>();
            reveal.anim = stage.AddComponent<UIAnimationGroup>();
            reveal.goHero = new List<GameObject> { new GameObject("hero1"), new GameObject("hero2") };
            reveal.goHero.ForEach(go => go.transform.parent = stage.transform);
            int finished = 0;
            reveal.onAnimFinish = () => finished++;
            reveal.DisplayHero(heroes, null);
            for (int i = 0; i < 20; i++)
                Frame();
            Assert.Equal(1, finished);
        }
    }

    [Fact]
    public void ADeadMonsterLeavesTheBattleAtTheSecondSyncAfterItsDeath()
    {
        int manual;
        GameHero hero = EnterBattle(out manual);
        GameActor ogre = GameWorld.GlobalBattle.allNPCs[1];
        Singleton<ServerBattleManager>.Instance.GetMonster(ogre.RoleID).CurHP = 1;
        Hit(hero, ogre);
        Assert.True(ogre.IsDie);
        for (int sync = 0; sync < 2; sync++)
        {
            Assert.Contains(ogre, GameWorld.GlobalBattle.allNPCs);
            CClientSendMessage.SendBattleSync();
            Frame();
        }
        Assert.DoesNotContain(ogre, GameWorld.GlobalBattle.allNPCs);
    }

    [Fact]
    public void ASkillHitWithoutEnoughMPLeavesTheHeroGaspingWithTheMPWarning()
    {
        int manual;
        GameHero hero = EnterBattle(out manual);
        // The replies already queued (the first sync) go first.
        Frame();
        hero.CurMP = 10;
        AttackSendData data = AttackSendData.CreateAttackSendData(ComboEventType.attackEvent, hero.GetSkillByPos(e_type_skill_usePos.pos_skill1), 1, hero, Vector3.zero);
        data.AddEventAttackData(GameWorld.GlobalBattle.allNPCs[0], new List<GameNpcPart>());
        CClientSendMessage.SendBattleEvent(data);
        Frame();
        Assert.True(hero.FightGameObj.IsGasp);
        Assert.True(GameWorld.uiRoot.transform.Find("Battle/playerMPwarningText").gameObject.activeSelf);
    }

    [Fact]
    public void EveryHeroDeadLosesWithTheFailViewAndNoReward()
    {
        int manual;
        GameHero hero = EnterBattle(out manual);
        GameActor goblin = GameWorld.GlobalBattle.allNPCs[0];
        for (int i = 0; i < 200 && !hero.IsDie; i++)
        {
            Singleton<ServerBattleManager>.Instance.DoMonsterAttack(goblin, new List<GameActor> { hero }, goblin.GetSkillById(20011), 1, null);
            Frame();
        }

        Transform view = View("BattleFail");
        Assert.False(Singleton<BattleResult>.Instance.IsWin());
        Assert.Equal("Defeat", view.Find("labTitle").GetComponent<UILabel>().text);
        Assert.Equal(0, Raid.GetRaidByID(1).CompleteCount);
        Assert.Equal(manual - 5, GameWorld.MyGuild.CurManual);
        Assert.Equal(1, hero.Level);
        BackToBoard(view);
    }

    [Fact]
    public void TimeUpLosesWithTheTimeUpView()
    {
        int manual;
        EnterBattle(out manual);
        CSVMission table = Raid.GetRaidByID(1).RaidTable;
        int limit = table.limit;
        try
        {
            // The next sync finds no time left.
            table.limit = 0;
            CClientSendMessage.SendBattleSync();
            Transform view = View("BattleTimeUp");
            Assert.NotNull(view);
            Assert.False(Singleton<BattleResult>.Instance.IsWin());
            Assert.True(GameWorld.GlobalBattleManager.battleLeftTime <= 0);
        }
        finally
        {
            table.limit = limit;
        }
    }

    [Fact]
    public void TimeSpentLockedIsNotTakenFromTheBattleTimeAfterTheUnlock()
    {
        int manual;
        EnterBattle(out manual);
        Battle battle = GameWorld.GlobalBattle;
        battle.IsBattleLock = true;
        // A second of frames while locked (the queued sync reply sets the time in the first).
        for (int i = 0; i < 10; i++)
        {
            Frame();
            System.Threading.Thread.Sleep(100);
        }
        int left = battle.RemainTime;
        battle.IsBattleLock = false;
        Frame();
        Assert.True(left - battle.RemainTime < 500);
    }

    [Fact]
    public void ExitButtonAsksAndItsConfirmLeavesForTheBoardWithoutCounting()
    {
        int manual;
        EnterBattle(out manual);
        Assert.True(UICamera.Click(View("Battle").Find("exitButton").gameObject));
        Frame();
        Frame();
        Transform dialog = GameWorld.uiRoot.transform.Find("MessageDialog");
        Assert.Equal("Leave the battle?", dialog.Find("lblMsg").GetComponent<UILabel>().text);
        Assert.True(UICamera.Click(dialog.Find("btnConfirm").gameObject));
        for (int i = 0; i < 50 && (StateTransform.IsTransform || GameWorld.GlobalBattle != null); i++)
            Frame();
        Assert.Equal(StateManager.StateDefine.STATE_WORLD, Singleton<StateManager>.Instance.GetStateType());
        Assert.Equal(0, Raid.GetRaidByID(1).CompleteCount);
        Assert.Equal(manual - 5, GameWorld.MyGuild.CurManual);
    }

    [Fact]
    public void EnteringWithoutTheManualItCostsIsRefusedWithANotice()
    {
        StartGame();
        GameWorld.MyGuild.CurManual = 4;
        CClientSendMessage.SendEnterRoom(1);
        Frame();
        Assert.Null(GameWorld.GlobalBattle);
        Assert.Equal(4, GameWorld.MyGuild.CurManual);
        Assert.Contains("8001", GameWorld.uiRoot.transform.Find(MessageManager.MESSAGE_INFO_NAME + "/lblMsg").GetComponent<UILabel>().text);
    }

    [Fact]
    public void ABatchLoadsFromABundleFileAndStartedAgainWaitsForItsNewLoads()
    {
        // As the battle's other loader: run once, then given one more asset and run again, each
        // time waited for as BattleManager.StartLoader does.
        Singleton<AssetManager>.Instance.Init();
        BatchAssetLoader batch = new BatchAssetLoader(new int[] { 3110310 });
        batch.StartLoad();
        FramesUntil(() => batch.isDone);
        WriteBundle("Sound", "UI_Confirm.txt", "from the bundle");
        AssetLoader sound = batch.AddAssetID(7200026);
        batch.Clear();
        batch.StartLoad();
        FramesUntil(() => batch.isDone);
        Assert.Equal("", batch.error);
        Assert.Equal("from the bundle", ((TextAsset)sound.asset).text);
    }

    [Fact]
    public void LoadObjectReadsABundleFileAndADamagedOneEndsEachLoadWithNothing()
    {
        Singleton<AssetManager>.Instance.Init();
        WriteBundle("Sound", "BGM_Battle.txt", "from the bundle");
        WriteBundle("Effect", null, "no bundle");
        UnityEngine.Object music = null;
        List<UnityEngine.Object> effects = new List<UnityEngine.Object>();
        // The battle music as StartBattle loads it; effects as LoadObject and the first loader do.
        Singleton<AssetManager>.Instance.LoadObject(7100001, (id, asset, data) => music = asset);
        Singleton<AssetManager>.Instance.LoadObject(3130001, (id, asset, data) => effects.Add(asset));
        AssetLoader hit = AssetLoader.CreateAssetLoader(3110090);
        hit.StartLoadAsset();
        FramesUntil(() => music != null && effects.Count != 0 && hit.isDone);
        Assert.Equal("from the bundle", ((TextAsset)music).text);
        Assert.Equal(new UnityEngine.Object[] { null }, effects);
        Assert.True(hit.isDone);
        Assert.Null(hit.asset);
        Assert.NotEmpty(hit.error);
    }

    [Fact]
    public void DamageIsAttackLessDefenceTimesSkillAndComboAtLeastOneDoubledWhenCriticalAndTheBodyLosesItOnce()
    {
        // One attack catching both of the ogre's parts: the body loses its damage once, each part too.
        int manual;
        GameHero captain = EnterBattle(out manual);
        GameNpc boss = (GameNpc)GameWorld.GlobalBattle.allNPCs[1];
        Hit(captain, boss, boss.GetBodyPartById(1), boss.GetBodyPartById(2));
        int lost = 5000 - boss.CurHP;
        Assert.True(lost > 0);
        Assert.Equal(150 - lost, boss.GetBodyPartById(1).CurrentHP);
        Assert.Equal(150 - lost, boss.GetBodyPartById(2).CurrentHP);

        GameHero hero = GameHero.CreateTableHero(1001, e_type_heroGrade.Grade_D);
        GameNpc goblin = (GameNpc)GameActor.CreateGameActor(ACTOR_TYPE.TYPE_NPC);
        goblin.TableID = 20001;
        goblin.InitParam();
        hero.CreateGameFight();
        goblin.CreateGameFight();
        int atk = hero.GetAttribute(GameActor.Attribute_Type.Atk);
        // Goblin critical 0 less toughness: never critical.
        bool critical;
        Assert.Equal(Math.Max(1, 32 - hero.GetAttribute(GameActor.Attribute_Type.Def)), ServerBattleManager.GetDamage(goblin, hero, null, 100, out critical));
        Assert.False(critical);
        // The hero: its hit times the skill's damage (Whirlwind 150%) and the combo step's 120%.
        hero.FightGameObj.AddBuff(new Buff(e_type_buff.buffType_add_critical_per, -100, 10000));
        Assert.Equal((atk - 10) * 150 / 100 * 120 / 100, ServerBattleManager.GetDamage(hero, goblin, ActorSkill.CreateActorSkill(10012, 1), 120, out critical));
        // A defence above the attack still takes 1; a sure critical doubles it.
        goblin.FightGameObj.AddBuff(new Buff(e_type_buff.buffType_add_def, 100000, 10000));
        hero.FightGameObj.AddBuff(new Buff(e_type_buff.buffType_add_critical_per, 300, 10000));
        Assert.Equal(2, ServerBattleManager.GetDamage(hero, goblin, null, 100, out critical));
        Assert.True(critical);
    }

    [Fact]
    public void NetworkedAPartUpdateFromAboveToBelowHalfPlaysThePartBreak()
    {
        int manual;
        EnterBattle(out manual);
        GameNpc boss = (GameNpc)GameWorld.GlobalBattle.allNPCs[1];
        FightObj fight = new FightObj { target = boss.GetTarget() };
        fight.parts.Add(new PartObj { partId = 1, hp = 60 });   // of 150
        S2CAttritubeNotify notify = new S2CAttritubeNotify();
        notify.fightObjs.Add(fight);
        // The client checks the parts itself only when networked (setup.xml's local="false").
        System.Reflection.FieldInfo local = typeof(SettingManager).GetField("isLocal", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        local.SetValue(Singleton<SettingManager>.Instance, false);
        try
        {
            LocalServer.SendResposeToClient((int)CmdCode.BATTLE_ATTRITUBE, notify);
            MainController.Update();
        }
        finally
        {
            local.SetValue(Singleton<SettingManager>.Instance, true);
        }
        Assert.Equal(60, boss.GetBodyPartById(1).CurrentHP);
        Assert.Equal(RoleController.eRoleState.PartDestory, GameWorld.GlobalBattleManager.GetAcotrGameObject(boss).roleState);
    }

    [Fact]
    public void RatingFollowsTheTimeUsed()
    {
        StartGame();
        Raid raid = Raid.GetRaidByID(1);
        Assert.Equal(e_type_RaidRating.Rating_S, ServerTaskManager.GetRating(raid, 60));
        Assert.Equal(e_type_RaidRating.Rating_A, ServerTaskManager.GetRating(raid, 61));
        Assert.Equal(e_type_RaidRating.Rating_B, ServerTaskManager.GetRating(raid, 120));
        Assert.Equal(e_type_RaidRating.Rating_C, ServerTaskManager.GetRating(raid, 180));
        Assert.Equal(e_type_RaidRating.Rating_D, ServerTaskManager.GetRating(raid, 181));
    }
}
