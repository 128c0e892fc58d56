using UnityEngine;
using System;
using System.Collections.Generic;
using Proto_JavaNet;

/// <summary>
/// Data of one fighter: a hero, an NPC or a breakable. Holds its identity, level, HP and MP, skills,
/// AI states and, during a battle, its fight state.
/// </summary>
public class GameActor
{
    /// <summary>
    /// The attributes an actor computes from its tables and bonuses.
    /// </summary>
    public enum Attribute_Type
    {
        maxHP,
        maxMP,
        MoveSpeed,
        Str,
        Agi,
        Ilt,
        Atk,
        Def,
        Critical,
        Toughness,
        Frozen_Def,
        Burning_Def,
        Posion_Def,
        Paralysis_Def,
        Stiff_Def,
        Dodge_Distance,
        Dodge_Time,
        Dmg_Human,
        Dmg_Biology_Normal,
        Dmg_Biology_Magic,
        Frozen_Added,
        Burning_Added,
        Posion_Added,
        Paralysis_Added,
        Def_Human,
        Def_Biology_Normal,
        Def_Biology_Magic,
        Atk_From_Str,
        Atk_From_Agi,
        Atk_From_Ilt
    }

    protected ACTOR_TYPE type;          // 角色类型
    protected int id;                   // 角色ID
    protected long guildID;             // 所属公会
    protected int tableID;              // 表ID
    protected int level;                // 等级
    protected int curHP;                // 当前HP
    protected float curMP;              // 当前MP

    // 战斗中由服务器下发的数值，大于0时优先使用
    protected int maxHP_Battle;
    protected int maxMP_Battle;
    protected int moveSpeed_Battle;

    protected Dictionary<int, ActorSkill> skillList = new Dictionary<int, ActorSkill>();
    protected List<DataAIState> data_ai_state_list;

    protected GameFight fightGameObj;

    // 地图格坐标
    protected int gridX;
    protected int gridY;

    #region 基本属性
    public ACTOR_TYPE RoleType
    {
        get { return type; }
    }

    public int RoleID
    {
        get { return id; }
        set { id = value; }
    }

    public long GuildID
    {
        get { return guildID; }
        set { guildID = value; }
    }

    public int TableID
    {
        get { return tableID; }
        set { tableID = value; }
    }

    public int Level
    {
        get { return level; }
        set { level = value; }
    }

    public int CurHP
    {
        get { return curHP; }
        set { curHP = value; }
    }

    public int CurMP
    {
        get { return (int)curMP; }
        set { curMP = value; }
    }

    public int MaxHP
    {
        get { return GetAttribute(Attribute_Type.maxHP); }
    }

    public int MaxMP
    {
        get { return GetAttribute(Attribute_Type.maxMP); }
    }

    /// <summary>
    /// Setting it stores the battle speed sent by the server, which then comes first.
    /// </summary>
    public int MoveSpeed
    {
        get { return GetAttribute(Attribute_Type.MoveSpeed); }
        set { moveSpeed_Battle = value; }
    }

    public bool IsDie
    {
        get { return curHP <= 0; }
    }

    /// <summary>
    /// Whether the hero's talents were read from the table.
    /// </summary>
    public bool IsInitTalent { get; set; }

    /// <summary>
    /// Whether the server has sent the full data of this actor.
    /// </summary>
    public bool IsSendInfo { get; set; }
    #endregion

    #region 位置
    /// <summary>
    /// The scene position of the actor's server point (at height 0).
    /// </summary>
    public Vector3 Position
    {
        get { return new ServerPoint(gridX, gridY).UnityPosition; }
    }

    /// <summary>
    /// The map cell of the actor packed into one number: x in the high 16 bits, y in the low 16
    /// bits (as ServerPoint reads a packed position).
    /// </summary>
    public int ServerPosition
    {
        get { return new ServerPoint(gridX, gridY).Position; }
    }

    public void SetPosition(int gx, int gy)
    {
        gridX = gx;
        gridY = gy;
    }

    public void SetPosition(int serverPosition)
    {
        ServerPoint point = new ServerPoint(serverPosition);
        SetPosition(point.x, point.y);
    }
    #endregion

    #region 实例化
    /// <summary>
    /// A new hero, NPC or breakable for the actor type.
    /// </summary>
    public static GameActor CreateGameActor(ACTOR_TYPE type)
    {
        GameActor actor;
        switch (type)
        {
            case ACTOR_TYPE.TYPE_PLAYER:
                actor = new GameHero();
                break;
            case ACTOR_TYPE.TYPE_NPC:
                actor = new GameNpc();
                break;
            case ACTOR_TYPE.TYPE_DESTRUCTION:
                actor = new GameBroken();
                break;
            default:
                Debug.LogError("GameActor.CreateGameActor() ERROR, unknown type = " + type);
                return null;
        }
        actor.type = type;
        return actor;
    }

