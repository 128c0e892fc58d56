using System;
using System.Collections.Generic;
using Proto_JavaNet;
using UnityEngine;
using Xunit;

/// <summary>
/// Actors in a stand-alone battle entered from the board's mission 1 (a goblin and the ogre boss
/// against the fight-slot heroes): the attack chain, the attack area, a breakable, a skill after a
/// broken-off blink, the AI's chase and a server move message, run from the player's first scene. The save folder is LocalTests'.
/// </summary>
public class RoleTests : IDisposable
{
    readonly LocalTests mLocal = new LocalTests();

    public void Dispose()
    {
        // Back to the world as the exit button does, so the next test starts from there.
        if (GameWorld.GlobalBattleManager != null)
            GameWorld.GlobalBattleManager.CloseBattle();
        for (int i = 0; i < 200 && (StateTransform.IsTransform || GameWorld.GlobalBattle != null); i++)
            Frames(1);
        mLocal.Dispose();
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            EngineLoop.RunFrame(0.05f);
    }

    // A new game, a second hero (a knight unless another is given) in fight slot 2 when asked, then
    // mission 1 from the board until every role is in the scene and the battle runs; every AI is cleared.
    static MainPlayerController EnterBattle(bool iTeammate = false, int iTeammateHero = 1001)
    {
        BattleTests.StartGame();
        if (iTeammate)
        {
            GameHero teammate = Singleton<ServerHeroManager>.Instance.CreateHero(iTeammateHero);
            Singleton<ServerGuildManager>.Instance.AddNewHeroToGuild(teammate);
            LocalServer.HandleRequest(CmdCode.PRIME_SET_FIGTH_HERO, new C2SSetFithtHero { miniId = teammate.RoleID, position = 2 });
        }
        CClientSendMessage.SendEnterRoom(1);
        // Files load on other threads (WWW), so the wait gives them real time too.
        for (int i = 0; i < 1000 && !Ready(); i++)
        {
            Frames(1);
            System.Threading.Thread.Sleep(2);
        }
        Assert.True(Ready());
        foreach (GameActor actor in GameWorld.GlobalBattle.allNPCs)
            actor.ClearDataAIState();
        foreach (GameActor actor in GameWorld.GlobalBattle.allMyPlayers)
            actor.ClearDataAIState();
        return (MainPlayerController)GameWorld.GlobalBattleManager.mainPlayer;
    }

    static bool Ready()
    {
        BattleManager manager = GameWorld.GlobalBattleManager;
        if (manager == null || !manager.isBattleStart || manager.mainPlayer == null || manager.GetEvemyTeamMembers().Count == 0)
            return false;
        foreach (GameActor actor in manager.GetEvemyTeamMembers())
        {
            RoleController role = manager.GetAcotrGameObject(actor);
            if (role == null || !role.isInitFinish)
                return false;
        }
        return manager.mainPlayer.isInitFinish && manager.mainPlayer.canAttack;
    }

    static RoleController Role(GameActor actor)
    {
        return GameWorld.GlobalBattleManager.GetAcotrGameObject(actor);
    }

    static GameActor Goblin()
    {
        return GameWorld.GlobalBattle.allNPCs.Find(a => a.TableID == 20001);
    }

    static string Anim(RoleController role)
    {
        return role.GetComponent<AnimationCtrl>().currentState;
    }

    static void Place(RoleController role, float x, float z)
    {
        role.transform.position = new Vector3(x, 0, z);
        role.transform.rotation = Quaternion.identity;
    }

    [Fact]
    public void AttackChainGoesOnWhenAskedInsideTheStepAndStopsAfterIt()
    {
        MainPlayerController player = EnterBattle();

        player.PlayerAttack();
        Assert.True(player.isAttacking);
        Assert.Equal("101", Anim(player));
        Frames(4);                         // 0.2 s into the 0.5 s first step
        player.PlayerAttack();
        Frames(6);
        Assert.Equal("102", Anim(player));  // asked inside the step: the chain goes on

        Frames(10);                        // not asked again: the chain stops after step 2
        Assert.False(player.isAttacking);
        Assert.Equal(RoleController.eRoleState.Standby, player.roleState);
        Assert.Equal("Standby_1", Anim(player));

        player.PlayerAttack();             // after the window a new chain starts at step 1
        Assert.Equal("101", Anim(player));
    }

