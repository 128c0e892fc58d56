/*
 * Runs one local battle at a time, keeping all of its state in the fields, which ProcessEnterRoom
 * clears. ProcessEnterRoom has to come first because it sets raid and mapObjects. It checks the
 * mission, pays its manual cost, places the heroes and spawns the map's monster groups.
 * ProcessLoadFinish then adds the breakables and starts the clock. After that, hit messages from
 * the client (ProcessBattleEvent) and monster attacks (DoMonsterAttack) go through AddHit and
 * GetDamage, and SendDamage reports them. Periodic syncs report HP and remove dead monsters.
 * CheckEnd runs after syncs and damage, and EndBattle pays out rewards, saves and sends the
 * result.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto_JavaNet;

/// <summary>
/// Battle logic of the local server (stand-alone mode): the mission's room, its fighters and their
/// HP, the damage of every hit, and the end of the battle with its rewards. The heroes are the
/// guild's own; the monsters and breakables are the server's copies, found by their ids.
/// </summary>
public class ServerBattleManager : Singleton<ServerBattleManager>
{
    /// <summary>
    /// CreateTarget sets this group id on heroes; monsters, breakables and any other actor get
    /// GROUP_MONSTER.
    /// </summary>
    public const int GROUP_HERO = 1;
    public const int GROUP_MONSTER = 2;

    /// <summary>
    /// Null until the first ProcessEnterRoom; while it is null CheckEnd returns false, so no hit is
    /// processed.
    /// </summary>
    private Raid raid;
    private GameMapObjects mapObjects;
    private long startTime;         // 战斗开始时间, 0 为未开始
    /// <summary>
    /// Set only by EndBattle or ProcessBattleLeave and cleared only by the next ProcessEnterRoom.
    /// Once set, syncs, hits and triggers are ignored.
    /// </summary>
    private bool isEnd;
    /// <summary>
    /// Kept in fight-slot order with empty slots skipped; the index also spaces the heroes at the
    /// start point.
    /// </summary>
    private List<GameHero> heroList = new List<GameHero>();
    /// <summary>
    /// Keyed by each npc's RoleID; GetMonster looks up the target id the client sends against these
    /// keys.
    /// </summary>
    private Dictionary<int, GameNpc> monsterHash = new Dictionary<int, GameNpc>();
    /// <summary>
    /// Ids of the Class_B breakables not yet destroyed. brokenCount minus its size is the number
    /// destroyed, which feeds sceneLose.
    /// </summary>
    private List<int> brokenAlive = new List<int>();
    /// <summary>
    /// Area trigger ids that have already fired; it lets each trigger fire once per battle.
    /// </summary>
    private List<int> eventDone = new List<int>();
    private Dictionary<int, int> deadSyncs = new Dictionary<int, int>();     // 怪物死后经过的同步次数
    private Dictionary<int, long> mpPaidTime = new Dictionary<int, long>();   // 技能扣MP的时间
    /// <summary>
    /// The number of breakables added at load finish; it is the divisor for sceneLose.
    /// </summary>
    private int brokenCount;
    /// <summary>
    /// Counts the parts of every monster that entered, trigger groups included. partBroken counts
    /// those brought to 0 HP, and together they give partLose.
    /// </summary>
    private int partCount;
    private int partBroken;
    /// <summary>
    /// The largest single hit dealt by a hero, critical doubling included.
    /// </summary>
    private int maxDamage;

    /// <summary>
    /// Milliseconds left of the mission's limit; the whole limit before the start.
    /// </summary>
    public int LeftTime
    {
        get
        {
            // LimitTime is in seconds. For example, 120 becomes 120000 ms.
            int limit = raid.LimitTime * 1000;
            // For example, with a 120000 ms limit and 30000 ms gone since the start, this gives
            // 90000. It is clamped at 0 once the time is over.
            return startTime == 0 ? limit : (int)Math.Max(0, limit - (Utility.CurrentTimeMillis - startTime));
        }
    }

    public GameNpc GetMonster(int id)
    {
        GameNpc npc;
        // For an unknown id TryGetValue leaves npc at its default, so the method returns null.
        monsterHash.TryGetValue(id, out npc);
        return npc;
    }

    //--------------------------------------
    //---------------消息处理 start ----------
    //--------------------------------------
    /// <summary>
    /// Enters the mission's room when its conditions are met, a try is left and the guild has the
    /// manual it costs: the battle data holds the fight-slot heroes at the map's start and the
    /// monsters of the map's groups.
    /// </summary>
    public void ProcessEnterRoom(int cmdCode, C2SEnterRoom data)
    {
        Raid enterRaid = Raid.GetRaidByID(data.pointsid);
        GameGuild guild = GameWorld.MyGuild;
        GameText text = Singleton<GameText>.Instance;
        if (enterRaid == null)
        {
            LocalServer.SendCommontError(cmdCode, "raid " + data.pointsid);
            return;
        }
        CSVMission table = enterRaid.RaidTable;
        // Only the table's second and third conditions are checked here; on failure the client
        // gets the mission's condition text.
        if (!enterRaid.CheckCondition(table.req_type2, table.req_data2, table.req_count2) || !enterRaid.CheckCondition(table.req_type3, table.req_data3, table.req_count3))
        {
            LocalServer.SendCommontError(cmdCode, enterRaid.GetConditionInfo());
            return;
        }
        // A MaxCount of 0 means there is no limit. For example, with MaxCount 3 and CompleteCount
        // 3 the error reads "… 0/3".
        if (enterRaid.MaxCount > 0 && enterRaid.CompleteCount >= enterRaid.MaxCount)
        {
            LocalServer.SendCommontError(cmdCode, text.GetText(eGameText.RemainTime) + " 0/" + enterRaid.MaxCount);
            return;
        }
        if (guild.CurManual < enterRaid.ReqManual)
        {
            LocalServer.SendCommontError(cmdCode, text.GetText(eGameText.BMP_NoEndurance));
            return;
        }
        // The map is loaded before anything is paid, so a missing map costs no manual.
        GameMapObjects objects = GameMapObjects.LoadMapObjects(enterRaid.MapID);
        if (objects == null)
        {
            LocalServer.SendCommontError(cmdCode, "map " + enterRaid.MapID);
            return;
        }
        // The manual is paid only after every check has passed, by adding its negative.
        Singleton<ServerGuildManager>.Instance.AddValue(ServerGuildManager.Attribute_type.manual, -enterRaid.ReqManual);

        // From here on the previous battle's state is replaced. brokenCount is set later, at load
        // finish.
        raid = enterRaid;
        mapObjects = objects;
        startTime = 0;
        isEnd = false;
        heroList.Clear();
        monsterHash.Clear();
        brokenAlive.Clear();
        eventDone.Clear();
        deadSyncs.Clear();
        mpPaidTime.Clear();
        partCount = partBroken = maxDamage = 0;

        BattleData battleData = new BattleData();
        battleData.taskId = raid.RaidID;
        battleData.battleType = (int)BattleType.General;
        battleData.publicDataSender = guild.GlobalID;
        // startTime was just set to 0, so this is the whole limit.
        battleData.battleLeftTime = LeftTime;
        GameHero[] heroes = guild.GetBattleHeroArray();
        for (int i = 0; i < heroes.Length; i++)
        {
            GameHero hero = heroes[i];
            // Empty fight slots come back as null and are skipped.
            if (hero == null)
            {
                continue;
            }
            // Each hero starts the battle with full HP and MP.
            hero.CurHP = hero.MaxHP;
            hero.CurMP = hero.MaxMP;
            // 英雄并排站在出生点, 每人相隔1米
            hero.SetPosition(mapObjects.StartX + heroList.Count * 100, mapObjects.StartY);
            // The hero is added after SetPosition, so the Count used for spacing is the number
            // already placed: the first stands at StartX and the second at StartX+100.
            heroList.Add(hero);
            FightObj obj = CreateFightObj(hero);
            obj.heroGrade = (int)hero.Grade;
            battleData.fightObjs.Add(obj);
        }
        foreach (NpcMonster monster in mapObjects.MonsterList)
        {
            // Each map spawn adds its group's monsters to the same list as the heroes.
            AddMonsterGroup(monster.MonsterGroupID, monster.PosX, monster.PosZ, battleData.fightObjs);
        }
        Debug.Log("#####Server消息处理: 进入关卡 raidID=" + raid.RaidID + " heroes=" + heroList.Count + " monsters=" + monsterHash.Count);
        S2CEnterRoomNotify pro = new S2CEnterRoomNotify();
        pro.battleData = battleData;
        LocalServer.SendResposeToClient(cmdCode, pro);
    }

    /// <summary>
    /// The client has loaded the battle: the map's breakables enter and the battle starts.
    /// </summary>
    public void ProcessLoadFinish(int cmdCode, C2SBattleLoadFinish data)
    {
        S2CBattleLoadFinishNotify load = new S2CBattleLoadFinishNotify();
        for (int i = 0; i < heroList.Count; i++)
        {
            // The first reply lists the role ids of the heroes only.
            load.roleId.Add(heroList[i].RoleID);
        }
        LocalServer.SendResposeToClient(cmdCode, load);

        S2CNewEnterNotify enter = new S2CNewEnterNotify();
        foreach (NpcEntity broken in mapObjects.BrokenList)
        {
            // Only Class_B breakables take part; every other type is left out of the battle.
            if (broken.BrokenType != e_type_mapBroken.Class_B)
            {
                continue;
            }
            Target target = new Target();
            target.type = ACTOR_TYPE.TYPE_DESTRUCTION;
            target.id = broken.NpcID;
            target.groupId = GROUP_MONSTER;
            FightObj obj = new FightObj();
            obj.target = target;
            // A breakable is sent with 1 HP and has no maxHp.
            obj.hp = 1;
            obj.position = new ServerPoint(broken.PosX, broken.PosZ).Position;
            enter.fightObjs.Add(obj);
            brokenAlive.Add(broken.NpcID);
        }
        brokenCount = brokenAlive.Count;
        LocalServer.SendResposeToClient((int)CmdCode.BATTLE_ROLE_ENTER, enter);

        // The clock starts only now. Until then LeftTime returns the full limit and CheckEnd does
        // not test for time up.
        startTime = Utility.CurrentTimeMillis;
        LocalServer.SendResposeToClient((int)CmdCode.BATTLE_START, new S2CBattleStartNotify());
    }

    /// <summary>
    /// The time left and the fighters' HP; the battle ends when the time is up.
    /// </summary>
    public void ProcessBattleSync(int cmdCode, C2SBattleSync data)
    {
        // No more syncs are sent once the battle has ended.
        if (isEnd)
        {
            return;
        }
        S2CBattleSync pro = new S2CBattleSync();
        pro.serverTime = Utility.CurrentTimeMillis;
        pro.battleLeftTime = LeftTime;
        for (int i = 0; i < heroList.Count; i++)
        {
            // Heroes are sent on every sync, dead ones included.
            pro.roles.Add(CreateFightObj(heroList[i]));
        }
        // 死去的怪物演完死亡后(死后的第二次同步)离场
        S2CBattleRoleExit exit = new S2CBattleRoleExit();
        foreach (GameNpc npc in monsterHash.Values)
        {
            if (!npc.IsDie)
            {
                pro.roles.Add(CreateFightObj(npc));
                continue;
            }
            int syncs;
            // TryGetValue leaves syncs at 0 for a monster not yet counted. The first sync after
            // death gives 1 and the second gives 2, so the exit is sent exactly once; later syncs
            // count past 2.
            deadSyncs.TryGetValue(npc.RoleID, out syncs);
            deadSyncs[npc.RoleID] = ++syncs;
            if (syncs == 2)
            {
                exit.exitTargets.Add(CreateTarget(npc));
            }
        }
        // 位置以客户端为准
        foreach (FightObj obj in pro.roles)
        {
            obj.position = -1;
        }
        LocalServer.SendResposeToClient((int)CmdCode.BATTLE_SYN_BOCAST, pro);
        // The exit message is sent only when some monster leaves on this sync.
        if (exit.exitTargets.Count > 0)
        {
            LocalServer.SendResposeToClient((int)CmdCode.BATTLE_ROLE_EXIT, exit);
        }
        // Time running out is noticed here, since syncs come regularly even when nobody is hit.
        CheckEnd();
    }

    /// <summary>
    /// The player gives up: the battle ends as lost and the client leaves it.
    /// </summary>
    public void ProcessBattleLeave(int cmdCode, C2SBattleLeave data)
    {
        // Leaving does not call EndBattle, so there are no rewards and no BATTLE_END message, and
        // the manual stays spent. Leaving after the end does not save a second time.
        if (!isEnd)
        {
            isEnd = true;
            Singleton<SaveLoad>.Instance.SaveGame();
        }
        LocalServer.SendResposeToClient(cmdCode, new S2CBattleLeave());
    }

    /// <summary>
    /// A hero's attack hit the enemies (and their parts) in the message.
    /// </summary>
    public void ProcessBattleEvent(int cmdCode, C2SBattleEvent data)
    {
        // CheckEnd is false once the battle is over, or when it ends right now, and then the hit
        // is dropped.
        if (!CheckEnd())
        {
            return;
        }
        // Only heroes of this battle can attack here; for an unknown id both attacker and skill
        // stay null.
        GameHero attacker = GetHero(data.attacker.id);
        ActorSkill skill = attacker == null ? null : attacker.GetSkillById(data.skillId);
        if (skill != null)
        {
            // MP is paid before the targets are checked, so a use that hits nothing still pays.
            PayMP(attacker, skill);
        }
        List<FightViewObj> views = new List<FightViewObj>();
        for (int i = 0; i < data.targets.Count; i++)
        {
            AttackTarget hit = data.targets[i];
            // Only NPC targets are handled; any other target type is skipped.
            GameNpc npc = hit.target.type == ACTOR_TYPE.TYPE_NPC ? GetMonster(hit.target.id) : null;
            if (attacker == null || npc == null)
            {
                continue;
            }
            // A target with no parts takes one body hit. With parts there is one AddHit per part,
            // and AddHit takes body HP only once per target.
            if (hit.partIds.Count == 0)
            {
                AddHit(views, attacker, npc, null, skill, data.comboIndex, null);
            }
            for (int j = 0; j < hit.partIds.Count; j++)
            {
                AddHit(views, attacker, npc, npc.GetBodyPartById(hit.partIds[j]), skill, data.comboIndex, null);
            }
        }
        SendDamage(views);
    }

    /// <summary>
    /// The player reached an area trigger: once per trigger, the monsters of its group enter there.
    /// </summary>
    public void ProcessAreaTrigger(int cmdCode, C2SBattleAreaTrigger data)
    {
        NpcEvent ev = mapObjects.GetEventById(data.npcId);
        // The trigger is ignored after the end, for an unknown id, when it has already fired, or
        // when the reported position is outside its range.
        if (isEnd || ev == null || eventDone.Contains(data.npcId) || !ev.isRangeTriggerTouch(new ServerPoint(data.position)))
        {
            return;
        }
        // The trigger is marked before anything is sent, so a repeated message does nothing.
        eventDone.Add(data.npcId);
        S2CBattleTriggle pro = new S2CBattleTriggle();
        pro.triggleId = data.npcId;
        LocalServer.SendResposeToClient(cmdCode, pro);
        S2CNewEnterNotify enter = new S2CNewEnterNotify();
        AddMonsterGroup(ev.NpcGroupID, ev.PosX, ev.PosZ, enter.fightObjs);
        // A group with no usable monster rows sends no enter message.
        if (enter.fightObjs.Count > 0)
        {
            LocalServer.SendResposeToClient((int)CmdCode.BATTLE_ROLE_ENTER, enter);
        }
    }

    /// <summary>
    /// A breakable was destroyed; it counts for the scene damage of the result.
    /// </summary>
    public void ProcessBrokenDestroyed(int cmdCode, C2SBrokenDestroyed data)
    {
        // Remove returns false for an unknown id or one already removed, so a breakable is never
        // counted twice.
        if (brokenAlive.Remove(data.npcId))
        {
            Debug.Log("#####Server: broken " + data.npcId + " destroyed, " + brokenAlive.Count + " left");
        }
    }
    //--------------------------------------
    //---------------消息处理 end ------------
    //--------------------------------------

    /// <summary>
    /// A monster's attack hit the targets.
    /// </summary>
    public void DoMonsterAttack(GameActor attacker, List<GameActor> targetActors, ActorSkill useSkill, int comboIndex, ComboEventBase comboEvent)
    {
        if (attacker == null || !CheckEnd())
        {
            return;
        }
        // The attacker must be a living monster of this battle.
        GameNpc npc = GetMonster(attacker.RoleID);
        if (npc == null || npc.IsDie)
        {
            return;
        }
        List<FightViewObj> views = new List<FightViewObj>();
        for (int i = 0; i < targetActors.Count; i++)
        {
            // Only this battle's heroes can be hit; null entries and other actors are skipped.
            GameHero hero = targetActors[i] == null ? null : GetHero(targetActors[i].RoleID);
            if (hero != null)
            {
                // If the combo event is not a ComboEventAttack, the cast gives null and AddHit
                // looks the event up from the skill.
                AddHit(views, npc, hero, null, useSkill, comboIndex, comboEvent as ComboEventAttack);
            }
        }
        SendDamage(views);
    }

    /// <summary>
    /// A skill's MP is paid by the first hit event of a use: events within its cooldown belong to
    /// the same use. The hero gasps when it goes below 0.
    /// </summary>
    private void PayMP(GameHero hero, ActorSkill skill)
    {
        long now = Utility.CurrentTimeMillis;
        long paid;
        // For example, with CoolDownTime 5 and a payment at 1000 ms, an event at 4000 ms is the
        // same use (3000 < 5000) and does not pay again, while one at 7000 ms pays. Skills that
        // cost no MP are never recorded.
        if (skill.UseMP <= 0 || (mpPaidTime.TryGetValue(skill.SkillID, out paid) && now - paid < skill.CoolDownTime * 1000))
        {
            return;
        }
        mpPaidTime[skill.SkillID] = now;
        Combo combo = Combo.GetComboByID(skill.ComboID);
        // Without a combo the time passed is 0.
        hero.DeductMP(skill.UseMP, combo == null ? 0 : (int)combo.ComboTime);
        Debug.Log("#####Server: " + hero.GetName() + " pays " + skill.UseMP + " MP for " + skill.GetName() + ", MP " + hero.CurMP);
    }

    /// <summary>
    /// The HP a hit takes: the attacker's attack (and attack buffs) less the target's defence
    /// (and defence buffs), at least 1, times the skill's damage and the combo step's attack
    /// percent; a critical hit doubles it. The critical chance is the attacker's critical less the
    /// target's toughness, in percent.
    /// </summary>
    public static int GetDamage(GameActor attacker, GameActor target, ActorSkill skill, int atkPer, out bool critical)
    {
        int atk = attacker.GetAttribute(GameActor.Attribute_Type.Atk) + attacker.FightGameObj.GetBuffValue(e_type_buff.buffType_add_atk);
        int def = target.GetAttribute(GameActor.Attribute_Type.Def) + target.FightGameObj.GetBuffValue(e_type_buff.buffType_add_def);
        // Integer steps truncate. For example, atk 50 plus a buff of 10 against def 30 gives 30; a
        // skill damage of 150 gives 45; an atkPer of 80 gives 36; a critical hit makes it 72.
        int damage = Math.Max(1, atk - def);
        // A skill damage of 0 or less leaves the base damage unscaled.
        if (skill != null && skill.TableSkill.damage > 0)
        {
            damage = damage * skill.TableSkill.damage / 100;
        }
        damage = Math.Max(1, damage * atkPer / 100);
        int criticalPer = attacker.GetAttribute(GameActor.Attribute_Type.Critical) + attacker.FightGameObj.GetBuffValue(e_type_buff.buffType_add_critical_per)
            - target.GetAttribute(GameActor.Attribute_Type.Toughness) - target.FightGameObj.GetBuffValue(e_type_buff.buffType_add_toughness);
        // Range(0,100) returns 0 to 99, so criticalPer 15 is a 15% chance. At 0 or less a hit is
        // never critical, and at 100 or more it always is.
        critical = UnityEngine.Random.Range(0, 100) < criticalPer;
        return critical ? damage * 2 : damage;
    }

    /// <summary>
    /// One hit on the target (or on a part of it): the body loses HP once for all the parts one
    /// attack caught, each part its own; dead, invincible and unknown targets are not hit.
    /// </summary>
    private void AddHit(List<FightViewObj> views, GameActor attacker, GameActor target, GameNpcPart part, ActorSkill skill, int comboIndex, ComboEventAttack attackEvent)
    {
        // Dead or invincible targets get no view and no damage.
        if (target.IsDie || target.FightGameObj.IsInvin)
        {
            return;
        }
        if (attackEvent == null && skill != null)
        {
            // When no attack event is given, it is found from the skill's combo at comboIndex.
            // Without one, atkPer is 100.
            attackEvent = GetAttackEvent(skill.ComboID, comboIndex);
        }
        bool critical;
        int damage = GetDamage(attacker, target, skill, attackEvent == null ? 100 : attackEvent.atkPer, out critical);
        FightViewObj view = new FightViewObj();
        view.attacker = CreateTarget(attacker);
        view.target = CreateTarget(target);
        // Body HP is taken only if no earlier view in this list has the same target. A second part
        // hit in the same message still shows its own damage in hpValue.
        if (!views.Exists(v => v.target.type == view.target.type && v.target.id == view.target.id))
        {
            target.CurHP = Math.Max(0, target.CurHP - damage);
        }
        view.hpValue = -damage;
        view.hp = target.CurHP;
        view.critical = critical;
        // Each living part rolls its own damage. partBroken rises only on the hit that brings the
        // part to 0.
        if (part != null && !part.IsDie())
        {
            part.CurrentHP = Math.Max(0, part.CurrentHP - damage);
            view.partId = part.PartID;
            view.partHp = part.CurrentHP;
            if (part.IsDie())
            {
                partBroken++;
            }
        }
        if (attacker is GameHero)
        {
            maxDamage = Math.Max(maxDamage, damage);
        }
        views.Add(view);
        Debug.Log("#####Server: " + attacker.GetName() + " hits " + target.GetName() + (part == null ? "" : " part " + part.PartID) + " for " + damage + (critical ? " (critical)" : "") + ", HP " + target.CurHP + "/" + target.MaxHP);
        // 伤害达到韧性(最大HP的百分比)时僵直
        int stiffTime = (target is GameHero ? SettingManager.PLAYER_STIFF : SettingManager.MONSTER_STIFF) * 1000;
        // The hero or monster goes stiff when the damage reaches Toughness percent of its MaxHP.
        // For example, MaxHP 1000 with Toughness 10 needs 100. There is no stiffness if the hit
        // killed it or if IsBody is set.
        if (!target.IsDie && !target.FightGameObj.IsBody && damage * 100 >= target.MaxHP * target.GetAttribute(GameActor.Attribute_Type.Toughness))
        {
            S2CBuff buff = new S2CBuff();
            buff.target = view.target;
            buff.attacker = view.attacker;
            buff.buffType = (int)e_type_buff.buffType_stiff;
            buff.duration = stiffTime;
            buff.stiffType = e_type_stiff.Safe;
            LocalServer.SendResposeToClient((int)CmdCode.BATTLE_BUFF, buff);
        }
    }

    /// <summary>
    /// Returns the first ComboEventAttack at that index, or null when there is none or the combo is
    /// unknown.
    /// </summary>
    private static ComboEventAttack GetAttackEvent(int comboID, int comboIndex)
    {
        Combo combo = Combo.GetComboByID(comboID);
        if (combo == null)
        {
            return null;
        }
        foreach (ComboEventBase ev in combo.ComboEventList)
        {
            if (ev.comboIndex == comboIndex && ev is ComboEventAttack)
            {
                return (ComboEventAttack)ev;
            }
        }
        return null;
    }

    private void SendDamage(List<FightViewObj> views)
    {
        // An empty list sends nothing and skips the end check.
        if (views.Count == 0)
        {
            return;
        }
        S2CAnimationDamageNotify pro = new S2CAnimationDamageNotify();
        pro.fightViewObjs.AddRange(views);
        LocalServer.SendResposeToClient((int)CmdCode.BATTLE_ANIMATION_DAMAGE_NOTIFY, pro);
        // Checking right after damage lets a killing hit end the battle at once.
        CheckEnd();
    }

    /// <summary>
    /// Ends the battle when its target is met (the mission's kill monster, else every monster,
    /// dead), every hero is dead or the time is up; false once it has ended.
    /// </summary>
    public bool CheckEnd()
    {
        // False before any room has been entered and after the end.
        if (isEnd || raid == null)
        {
            return false;
        }
        bool allHeroDead = true;
        foreach (GameHero hero in heroList)
        {
            // With an empty hero list this stays true, so the battle ends at the first check.
            allHeroDead &= hero.IsDie;
        }
        bool targetDead = true;
        foreach (GameNpc npc in monsterHash.Values)
        {
            // A kill value above 0 makes only monsters of that TableID count. With no matching
            // monster, or no monsters at all, targetDead stays true.
            if (raid.RaidTable.kill <= 0 || npc.TableID == raid.RaidTable.kill)
            {
                targetDead &= npc.IsDie;
            }
        }
        if (targetDead || allHeroDead || (startTime > 0 && LeftTime <= 0))
        {
            // A win needs the target dead and at least one hero alive. If both sides are dead at
            // once, the battle is lost.
            EndBattle(targetDead && !allHeroDead);
            return false;
        }
        return true;
    }

    /// <summary>
    /// The end: a win rates the time used, gives the mission's exp, money and items, counts the
    /// mission and its best score and rating; then the game is saved and S2CFightEndNotify sent.
    /// </summary>
    private void EndBattle(bool isWin)
    {
        isEnd = true;
        GameGuild guild = GameWorld.MyGuild;
        CSVMission table = raid.RaidTable;
        // Whole seconds, truncated.
        int useTime = (int)((Utility.CurrentTimeMillis - startTime) / 1000);
        S2CFightEndNotify pro = new S2CFightEndNotify();
        pro.isWin = isWin;
        pro.time = useTime;
        pro.highestDamage = maxDamage;
        // For example, 3 of 8 parts broken gives 37.
        pro.partLose = partCount == 0 ? 0 : partBroken * 100 / partCount;
        pro.sceneLose = brokenCount == 0 ? 0 : (brokenCount - brokenAlive.Count) * 100 / brokenCount;
        if (isWin)
        {
            e_type_RaidRating rating = ServerTaskManager.GetRating(raid, useTime);
            pro.rating = (int)rating;
            // The score is the seconds left plus both percents. For example, a limit of 120 with
            // 80 used, partLose 37 and sceneLose 50 gives 40+37+50=127.
            pro.score = Math.Max(0, raid.LimitTime - useTime) + pro.partLose + pro.sceneLose;
            for (int i = 0; i < heroList.Count; i++)
            {
                HeroInfo info = new HeroInfo();
                info.roleID = heroList[i].RoleID;
                info.level = heroList[i].Level;
                info.exp = heroList[i].CurExp;
                pro.HeroList.Add(info);
            }
            ServerGuildManager guildManager = Singleton<ServerGuildManager>.Instance;
            guildManager.AddValue(ServerGuildManager.Attribute_type.exp, table.reward_exp);
            guildManager.AddValue(ServerGuildManager.Attribute_type.money2, table.money2);
            guildManager.AddValue(ServerGuildManager.Attribute_type.money3, table.money3);
            Singleton<ServerHeroManager>.Instance.GainAllHeroExpInFight(table.reward_exp);
            pro.rewardExp = pro.roleExp = table.reward_exp;
            pro.money2 = table.money2;
            pro.money3 = table.money3;
            // The three item slots of the mission table, as item id and amount.
            int[,] drops = { { table.item1, table.amount1 }, { table.item2, table.amount2 }, { table.item3, table.amount3 } };
            for (int i = 0; i < drops.GetLength(0); i++)
            {
                // A slot is skipped when its id or amount is 0 or less, or when the guild add
                // returns null. Only items actually added are reported.
                if (drops[i, 0] <= 0 || drops[i, 1] <= 0 || Singleton<ServerItemManager>.Instance.DoAddItemToGuild(drops[i, 0], drops[i, 1]) == null)
                {
                    continue;
                }
                ItemCount item = new ItemCount();
                item.itemID = drops[i, 0];
                item.count = drops[i, 1];
                pro.ItemList.Add(item);
            }
            TaskObj task = new TaskObj();
            task.pointsid = raid.RaidID;
            // Both counts rise by one. Best score and rating keep the higher of the old and new
            // values.
            task.finishedTimes = raid.CompleteCount + 1;
            task.allFinishedTimes = raid.AllFinishCount + 1;
            task.isCanAccepted = raid.isCanAccepted;
            task.maxPoint = Math.Max(raid.Score, pro.score);
            task.maxRating = Math.Max((int)raid.Rating, pro.rating);
            raid.update(task);
            Singleton<ServerTaskManager>.Instance.CheckAddAI(raid);
            Singleton<ServerTaskManager>.Instance.CheckJumpAppStoreUIShow(raid);
        }
        // These are sent whether the battle was won or lost.
        pro.guildManual = guild.CurManual;
        pro.guildLevel = guild.Level;
        // The save happens before the result is sent.
        Singleton<SaveLoad>.Instance.SaveGame();
        Debug.Log("#####Server: battle end isWin=" + isWin + " time=" + useTime + " rating=" + (e_type_RaidRating)pro.rating);
        LocalServer.SendResposeToClient((int)CmdCode.BATTLE_END, pro);
    }

    /// <summary>
    /// The monsters of the group enter at the point; each gets the next free id.
    /// </summary>
    private void AddMonsterGroup(int groupID, int x, int y, List<FightObj> list)
    {
        // Every row of the group gives one monster, so a monster listed twice enters twice.
        foreach (CSVMonster_group row in CSVMonster_group.CSVDataBase_Monster_groups.Values)
        {
            if (row.monstergroup != groupID)
            {
                continue;
            }
            // Rows whose monster is not found are skipped.
            CSVMonster table = CSVMonster.GetMonster(row.monterid, 0);
            if (table == null)
            {
                continue;
            }
            FightObj obj = new FightObj();
            obj.target = new Target();
            obj.target.type = ACTOR_TYPE.TYPE_NPC;
            // The next id is one more than the number of monsters entered so far, so ids run 1, 2,
            // 3 through the whole battle.
            obj.target.id = monsterHash.Count + 1;
            obj.target.groupId = GROUP_MONSTER;
            obj.tableId = row.monterid;
            obj.level = table.level;
            obj.hp = obj.maxHp = table.hpmax;
            // The spacing below uses list.Count mod 3, and the list also holds the heroes when it
            // is battleData.fightObjs. For example, 4 entries already there give an offset of 150.
            obj.speed = table.speed;
            // 同组的怪物横向排开, 每只相隔1.5米
            obj.position = new ServerPoint(x + (list.Count % 3) * 150, y).Position;
            foreach (CSVMonster part in CSVMonster.CSVDataBase_Monsters.Values)
            {
                // Rows with the same monsterid and a part_id above 0 become its parts, each with
                // its own HP.
                if (part.monsterid == row.monterid && part.part_id > 0)
                {
                    PartObj partObj = new PartObj();
                    partObj.partId = part.part_id;
                    partObj.hp = part.hpmax;
                    obj.parts.Add(partObj);
                    partCount++;
                }
            }
            GameNpc npc = (GameNpc)GameActor.CreateGameActor(ACTOR_TYPE.TYPE_NPC);
            npc.CreateGameFight();
            npc.UpdateFightAttribute(obj, CmdCode.BATTLE_ENTER_ROOM);
            npc.InitParam();
            // Dictionary.Add throws if that RoleID is already a key.
            monsterHash.Add(npc.RoleID, npc);
            list.Add(obj);
        }
    }

    private GameHero GetHero(int roleID)
    {
        // Returns null for a role that is not a hero of this battle.
        return heroList.Find(h => h.RoleID == roleID);
    }

    private static Target CreateTarget(GameActor actor)
    {
        Target target = new Target();
        target.type = actor.RoleType;
        target.id = actor.RoleID;
        target.guildId = actor.GuildID;
        target.groupId = actor is GameHero ? GROUP_HERO : GROUP_MONSTER;
        return target;
    }

    private static FightObj CreateFightObj(GameActor actor)
    {
        FightObj obj = new FightObj();
        obj.target = CreateTarget(actor);
        obj.tableId = actor.TableID;
        obj.level = actor.Level;
        obj.hp = actor.CurHP;
        obj.mp = actor.CurMP;
        obj.position = actor.ServerPosition;
        // Only heroes carry max HP, max MP and speed on a sync. Monsters sent theirs when they
        // entered.
        if (actor is GameHero)
        {
            obj.maxHp = actor.MaxHP;
            obj.maxMp = actor.MaxMP;
            obj.speed = actor.MoveSpeed;
        }
        return obj;
    }
}
