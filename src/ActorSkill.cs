/*
 * Wraps one skill the player owns: a skill id with a base level and an extra level, plus the
 * CSVSkill row found for that id at their sum. The row is looked up again whenever the levels
 * change, through SetProtoData from CreateActorSkill, UpdateData or FromBytes, and most getters
 * read straight from it. The description methods build text from the current row, or from the row
 * one level higher in GetNextDetail. FromBytes and ToBytes store the three numbers in a fixed
 * binary layout.
 */
using UnityEngine;
using System.IO;


#region 55 类, 服务端人物技能数据 combo(天赋技能), skillActor(生活技能), skillGuild(军团技能), stoneGuild(军团科技), 

/// <summary>
/// 人物技能
/// </summary>
public class ActorSkill
{
    /// <summary>
    /// Null when no row matches the current id and total level. ComboID checks for that, while the
    /// other row getters read it directly.
    /// </summary>
    protected CSVSkill tableSkill;

    private int   mSkillID;
    private int   mBaseLevel;
    private int   mExLevel;

    public ActorSkill()
    {}

    public static ActorSkill CreateActorSkill(int skillId, int baseLevel, int exLevel)
    {
        ActorSkill remoteSkill = new ActorSkill();
        remoteSkill.SetProtoData(skillId, baseLevel, exLevel);
        // The factory returns null instead of an instance without a table row, so callers must
        // check its result.
        if (remoteSkill.tableSkill == null)
        {
            return null;
        }
        return remoteSkill;
    }

    public static ActorSkill CreateActorSkill(int skillId, int baseLevel)
    {
        return CreateActorSkill(skillId, baseLevel, 0);
    }

    protected void SetProtoData(int _skillID, int _baseLevel, int _exLevel)
    {
        mSkillID = _skillID;
        mBaseLevel = _baseLevel;
        mExLevel = _exLevel;
        // The fields are assigned before the lookup because SetCSVSkill derives the level from
        // them.
        SetCSVSkill();
    }

    private void SetCSVSkill()
    {
        // Looked up by total level, so base 3 with extra 2 uses the level-5 row. A miss logs an
        // error and leaves tableSkill null.
        tableSkill = CSVSkill.GetSkill(mSkillID, GetLevel());
        if (tableSkill == null)
        {
            Debug.LogError("ActorSkill::SetCSVSkill not find skillID = " + mSkillID+" level = "+GetLevel());
        }
    }

    /// <summary>
    /// Keeps the skill id, swaps only the levels, then refreshes the row for the new total.
    /// </summary>
    public void UpdateData(int baseLevel, int exLevel)
    {
        this.mBaseLevel = baseLevel;
        this.mExLevel = exLevel;
        SetCSVSkill();
    }


    public CSVSkill TableSkill { get { return tableSkill; } }

    public int GetLevel()
    {
        return BaseLevel + ExLevel;
    }

    public int GetIcon()
    {
        return tableSkill.icon;
    }

    public string GetUIIcon()
    {
        return "UI_Skill_" + GetIcon();
    }

    public string GetName()
    {
        return tableSkill.strname;
    }

    public string GetInfo()
    {
        return tableSkill.strinfo;
    }

    public int GetMoney1()
    {
        return tableSkill.money1;
    }

    public int GetMoney3()
    {
        return tableSkill.money3;
    }

    public int UseMP { get { return tableSkill.usemp; } }

    public e_type_emitter_target FollowType
    {
        get { return (e_type_emitter_target)tableSkill.follow_type; }
    }

    public int ComboID
    {
        get
        {
            // The only row getter that tolerates a missing row: it returns 0, which
            // GetFirstAnimeState and GetEndAnimeState then pass to Combo.GetComboByID.
            if (tableSkill == null)
            {
                return 0;
            }
            else
            {
                return tableSkill.combo_id;
            }
        }
    }

    public bool IsCanUseActively()
    {
        e_type_skill skillType = this.SkillType;
        // Only Physics and remote skill types count as actively usable; every other type returns
        // false.
        if (skillType == e_type_skill.Physics || skillType == e_type_skill.remote)
        {
            return true;
        }
        return false;
    }

    public e_type_skill SkillType { get { return (e_type_skill)tableSkill.type; } }

    /// <summary>
    /// The table stores milliseconds, so 1500 becomes 1.5 seconds. The public cooldown below
    /// converts the same way.
    /// </summary>
    public float CoolDownTime { get { return (float)tableSkill.cooldown / 1000.0f; } }

    public float CoolDownTime_Public { get { return (float)tableSkill.pub_cooldown / 1000.0f; } }

    public int SkillID { get { return mSkillID; } }

    public int BaseLevel { get { return mBaseLevel; } }

    public int ExLevel { get { return mExLevel; } }

    public int GetFirstAnimeState()
    {
        int id = ComboID;
        Combo combo = Combo.GetComboByID(id);
        if (combo == null)
        {
            Debug.LogWarning("ActorSkill::GetFirstAnimeState ERROR combo is null! comboId = " + id + " Level"+BaseLevel+" skillID = " + SkillID);
            // A missing combo gives -1 here but 0 from GetEndAnimeState, so the two methods have
            // different fallback values.
            return -1;
        }
        return combo.FirstAnimeID;
    }

