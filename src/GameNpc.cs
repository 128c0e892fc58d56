/*
 * Models a monster actor whose stats, name, movement values and AI come from the monster table row
 * loaded in InitParam. Most getters fall back to defaults when no row was found. Body parts other
 * than the main body (part 0) are kept in a dictionary by part id. They are created from the parts
 * of a battle-start fight update and refreshed with hp on each update, which may trigger a part
 * injury animation. LoadDataAIState turns the AI config's skill and boss orders into skills and,
 * in local battles, holds AI off for the table's start time, counted down in DoBattleUpdate.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto_JavaNet;

public class GameNpc : GameActor
{
    /// <summary>
    /// Row for the main body, loaded with part 0 in InitParam.
    /// </summary>
    private CSVMonster tableMonster;

    /// <summary>
    /// In milliseconds. IsCanAI returns false while it is positive.
    /// </summary>
    protected int delayAITime;

    public GameNpc()
    {
        type = ACTOR_TYPE.TYPE_NPC;
    }

    /// <summary>
    /// Keyed by part id. Part 0 is never stored.
    /// </summary>
    private Dictionary<int, GameNpcPart> partList = new Dictionary<int, GameNpcPart>();
    public Dictionary<int, GameNpcPart> PartList
    {
        get { return partList; }
    }

    public int GetPartCount()
    {
        return partList.Count;
    }

    #region AddMonsterPart

    /// <summary>
    /// Rejects part 0 and existing ids with a log. The hp given becomes the part's maximum.
    /// </summary>
    public void AddBodyPart(int partId, int hp)
    {
        if (partId == 0)
        {
            Debug.LogError("partId(0)是主体，不应该加入到BodyPartList！！！");
            return;
        }
        if (partList.ContainsKey(partId))
        {
            Debug.LogError("error, npc 已经存在，partID = " + partId);
            return;
        }
        Debug.LogWarning("============== 添加部位 partId=" + partId + " hp=" + hp);
        GameNpcPart part = new GameNpcPart();
        part.InitParam(this, partId, hp);
        partList.Add(partId, part);
    }

    /// <summary>
    /// Returns null for part 0 or for an unknown id, logging in both cases.
    /// </summary>
    public GameNpcPart GetBodyPartById(int partId)
    {
        if (partId == 0)
        {
            Debug.LogError("partId(0)是主体，为什么要访问，请检查！！！");
            return null;
        }
        GameNpcPart part;
        partList.TryGetValue(partId, out part);
        if (part == null)
        {
            Debug.LogError("npc is null, partId = " + partId);
        }
        return part;
    }

    #endregion
    
    /// <summary>
    /// Combat values come straight from the row, and other attribute types go to the base. Without
    /// a row, every type returns 0, including those that would go to the base.
    /// </summary>
    public override int GetAttribute(GameActor.Attribute_Type attrType)
    {
        CSVMonster row = tableMonster;
        if (row == null)
        {
            Debug.LogError("GameNpc.GetAttribute() ERROR, CSVMonster is null, tableID = " + tableID);
            return 0;
        }
        switch (attrType)
        {
        case GameActor.Attribute_Type.Atk: return row.atkvalue;
        case GameActor.Attribute_Type.Def: return row.defvalue;
        case GameActor.Attribute_Type.Toughness: return row.toughness;
        case GameActor.Attribute_Type.Frozen_Def: return row.freeze;
        case GameActor.Attribute_Type.Burning_Def: return row.burn;
        case GameActor.Attribute_Type.Posion_Def: return row.poisoning;
        case GameActor.Attribute_Type.Paralysis_Def: return row.palsy;
        case GameActor.Attribute_Type.Stiff_Def: return row.ankylosing;
        default:
            return base.GetAttribute(attrType);
        }
    }

    public override int GetRotateSpeed()
    {
        return tableMonster.turnspeed;
    }

    public override void InitParam()
    {
        base.InitParam();
        // The second argument 0 selects the main body's row. Parts look up their own rows by their
        // part id.
        tableMonster = CSVMonster.GetMonster(TableID, 0);
        if (tableMonster == null)
        {
            Debug.LogError("读取不到怪物表数据 tableID=" + TableID);
        }
    }

    #region override

    public override string GetName()
    {
        if (tableMonster == null)
        {
            return string.Empty;
        }
        return tableMonster.strname;
    }

    public override int GetModelID()
    {
        if (tableMonster == null)
        {
            return 0;
        }
        return tableMonster.icon;
    }

    public override bool IsBrokenCanPass(e_type_mapBroken brokenType)
    {
        if (tableMonster == null)
        {
            return false;
        }
        // Tests bit (1 << brokenType) of broken_mark. For example, type 2 checks mask 4.
        return Utility.IsBit(tableMonster.broken_mark, 1 << (int)brokenType);
    }

    public override e_type_battle_team GetBattleTeam()
    {
        return e_type_battle_team.enemy;
    }

    public e_type_monster GetMonsterType()
    {
        if (tableMonster == null)
        {
            return e_type_monster.None;
        }
        return (e_type_monster)tableMonster.type;
    }

    public override int GetDownTime()
    {
        if (tableMonster == null)
        {
            return 0;
        }
        return tableMonster.downtime;
    }

    public override float GetFlySpeed()
    {
        if (tableMonster == null)
        {
            return 0;
        }
        // The table value is divided by ServerPoint.UNIT_SCALE before use. GetFlyDistance and
        // GetRadius do the same.
        return tableMonster.fly_speed / ServerPoint.UNIT_SCALE;
    }

    public override float GetFlyDistance()
    {
        if (tableMonster == null)
        {
            return 0;
        }
        return tableMonster.fly_distance / ServerPoint.UNIT_SCALE;
    }

    public override float GetRadius()
    {
        return tableMonster.radius / ServerPoint.UNIT_SCALE;
    }

    /// <summary>
    /// Collects the combos of all skills, keeping one per ComboID. Skills whose combo is missing
    /// are logged and skipped.
    /// </summary>
    public override List<Combo> GetUseComboList()
    {
        List<Combo> comboList = new List<Combo>();
        Dictionary<int, Combo> dic = new Dictionary<int, Combo>();
        foreach (ActorSkill skill in skillList.Values)
        {
            Combo combo = Combo.GetComboByID(skill.ComboID);
            if (combo == null)
            {
                Debug.LogError("GameNpc::GetUseComboList combo is null, skillId = " + skill.SkillID + ",comboId = " + skill.ComboID);
                continue;
            }
            if (!dic.ContainsKey(skill.ComboID))
            {
                dic.Add(skill.ComboID, combo);
            }
        }
        foreach (Combo cmb in dic.Values)
        {
            comboList.Add(cmb);
        }
        return comboList;
    }

    /// <summary>
    /// Parts are created only on a battle-start command. Other commands update existing parts, and
    /// unknown ids are skipped. oldHP is read before the update for the injury check. On the start
    /// command the part was just created with the same hp, so the check cannot fire then.
    /// </summary>
    public override void UpdateFightAttribute(Proto_JavaNet.FightObj data, Proto_JavaNet.CmdCode cmd)
    {
        base.UpdateFightAttribute(data, cmd);
        if (data.parts.Count > 0)
        {
            for (int i = 0; i < data.parts.Count; i++)
            {
                Proto_JavaNet.PartObj partObj = data.parts[i];
                int partId = partObj.partId;
                int hp = partObj.hp;
                if (Utility.IsBattleStartCmd(cmd))
                {
                    AddBodyPart(partId, hp);
                }
                GameNpcPart npcPart = GetBodyPartById(partId);
                if (npcPart == null)
                {
                    continue;
                }
                int oldHP = npcPart.CurrentHP;
                npcPart.Update(partObj);
                // 只有客户端战斗才检测痛觉
                if (!SettingManager.Local)
                {
                    npcPart.CheckInjuryAnimPlay(oldHP);
                }
            }
        }
    }
    
    /// <summary>
    /// The AI delay counts down by the frame delta before the base update runs.
    /// </summary>
    public override void DoBattleUpdate(int deltaTime)
    {
        delayAITime -= deltaTime;
        base.DoBattleUpdate(deltaTime);
    }

    public override bool IsCanAI()
    {
        if (!base.IsCanAI())
        {
            return false;
        }
        if (delayAITime > 0)
        {
            return false;
        }
        return true;
    }

    public override int GetAIName()
    {
        return tableMonster.ai_name;
    }

    /// <summary>
    /// Walks every state, group and order. Skill and Boss orders with a positive skillID each add a
    /// skill created with a second argument of 1, and all other orders are skipped.
    /// </summary>
    public override void LoadDataAIState()
    {
        List<DataAIState> stateList = Singleton<AIManager>.Instance.GetAIStateList(GetAIName());
        if (stateList != null)
        {
            for (int i = 0; i < stateList.Count; ++i)
            {
                DataAIState state = stateList[i];
                for (int j = 0; j < state.ai_group_list.Count; ++j)
                {
                    DataAIGroup group = state.ai_group_list[j];
                    for (int k = 0; k < group.ai_order_list.Count; ++k)
                    {
                        int skillId = 0;

                        DataAIOrder order = group.ai_order_list[k];
                        if (order.type == AIOrderType.Skill)
                        {
                            DataAIOrderSkill skill = (DataAIOrderSkill)order;
                            skillId = skill.skillID;
                        }
                        else if (order.type == AIOrderType.Boss)
                        {
                            DataAIOrderBoss bossSkill = (DataAIOrderBoss)order;
                            skillId = bossSkill.skillID;
                        }

                        if (skillId <= 0)
                        {
                            continue;
                        }
                        AddSkill(ActorSkill.CreateActorSkill(skillId, 1));
                    }
                }
            }
        }
        // Only local battles delay AI and keep the state list. For example, a starttime of 2 gives
        // 2000 ms.
        if (SettingManager.Local)
        {
            delayAITime = tableMonster.starttime * 1000;
            data_ai_state_list = stateList;
        }
    }
    #endregion
}