    /// <summary>
    /// Reads the actor's table rows once its ids are set; the subclasses read theirs. A plain actor
    /// (a breakable) has no table.
    /// </summary>
    public virtual void InitParam()
    {
    }
    #endregion

    #region 属性
    /// <summary>
    /// What an actor has without stat rows: the HP, MP and speed the battle sent, nothing else.
    /// Heroes and NPCs read their rows and fall back to this.
    /// </summary>
    public virtual int GetAttribute(Attribute_Type attrType)
    {
        switch (attrType)
        {
            case Attribute_Type.maxHP:
                return maxHP_Battle;
            case Attribute_Type.maxMP:
                return maxMP_Battle;
            case Attribute_Type.MoveSpeed:
                return moveSpeed_Battle;
            default:
                return 0;
        }
    }

    // 以下是表数据: 没有表的角色(如破坏物)没有名字、职业、图标和模型等, 子类从表中读取

    public virtual string GetName()
    {
        return string.Empty;
    }

    public virtual int GetJob()
    {
        return 0;
    }

    public virtual int GetIcon()
    {
        return 0;
    }

    /// <summary>
    /// The sprite of the actor's job icon: the job number, as the job sprites are numbered.
    /// </summary>
    public int GetJobSpriteID()
    {
        return GetJob();
    }

    // 品阶颜色: D白 C绿 B蓝 A紫 S橙
    static readonly Color[] GradeColors = { Color.white, Color.green, new Color(0.2f, 0.4f, 1f), new Color(0.6f, 0.2f, 0.8f), new Color(1f, 0.5f, 0f) };

    /// <summary>
    /// The colour of the hero's next grade; an actor without a grade shows the first.
    /// </summary>
    public Color GetNextGradeColor()
    {
        GameHero hero = this as GameHero;
        return GradeColors[hero == null ? 0 : (int)hero.GetNextGrade()];
    }

    public virtual int GetModelID()
    {
        return 0;
    }

    public virtual e_type_battle_team GetBattleTeam()
    {
        return e_type_battle_team.none;
    }

    public virtual int GetDownTime()
    {
        return 0;
    }

    public virtual float GetFlySpeed()
    {
        return 0;
    }

    public virtual float GetFlyDistance()
    {
        return 0;
    }

    public virtual float GetRadius()
    {
        return 0;
    }

    /// <summary>
    /// 0 or less turns at once (ServerAngle.TransformRotateSpeed).
    /// </summary>
    public virtual int GetRotateSpeed()
    {
        return 0;
    }

    /// <summary>
    /// Whether the actor breaks through a breakable of this class; only NPCs whose table marks the
    /// class do.
    /// </summary>
    public virtual bool IsBrokenCanPass(e_type_mapBroken brokenType)
    {
        return false;
    }
    #endregion

    #region 技能
    /// <summary>
    /// Adds the skill under its id; a skill with the same id is replaced.
    /// </summary>
    public void AddSkill(ActorSkill skill)
    {
        if (skill == null)
        {
            Debug.LogWarning("GameActor.AddSkill() skill is null, RoleID = " + id);
            return;
        }
        skillList[skill.SkillID] = skill;
    }

    public ActorSkill GetSkillById(int skillID)
    {
        ActorSkill skill;
        skillList.TryGetValue(skillID, out skill);
        return skill;
    }

    /// <summary>
    /// Only heroes put skills in slots; other actors use theirs by id and have none here.
    /// </summary>
    public virtual ActorSkill GetSkillByPos(e_type_skill_usePos skillPos)
    {
        return null;
    }

    public Dictionary<int, ActorSkill> GetSkillList()
    {
        return skillList;
    }

    public void ClearSkillList()
    {
        skillList.Clear();
    }

    /// <summary>
    /// The combos of all the actor's skills, one per combo id; skills without a combo are skipped.
    /// </summary>
    public virtual List<Combo> GetUseComboList()
    {
        Dictionary<int, Combo> comboHash = new Dictionary<int, Combo>();
        foreach (ActorSkill skill in skillList.Values)
        {
            Combo combo = Combo.GetComboByID(skill.ComboID);
            if (combo != null && !comboHash.ContainsKey(combo.ComboID))
            {
                comboHash.Add(combo.ComboID, combo);
            }
        }
        return new List<Combo>(comboHash.Values);
    }