    public int GetEndAnimeState()
    {
        int id = ComboID;
        Combo combo = Combo.GetComboByID(id);
        if (combo == null)
        {
            Debug.LogWarning("ActorSkill::GetEndAnimeState ERROR combo is null, comboId = " + id + " skillID = " + SkillID);
            return 0;
        }
        return combo.EndAnimeID;
    }

    public int GetPowerValue(int power)
    {
        // Sums every one of the three power slots that matches, so a power listed twice counts
        // twice. No match gives 0.
        int ret = 0;
        if (tableSkill.power1 == power)
        {
            ret += tableSkill.power_value1;
        }
        if (tableSkill.power2 == power)
        {
            ret += tableSkill.power_value2;
        }
        if (tableSkill.power3 == power)
        {
            ret += tableSkill.power_value3;
        }
        return ret;
    }

    /// <summary>
    /// Its result is the flag passed to every Power.GetPowerMsg call in GetPowerDetail and
    /// GetNextDetail. A subclass returning true changes that flag for all of them.
    /// </summary>
    protected virtual bool IsGuildSkill()
    {
        return false;
    }

    public string GetPowerDetail()
    {
        System.Text.StringBuilder detail = new System.Text.StringBuilder();
        if (tableSkill.power1 != 0)
        {
            detail.Append(Power.GetPowerMsg(tableSkill.power1, tableSkill.power_value1, IsGuildSkill()));
        }
        if (tableSkill.power2 != 0)
        {
            detail.Append(Power.GetPowerMsg(tableSkill.power2, tableSkill.power_value2, IsGuildSkill()));
        }
        if (tableSkill.power3 != 0)
        {
            detail.Append(Power.GetPowerMsg(tableSkill.power3, tableSkill.power_value3, IsGuildSkill()));
        }
        return detail.ToString();
    }

    public string GetDetail()
    {
        System.Text.StringBuilder detail = new System.Text.StringBuilder();
        detail.AppendLine("当前等级");
        detail.AppendLine("伤害:" + tableSkill.damage);
        detail.Append("属性:");
        detail.Append(GetPowerDetail());
        detail.AppendLine();

        detail.Append("消耗:");
        if (tableSkill.usehp > 0)
        {
            detail.Append(tableSkill.usehp + "生命 ");
        }
        if (tableSkill.usemp > 0)
        {
            detail.Append(tableSkill.usemp + "耐力");
        }
        detail.AppendLine();

        if (tableSkill.skillweapon != (int)e_item_type.eNone)
        {
            detail.AppendLine("武器限制:" + Singleton<GameText>.Instance.GetText(Singleton<GameText>.Instance.Text_ItemType, tableSkill.skillweapon));
        }
        return detail.ToString();
    }

    public string GetNextDetail()
    {
        // Reads the row one level above the current total. When no such row exists, it returns the
        // max-level message instead of a detail block.
        CSVSkill tmpSkill = CSVSkill.GetSkill(mSkillID, GetLevel()+1);
        if (tmpSkill == null)
        {
            return "已经最高级";
        }
        System.Text.StringBuilder detail = new System.Text.StringBuilder();
        detail.AppendLine("下一等级");
        detail.AppendLine(tmpSkill.damage + string.Empty);
        if (tmpSkill.power1 != 0)
        {
            detail.Append(Power.GetPowerMsg(tmpSkill.power1, tmpSkill.power_value1, IsGuildSkill()));
        }
        if (tmpSkill.power2 != 0)
        {
            detail.Append(Power.GetPowerMsg(tmpSkill.power2, tmpSkill.power_value2, IsGuildSkill()));
        }
        if (tmpSkill.power3 != 0)
        {
            detail.Append(Power.GetPowerMsg(tmpSkill.power3, tmpSkill.power_value3, IsGuildSkill()));
        }
        detail.AppendLine();

        // The cost and weapon lines come from the next level's row too.
        if (tmpSkill.usehp > 0)
        {
            detail.Append(tmpSkill.usehp + "生命 ");
        }
        if (tmpSkill.usemp > 0)
        {
            detail.Append(tmpSkill.usemp + "耐力");
        }
        detail.AppendLine();

        if (tmpSkill.skillweapon != (int)e_item_type.eNone)
        {
            detail.AppendLine(Singleton<GameText>.Instance.GetText(Singleton<GameText>.Instance.Text_ItemType, tmpSkill.skillweapon));
        }
        return detail.ToString();
    }

    #region 序列化

    public virtual void FromBytes(BinaryReader reader)
    {
        mSkillID = reader.ReadInt32();
        // Levels are stored as Int16, making 8 bytes per skill with the 4-byte id, so they must
        // fit in a short. The row is looked up again once the three values are read.
        mBaseLevel = reader.ReadInt16();
        mExLevel = reader.ReadInt16();

        SetCSVSkill();
    }

    public virtual void ToBytes(BinaryWriter writer)
    {
        writer.Write(mSkillID);
        writer.Write((short)mBaseLevel);
        writer.Write((short)mExLevel);
    }

    #endregion
}

#endregion