    [Fact]
    public void AttackAreaCatchesTheTargetInFrontAndMissesTheOneBehind()
    {
        MainPlayerController player = EnterBattle();
        GameActor goblin = Goblin();
        Place(player, 10, 10);
        Place(Role(goblin), 10, 11);       // the first step's box covers 0 to 2 m ahead
        Frames(2);
        int hp = goblin.CurHP;
        player.Attack(true);
        Frames(12);
        Assert.True(goblin.CurHP < hp);

        Place(player, 10, 10);
        Place(Role(goblin), 10, 8.5f);     // behind
        Frames(2);
        hp = goblin.CurHP;
        player.Attack(true);
        Frames(12);
        Assert.Equal(hp, goblin.CurHP);
    }

    [Fact]
    public void AnAttackBreaksACrateWhoseBreakEffectLoadedNothing()
    {
        MainPlayerController player = EnterBattle();
        // A second crate whose break effect names no asset: its load returns nothing.
        GameObject crate = UnityEngine.Object.Instantiate(GameObject.Find("Map1/Crate")) as GameObject;
        MapSign sign = crate.GetComponentInChildren<MapSign>();
        sign.ID = 102;
        sign.EffectID = 0;
        Place(player, 10, 10);
        crate.transform.position = new Vector3(10, 0, 11);
        Frames(2);
        player.Attack(true);
        Frames(12);
        Assert.True(crate == null);
    }

    [Fact]
    public void AHitWhileVanishedInABlinkLeavesTheNextSkillsEventsFiring()
    {
        EnterBattle(true, 1002);
        GameActor mage = Array.Find(GameWorld.GlobalBattleManager.GetPlayerTeamMembers(), a => a.TableID == 1002);
        RoleController role = Role(mage);
        GameActor goblin = Goblin();
        Place(role, 10, 10);
        Place(Role(goblin), 30, 30);
        Frames(2);

        // Blink vanishes at 0.1 s and holds its clock for 0.3 s; the goblin's club stiffens the mage then.
        Assert.True(role.UseSkill(e_type_skill_usePos.pos_roll));
        Frames(4);
        Singleton<ServerBattleManager>.Instance.DoMonsterAttack(goblin, new List<GameActor> { mage }, goblin.GetSkillById(20011), 1, null);
        Frames(1);
        Assert.Equal(RoleController.eRoleState.Stiff, role.roleState);
        Frames(40);

        // Fire Bolt's bolt leaves at 0.4 s and hits the goblin ahead.
        Place(role, 10, 10);
        Place(Role(goblin), 10, 13);
        Frames(2);
        int hp = goblin.CurHP;
        Assert.True(role.UseSkill(e_type_skill_usePos.pos_attack));
        Frames(30);
        Assert.True(goblin.CurHP < hp);
    }

    [Fact]
    public void FirstAttackAreaAddedWhileTurnedTurnsWithTheRole()
    {
        MainPlayerController player = EnterBattle();
        player.transform.rotation = Quaternion.Euler(0, 90, 0);
        List<ModelCollider> colliders = player.gameActor.GetNormalAttackFirstCollider();
        player.GetComponent<RoleTriggerController>().AddAttackFirstColliders(colliders);

        Transform area = player.transform.GetChild(player.transform.childCount - 1);
        Vector3 forward = player.transform.rotation * Quaternion.AngleAxis(colliders[0].startAngle, Vector3.up) * Vector3.forward;
        Assert.True(Vector3.Distance(forward, area.forward) < 0.01f);
    }

    // A model without motion data (no ScriptableObjectCollect) still finishes loading.
    [Fact]
    public void RoleModelWithoutMotionDataFinishesLoading()
    {
        EnterBattle();
        RoleController role = new GameObject("Bare").AddComponent<NPCController>();
        Frames(3);
        Assert.True(role.isInitFinish);
    }

