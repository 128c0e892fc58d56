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
        get { throw new NotImplementedException("[model]"); }
    }

    public int MaxMP
    {
        get { throw new NotImplementedException("[model]"); }
    }

    public int MoveSpeed
    {
        get { throw new NotImplementedException("[model]"); }
        set { throw new NotImplementedException("[model]"); }
    }

    public bool IsDie
    {
        get { throw new NotImplementedException("[model]"); }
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
    public Vector3 Position
    {
        get { throw new NotImplementedException("[model]"); }
    }

    /// <summary>
    /// The map cell of the actor packed into one number.
    /// </summary>
    public int ServerPosition
    {
        get { throw new NotImplementedException("[model]"); }
    }

    public void SetPosition(int gx, int gy)
    {
        throw new NotImplementedException("[model]");
    }

    public void SetPosition(int serverPosition)
    {
        throw new NotImplementedException("[model]");
    }
    #endregion

    #region 实例化
    /// <summary>
    /// A new hero, NPC or breakable for the actor type.
    /// </summary>
    public static GameActor CreateGameActor(ACTOR_TYPE type)
    {
        throw new NotImplementedException("[model]");
    }

    public virtual void InitParam()
    {
        throw new NotImplementedException("[model]");
    }
    #endregion

    #region 属性
    public virtual int GetAttribute(Attribute_Type attrType)
    {
        throw new NotImplementedException("[model]");
    }

    public virtual string GetName()
    {
        throw new NotImplementedException("[model]");
    }

    public virtual int GetJob()
    {
        throw new NotImplementedException("[model]");
    }

    public virtual int GetIcon()
    {
        throw new NotImplementedException("[model]");
    }

    public int GetJobSpriteID()
    {
        throw new NotImplementedException("[model]");
    }

    public Color GetNextGradeColor()
    {
        throw new NotImplementedException("[model]");
    }

    public virtual int GetModelID()
    {
        throw new NotImplementedException("[model]");
    }

    public virtual e_type_battle_team GetBattleTeam()
    {
        throw new NotImplementedException("[model]");
    }

    public virtual int GetDownTime()
    {
        throw new NotImplementedException("[model]");
    }

    public virtual float GetFlySpeed()
    {
        throw new NotImplementedException("[model]");
    }

    public virtual float GetFlyDistance()
    {
        throw new NotImplementedException("[model]");
    }

    public virtual float GetRadius()
    {
        throw new NotImplementedException("[model]");
    }

    public virtual int GetRotateSpeed()
    {
        throw new NotImplementedException("[model]");
    }

    public virtual bool IsBrokenCanPass(e_type_mapBroken brokenType)
    {
        throw new NotImplementedException("[model]");
    }
    #endregion

    #region 技能
    public void AddSkill(ActorSkill skill)
    {
        throw new NotImplementedException("[model]");
    }

    public ActorSkill GetSkillById(int skillID)
    {
        throw new NotImplementedException("[model]");
    }

    public virtual ActorSkill GetSkillByPos(e_type_skill_usePos skillPos)
    {
        throw new NotImplementedException("[model]");
    }

    public Dictionary<int, ActorSkill> GetSkillList()
    {
        return skillList;
    }

    public void ClearSkillList()
    {
        throw new NotImplementedException("[model]");
    }

    public virtual List<Combo> GetUseComboList()
    {
        throw new NotImplementedException("[model]");
    }

    public virtual List<ModelCollider> GetNormalAttackFirstCollider()
    {
        throw new NotImplementedException("[model]");
    }
    #endregion

    #region AI
    public DataAIState CurExeAIState { get; set; }

    public List<DataAIState> DataAIStateList
    {
        get { return data_ai_state_list; }
    }

    public virtual int GetAIName()
    {
        throw new NotImplementedException("[model]");
    }

    public virtual void LoadDataAIState()
    {
        throw new NotImplementedException("[model]");
    }

    public void ClearDataAIState()
    {
        throw new NotImplementedException("[model]");
    }

    public void ForceStopAIState()
    {
        throw new NotImplementedException("[model]");
    }

    public void NotifyAIOrderOver(AIOrderType order_type)
    {
        throw new NotImplementedException("[model]");
    }

    public bool IsHasAI()
    {
        throw new NotImplementedException("[model]");
    }

    public virtual bool IsCanAI()
    {
        throw new NotImplementedException("[model]");
    }
    #endregion

    #region 战斗
    public GameFight FightGameObj
    {
        get { return fightGameObj; }
    }

    public void CreateGameFight()
    {
        throw new NotImplementedException("[model]");
    }

    public void ClearGameFight()
    {
        throw new NotImplementedException("[model]");
    }

    public bool IsCanAction()
    {
        throw new NotImplementedException("[model]");
    }

    public void ClearHurtState()
    {
        throw new NotImplementedException("[model]");
    }

    public virtual void DoBattleUpdate(int deltaTime)
    {
        throw new NotImplementedException("[model]");
    }

    public virtual void UpdateFightAttribute(FightObj data, CmdCode cmd)
    {
        throw new NotImplementedException("[model]");
    }
    #endregion
}