    /// <summary>
    /// The hit areas of the first attack of the normal attack skill; null when there is none.
    /// </summary>
    public virtual List<ModelCollider> GetNormalAttackFirstCollider()
    {
        ActorSkill skill = GetSkillByPos(e_type_skill_usePos.pos_attack);
        if (skill == null)
        {
            return null;
        }
        Combo combo = Combo.GetComboByID(skill.ComboID);
        if (combo == null)
        {
            return null;
        }
        return combo.GetFirstAttackColliderList();
    }
    #endregion

    #region AI
    public DataAIState CurExeAIState { get; set; }

    public List<DataAIState> DataAIStateList
    {
        get { return data_ai_state_list; }
    }

    /// <summary>
    /// ID of the actor's AI file (ai/ai_<id>); a plain actor (a breakable) has none.
    /// </summary>
    public virtual int GetAIName()
    {
        return 0;
    }

    /// <summary>
    /// A plain actor has no AI; heroes and NPCs read their AI file.
    /// </summary>
    public virtual void LoadDataAIState()
    {
        data_ai_state_list = null;
    }

    public void ClearDataAIState()
    {
        ForceStopAIState();
        data_ai_state_list = null;
    }

    /// <summary>
    /// Ends the running AI state and stops what its role was doing for it.
    /// </summary>
    public void ForceStopAIState()
    {
        if (CurExeAIState == null)
        {
            return;
        }
        CurExeAIState = null;
        RoleController role = GameWorld.GlobalBattleManager == null ? null : GameWorld.GlobalBattleManager.GetAcotrGameObject(this);
        if (role != null)
        {
            role.StopAllAI();
        }
    }

    public void NotifyAIOrderOver(AIOrderType order_type)
    {
        if (CurExeAIState != null)
        {
            CurExeAIState.NotifyOrderOver(order_type);
        }
    }

    public bool IsHasAI()
    {
        return data_ai_state_list != null && data_ai_state_list.Count > 0;
    }

    public virtual bool IsCanAI()
    {
        return IsHasAI() && !IsDie;
    }
    #endregion

    #region 战斗
    public GameFight FightGameObj
    {
        get { return fightGameObj; }
    }

    /// <summary>
    /// A new, empty fight state; the battle initialises it.
    /// </summary>
    public void CreateGameFight()
    {
        fightGameObj = new GameFight();
    }

    public void ClearGameFight()
    {
        fightGameObj = null;
    }

    /// <summary>
    /// Alive and not held by a stiff, frost or paralysis.
    /// </summary>
    public bool IsCanAction()
    {
        if (IsDie)
        {
            return false;
        }
        return fightGameObj == null || !(fightGameObj.IsStiff || fightGameObj.IsFrozen || fightGameObj.IsParalysis);
    }

    /// <summary>
    /// Ends the states a hit left on the actor (frost, burning, poison, paralysis) when a
    /// knockback takes over.
    /// </summary>
    public void ClearHurtState()
    {
        fightGameObj.IsFrozen = fightGameObj.IsBurning = fightGameObj.IsPosion = fightGameObj.IsParalysis = false;
    }

    /// <summary>
    /// Runs the actor's AI for deltaTime milliseconds while it may act on its own.
    /// </summary>
    public virtual void DoBattleUpdate(int deltaTime)
    {
        if (IsCanAI())
        {
            Singleton<AIManager>.Instance.LogicAIState(deltaTime, this);
        }
    }

    /// <summary>
    /// Who the actor is in battle messages.
    /// </summary>
    public Target GetTarget()
    {
        Target target = new Target();
        target.type = type;
        target.id = id;
        target.guildId = guildID;
        target.groupId = fightGameObj == null ? 0 : fightGameObj.group_id;
        return target;
    }

    /// <summary>
    /// Takes the battle values the server sent; -1 leaves a value as it is. Joining a running
    /// battle plays the opening animation.
    /// </summary>
    public virtual void UpdateFightAttribute(FightObj data, CmdCode cmd)
    {
        if (data.tableId != -1) tableID = data.tableId;
        if (data.level != -1) level = data.level;
        if (data.maxHp != -1) maxHP_Battle = data.maxHp;
        if (data.maxMp != -1) maxMP_Battle = data.maxMp;
        if (data.speed != -1) moveSpeed_Battle = data.speed;
        if (data.hp != -1) curHP = data.hp;
        if (data.mp != -1) curMP = data.mp;
        if (data.position != -1) SetPosition(data.position);
        if (cmd == CmdCode.BATTLE_ROLE_ENTER)
        {
            fightGameObj.IsPlayOpenAni = true;
        }
        fightGameObj.group_id = data.target.groupId;
        id = data.target.id;
        guildID = data.target.guildId;
    }
    #endregion
}