    [Fact]
    public void AIPicksTheNearestTargetInSightAndChasesItOutOfReach()
    {
        MainPlayerController player = EnterBattle(true);
        RoleController goblin = Role(Goblin());
        RoleController near = Role(GameWorld.GlobalBattleManager.GetPlayerTeamMembers()[0]);
        Place(goblin, 10, 10);
        Place(near, 10, 15);               // 5 m away, in sight (12 m)
        Place(player, 10, 2);              // 8 m away the other way
        goblin.gameActor.LoadDataAIState();

        Frames(10);
        Assert.Equal(RoleController.eRoleState.Moving, goblin.roleState);
        Frames(30);
        Assert.True(Vector3.Distance(goblin.Position, near.Position) < 2f);
        Assert.True(Vector3.Distance(goblin.Position, player.Position) > 9f);
    }

    [Fact]
    public void ServerMoveMessageMovesTheActorThere()
    {
        EnterBattle();
        GameActor goblin = Goblin();
        RoleController role = Role(goblin);
        Place(role, 10, 10);
        Frames(1);
        Target target = new Target { type = goblin.RoleType, id = goblin.RoleID, guildId = goblin.GuildID, groupId = goblin.FightGameObj.group_id };

        S2CMoveNotify move = new S2CMoveNotify { target = target };
        move.points.Add(1200 << 16 | 1000);  // the packed server point (12, 10)
        LocalServer.SendResposeToClient((int)CmdCode.BATTLE_MOVE, move);
        Frames(2);
        Assert.Equal(RoleController.eRoleState.Moving, role.roleState);
        Frames(30);

        Assert.Equal(RoleController.eRoleState.Standby, role.roleState);
        Assert.True(Vector3.Distance(new Vector3(12, 0, 10), role.Position) < 0.1f);
        Assert.Equal(1200, new ServerPoint(goblin.ServerPosition).x);
    }

    // A hero whose actor has no fight state still runs its own update: it follows the stick.
    [Fact]
    public void HeroWithoutFightStateStillFollowsTheStick()
    {
        MainPlayerController player = EnterBattle();
        Place(player, 10, 10);
        player.gameActor.ClearGameFight();
        GameObject stick = GameWorld.uiRoot.transform.Find("Battle/analogStick").gameObject;
        UICamera.Press(stick, true);
        UICamera.Drag(stick, new Vector2(0, 100));
        Frames(10);
        UICamera.Press(stick, false);
        Assert.True(Vector3.Distance(new Vector3(10, 0, 10), player.Position) > 0.5f);
    }

    // An animation event's effect (FXPlayer) goes where its parameters say on the role.
    static Transform PlayFX(RoleController role, string iParameter)
    {
        TweenEventData data = role.gameObject.AddComponent<TweenEventData>();
        data.eventNames.Add("fx");
        data.parameters.Add(iParameter);
        role.gameObject.AddComponent<FXPlayer>();
        role.gameObject.SendMessage("PlayFX", "fx");
        return GameObject.Find("BrokenEffect(Clone)").transform;
    }

    [Fact]
    public void EffectOnAMissingNodeGoesOnTheRoleItself()
    {
        EnterBattle();
        RoleController goblin = Role(Goblin());
        Place(goblin, 10, 10);
        Transform fx = PlayFX(goblin, "2,3130001,1,0,0,1,true,Goblin/NoSuchNode,false");
        Assert.Equal(goblin.transform, fx.parent);
        Assert.True(Vector3.Distance(new Vector3(10, 0, 11), fx.position) < 0.01f);
    }

    [Fact]
    public void WorldEffectTurnsByItsRotationFromTheRole()
    {
        EnterBattle();
        RoleController goblin = Role(Goblin());
        Place(goblin, 10, 10);
        Transform fx = PlayFX(goblin, "3,3130001,1,0,0,1,false,false,0,90,0");
        Assert.True(Vector3.Distance(new Vector3(10, 0, 11), fx.position) < 0.01f);
        Assert.True(Vector3.Distance(Vector3.right, fx.forward) < 0.01f);
    }
}
