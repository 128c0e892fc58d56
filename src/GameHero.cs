/*
 * Models a player-side hero: it loads the hero's table row by table id and grade, keeps the stats,
 * talent bonuses, skill slots and artifact state sent by the server, and works out attributes on
 * demand. GetAttribute builds each stat from table base values grown by level plus talent points,
 * then CalAttributeWithPowerValue adds flat and percent bonuses from training, passive skills,
 * guild-held items, guild skills and the artifact row. UpdateAttributeBase and UpdateAttribute
 * copy protocol messages in, treating -1 as "not sent". CheckTable, which InitParam calls, must
 * run after grade or artifact changes so that tableHero and tableGodhood match them. In battle,
 * DoBattleUpdate drives MP regeneration, which DeductMP can pause with a gasp state.
 */
using Proto_JavaNet;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 英雄
/// </summary>
public class GameHero : GameActor
{
    /// <summary>
    /// Guild that owns this hero. Item bonuses, guild skill bonuses, the captain check, soul counts
    /// and FightHeroPos all go through it, and each of them except FightHeroPos returns a neutral
    /// value while it is null.
    /// </summary>
    protected GameGuild guildBelong;          // 公会

    // CSV表
    protected CSVHero tableHero;              // 表相关的数据
    /// <summary>
    /// Artifact row keyed by godId and godLevel. CheckTable loads it only when both are above zero,
    /// and getGodPower adds nothing while it is null.
    /// </summary>
    protected CSVHero_godhood tableGodhood;   // 神器相关的数据

    // 基本属性
    protected e_type_heroGrade grade;     // 英雄品阶
    protected int maxExp;                 // 经验最大值
    protected int curExp;                 // 当前经验
    protected int allTalent;              // 总的天赋点
    protected int remainTalent;           // 未花费的天赋点
    protected int skill1ID;               // 技能1ID
    protected int skill2ID;               // 技能2ID
    protected int skill3ID;               // 技能3ID

    protected int godId;                  // 神器ID
    protected int godLevel;               // 神器等级
    protected int godElite;               // 神器精英点
    protected int trainingCount;          // 训练次数

    /// <summary>
    /// Flat talent bonuses set by UpdateAttribute. GetAttribute adds each one to its stat's base
    /// value before CalAttributeWithPowerValue runs, so the percent bonuses scale the talent points
    /// too.
    /// </summary>
    private int addHP;                    // 天赋加点时点
    private int addMP;                    // 天赋加点时点
    private int addStr;                   // 天赋加点时点
    private int addAgi;                   // 天赋加点时点
    private int addIlt;                   // 天赋加点时点
    private int addMoveSpeed;             // 天赋加点时点
    private int addAtk;                   // 天赋加点时点
    private int addDef;                   // 天赋加点时点
    private int addCritical;              // 天赋加点时点
    private int addToughness;             // 天赋加点时点
    private int addFrozenDef;             // 天赋加点时点
    private int addBurningDef;            // 天赋加点时点
    private int addPosionDef;             // 天赋加点时点
    private int addParalysisDef;          // 天赋加点时点
    private int addStiffDef;              // 天赋加点时点
    private int addFrozen;                // 天赋加点时点
    private int addBurning;               // 天赋加点时点
    private int addPosion;                // 天赋加点时点
    private int addParalysis;             // 天赋加点时点
    private int addDodgeDis;              // 天赋加点时点
    private int addDodgeTime;             // 天赋加点时点

    /// <summary>
    /// Filled once by InitTalentSkill from the talent table; GetTalentSkill and
    /// GetActivelySkillList search it.
    /// </summary>
    protected List<TalentSkill> talentSkillList = new List<TalentSkill>(); // 该英雄的天赋列表
    /// <summary>
    /// Training bonuses that SetTrainingPowerList replaces as a whole. getTrainingPowerValue sums
    /// the entries that match a requested power id.
    /// </summary>
    protected List<Power> trainingPowerList = new List<Power>(); 

    /// <summary>
    /// Remaining pause before MP recovers, counted down by LogicMP with the battle delta time and
    /// set by DeductMP when MP drops below zero.
    /// </summary>
    protected int mpStopTime;             // MP恢复有停顿时间

    public GameHero()
    {
        // Marks the actor as a player type, the same type the factory methods request from
        // GameActor.CreateGameActor.
        type = ACTOR_TYPE.TYPE_PLAYER;
    }

    #region 基本属性
    public GameGuild Guild
    {
        get
        {
            return guildBelong;
        }
        set
        {
            guildBelong = value;
        }
    }

    public CSVHero TableHero
    {
        get
        {
            return tableHero;
        }
    }

    public int AllTalent
    {
        get
        {
            return allTalent;
        }
        set
        {
            allTalent = value;
        }
    }

    /// <summary>
    /// Reads the experience cap from the level table for the current Level on every call instead of
    /// storing it.
    /// </summary>
    public int MaxExp
    {
        get
        {
            return CSVLoader.GetHeroExpMax( Level );
        }
    }

    public int CurExp
    {
        get
        {
            return curExp;
        }
        set
        {
            curExp = value;
        }
    }

    public int RemainTalentPoint
    {
        get
        {
            return remainTalent;
        }
        set
        {
            remainTalent = value;
        }
    }

    public int Skill1ID
    {
        get
        {
            return skill1ID;
        }
        set
        {
            skill1ID = value;
        }
    }

    public int Skill2ID
    {
        get
        {
            return skill2ID;
        }
        set
        {
            skill2ID = value;
        }
    }

    public int Skill3ID
    {
        get
        {
            return skill3ID;
        }
        set
        {
            skill3ID = value;
        }
    }

    /// <summary>
    /// Uses maximum HP as the combat amount, so it changes with every bonus that feeds into maxHP.
    /// </summary>
    public int GetCombatAmount()
    {
        return MaxHP;
    }
    #endregion

    #region 属性

    /// <summary>
    /// Computes one attribute as an integer. Most cases take a level-grown table value, add the
    /// matching talent points and pass the sum to CalAttributeWithPowerValue with a flat power id,
    /// a percent power id (0 when there is none) and clamp bounds. Types not handled here fall
    /// through to the base class. Every call recomputes the whole chain, with no caching outside
    /// battle.
    /// </summary>
    public override int GetAttribute(Attribute_Type attrType)
    {
        float value = 0;
        CSVHero table = tableHero;
        // Without a hero row no attribute can be built, so every type returns 0 here, the default
        // case included, and an error is logged with the table id.
        if (table == null)
        {
            Debug.LogError("GameHero.GetAttribute() ERROR, tableHero is null, tableID = " + tableID);
            return 0;
        }
        switch (attrType)
        {
            case Attribute_Type.maxHP:
                #region HP
                // During a battle, a positive cached battle value wins over recomputation; zero or
                // less falls through to the normal calculation.
                if (GameWorld.GlobalBattle != null && maxHP_Battle > 0)
                {
                    // 战斗中的数据已经计算过天赋
                    return maxHP_Battle;
                }
                // Example: hpvalue 1250 and hpgrow 35 at Level 5 give 12.5 + 0.35 * 4 = 13.9
                // before talent points are added.
                value = GetGrowAttrFloat(table.d100_hpvalue, table.d100_hpgrow);
                value += addHP; // 天赋赋值
                return CalAttributeWithPowerValue(value, 0, 104, 105, 1);   // 基础值生命   生命提升   
                #endregion
            case Attribute_Type.maxMP:
                #region MP
                if (GameWorld.GlobalBattle != null && maxMP_Battle > 0)
                {
                    return maxMP_Battle;
                }
                value = GetGrowAttrFloat(table.d100_mpvalue, table.d100_mpgrow);
                value += addMP;  // 天赋赋值
                // The third argument is the minimum and the last the maximum handed to the clamp
                // step, so this result is kept between 1 and 60000, while maxHP above has no upper
                // bound passed.
                return CalAttributeWithPowerValue(value, 0, 108, 109, 1, 60000);   // 基础值耐力   耐力提升   
                #endregion
            case Attribute_Type.MoveSpeed:
                #region MoveSpeed
                if (GameWorld.GlobalBattle != null && moveSpeed_Battle > 0)
                {
                    return moveSpeed_Battle;
                }
                value = table.speed;
                value += addMoveSpeed;  // 天赋赋值
                // Speed is not level-grown; it starts from the flat table value, and its minimum
                // passed to the clamp step is 100.
                return CalAttributeWithPowerValue(value, 0, 118, 119, 100, 2000);   // 基础值速度   速度提升
                #endregion
            case Attribute_Type.Str:
                #region Str
                value = GetGrowAttrFloat(table.d100_nstr, table.d100_nstrgrow);
                value += addStr;  // 天赋赋值
                return CalAttributeWithPowerValue(value, 0, 112, 113, 1, 60000);   // 基础值力量   力量提升  
                #endregion
            case Attribute_Type.Agi:
                #region Agi
                value = GetGrowAttrFloat(table.d100_agi, table.d100_agigrow);
                value += addAgi;  // 天赋赋值
                return CalAttributeWithPowerValue(value, 0, 114, 115, 1, 60000);   // 基础值敏捷   敏捷提升  
                #endregion
            case Attribute_Type.Ilt:
                #region Ilt
                value = GetGrowAttrFloat(table.d100_ilt, table.d100_iltgrow);
                value += addIlt;  // 天赋赋值
                return CalAttributeWithPowerValue(value, 0, 116, 117, 1, 60000);   // 基础值智力   智力提升  
                #endregion
            case Attribute_Type.Atk:
                #region Atk
                value = GetGrowAttrFloat(table.d100_atk, table.d100_atkgrow);
                value += addAtk;  // 天赋赋值
                int buffer = 0;
                // 攻击要加上根据力量敏捷智力的属性值按比例得到的额外攻击
                buffer += GetAttribute(Attribute_Type.Str) * GetAttribute(Attribute_Type.Atk_From_Str) / 100;  
                buffer += GetAttribute(Attribute_Type.Agi) * GetAttribute(Attribute_Type.Atk_From_Agi) / 100;
                buffer += GetAttribute(Attribute_Type.Ilt) * GetAttribute(Attribute_Type.Atk_From_Ilt) / 100;
                return CalAttributeWithPowerValue(value, buffer, 120, 121, 1);   // 基础值攻击   攻击提升  
                #endregion
            case Attribute_Type.Def:
                #region Def
                value = GetGrowAttrFloat(table.d100_def, table.d100_defgrow);
                value += addDef;  // 天赋赋值
                return CalAttributeWithPowerValue(value, 0, 122, 123, 1);   // 基础值防御   防御提升
                #endregion
            case Attribute_Type.Critical:
                #region Critical
                value = table.crit;
                value += addCritical;  // 天赋赋值
                return CalAttributeWithPowerValue(value, 0, 124, 125, 0, 60000);   // 基础值暴击   暴击提升
                #endregion
            case Attribute_Type.Toughness:
                #region Toughness
                value = table.toughness;
                value += addToughness;  // 天赋赋值
                return CalAttributeWithPowerValue(value, 0, 126, 127, 0);   // 基础值韧性   韧性提升
                #endregion
            case Attribute_Type.Frozen_Def:
                #region Frozen_Def
                // These resistances use the integer growth formula, so their table columns are
                // whole numbers rather than the hundredths used by the d100 columns.
                value = GetGrowAttr(table.frozen_def, table.frozen_defgrow);
                value += addFrozenDef;  // 天赋赋值
                // Passing 0 as the percent id means only flat bonuses apply to this stat.
                return CalAttributeWithPowerValue(value, 0, 129, 0, 0);   // 基础值冰冻防御值   忽略
                #endregion
            case Attribute_Type.Burning_Def:
                #region Burning_Def
                value = GetGrowAttr(table.burning_def, table.burning_defgrow);
                value += addBurningDef;  // 天赋赋值
                return CalAttributeWithPowerValue(value, 0, 131, 0, 0);   // 基础值燃烧防御值   忽略
                #endregion
            case Attribute_Type.Posion_Def:
                #region Posion_Def
                value = GetGrowAttr(table.poison_def, table.poison_defgrow);
                value += addPosionDef;   // 天赋加值
                return CalAttributeWithPowerValue(value, 0, 133, 0, 0);   // 基础值中毒防御值   忽略
                #endregion
            case Attribute_Type.Paralysis_Def:
                #region Paralysis_Def
                value = GetGrowAttr(table.paralysis_def, table.paralysis_defgrow);
                value += addParalysisDef;  // 天赋赋值
                return CalAttributeWithPowerValue(value, 0, 135, 0, 0);   // 基础值麻痹防御值   忽略
                #endregion
            case Attribute_Type.Stiff_Def:
                #region Stiff_Def
                value = GetGrowAttr(table.ankylosing, table.ankylosinggrow);
                value += addStiffDef;  // 天赋赋值
                return CalAttributeWithPowerValue(value, 0, 136, 0, 0, 60000);   // 基础值僵直防御值   忽略
                #endregion
            case Attribute_Type.Dodge_Distance:
                #region Dodge
                value = table.avoidvalue;
                value += addDodgeDis;  // 天赋赋值
                return CalAttributeWithPowerValue(value, 0, 138, 0, 1, 60000);   // 基础值躲闪距离   忽略
                #endregion
            case Attribute_Type.Dodge_Time:
                #region Dodge_Time
                value = table.invvalue;
                value += addDodgeTime;  // 天赋赋值
                return CalAttributeWithPowerValue(value, 0, 139, 0, 1, 60000);   // 基础值躲闪时间   忽略
                #endregion
            case Attribute_Type.Dmg_Human:
                #region Dmg_Human
                // The table's dmgtype picks which one of the three damage attributes receives
                // dmgvalue: 1, 2 or 3 select the cases in the order shown, and the other two start
                // from 0.
                value = 0;
                if (table.dmgtype == 1)
                {
                    value = table.dmgvalue;
                }
                return CalAttributeWithPowerValue(value, 0, 140, 0, 0);   // 基础值对人类额外伤害
                #endregion
            case Attribute_Type.Dmg_Biology_Normal:
                #region Dmg_Biology
                value = 0;
                if (table.dmgtype == 2)
                {
                    value = table.dmgvalue;
                }
                return CalAttributeWithPowerValue(value, 0, 141, 0, 0);   // 基础值对生物额外伤害
                #endregion
            case Attribute_Type.Dmg_Biology_Magic:
                #region Dmg_Biology
                value = 0;
                if (table.dmgtype == 3)
                {
                    value = table.dmgvalue;
                }
                return CalAttributeWithPowerValue(value, 0, 142, 0, 0);   // 基础值对魔法生物额外伤害
                #endregion
            case Attribute_Type.Frozen_Added:
                #region Frozen_Added
                // These attributes have no table base; only talent points and flat power bonuses
                // make them up.
                value = addFrozen;  // 天赋赋值
                return CalAttributeWithPowerValue(value, 0, 128, 0, 0);   // 基础值冰冻加成   忽略
                #endregion
            case Attribute_Type.Burning_Added:
                #region Burning_Added
                value = addBurning;  // 天赋赋值
                return CalAttributeWithPowerValue(value, 0, 130, 0, 0);   // 基础值燃烧加成   忽略
                #endregion
            case Attribute_Type.Posion_Added:
                #region Posion_Added
                value = addPosion;  // 天赋赋值
                return CalAttributeWithPowerValue(value, 0, 132, 0, 0);   // 基础值中毒加成   忽略
                #endregion
            case Attribute_Type.Paralysis_Added:
                #region Paralysis_Added
                value = addParalysis;  // 天赋赋值
                return CalAttributeWithPowerValue(value, 0, 134, 0, 0);   // 基础值麻痹加成   忽略
                #endregion
            case Attribute_Type.Def_Human:
                #region Def_Human
                // value is still 0 here, so these attributes come only from flat power bonuses.
                return CalAttributeWithPowerValue(value, 0, 143, 0, 0);   // 基础值对人类额外防御   忽略
                #endregion
            case Attribute_Type.Def_Biology_Normal:
                #region Def_Biology
                return CalAttributeWithPowerValue(value, 0, 144, 0, 0);   // 基础值对生物额外防御   忽略
                #endregion
            case Attribute_Type.Def_Biology_Magic:
                #region Def_Magic
                return CalAttributeWithPowerValue(value, 0, 145, 0, 0);   // 基础值对魔法额外防御   忽略
                #endregion
            // The result of these three cases is the percentage ratio used by the Atk case to turn
            // Str, Agi and Ilt into extra attack.
            case Attribute_Type.Atk_From_Str:
                #region Atk_From_Str
                return CalAttributeWithPowerValue(value, 0, 146, 0, 0, 60000);   // 从力量来的攻击
                #endregion
            case Attribute_Type.Atk_From_Agi:
                #region Atk_From_Agi
                return CalAttributeWithPowerValue(value, 0, 147, 0, 0, 60000);   // 从敏捷来的攻击
                #endregion
            case Attribute_Type.Atk_From_Ilt:
                #region Atk_From_Ilt
                return CalAttributeWithPowerValue(value, 0, 148, 0, 0, 60000);   // 从智力来的攻击
                #endregion
            default:
                // Types without a hero-specific rule keep the GameActor behaviour.
                return base.GetAttribute(attrType);
        }
    }

    // 英雄成长基础属性计算
    private float GetGrowAttrFloat(int value, int grow)
    {
        float fValue = value / 100.0f;
        float fGrow = grow / 100.0f;

        return fValue + fGrow *( Level - 1);
    }

    // 英雄成长基础属性计算
    private int GetGrowAttr(int value, int grow)
    {
        return value + grow * (Level - 1);
    }

    // Power数值计算
    private int CalAttributeWithPowerValue(float baseValue, float bufferValue, int powerID, int powerIDPercent, int min = 0, int max = int.MaxValue)
    {
        float baseV = baseValue; // 基础值
        float percent = 0; // 百分比加成

        // getTrainingPowerValue, GetSkillPowerValue and GetEquipItemPowerValue all return 0 for an
        // id of 0 or less, so a zero percent id adds nothing through them.
        baseV += getTrainingPowerValue(powerID);                  // 历练
        percent += getTrainingPowerValue(powerIDPercent);         // 历练

        percent += GetSkillPowerValue(powerIDPercent);            // 职业技能
        percent += GetEquipItemPowerValue(powerIDPercent);        // 武魂
        if (guildBelong != null)
        {
            percent += guildBelong.GetSkillPowerValue(powerIDPercent);       // 公会技能
        }
        percent += getGodPower(powerIDPercent);                          // 神器

        percent += getBuffPower(powerIDPercent);                                // BUFF系统加成

        // Percent is in whole percent units: 25 means +25% of the current base.
        baseV = baseV + (baseV * percent) / 100;  // 百分比加成

        bufferValue += GetSkillPowerValue(powerID);        // 职业技能
        bufferValue += GetEquipItemPowerValue(powerID);    // 武魂
        if (guildBelong != null)
        {
            bufferValue += guildBelong.GetSkillPowerValue(powerID);     // 公会技能
        }
        bufferValue += getGodPower(powerID);                             // 神器

        bufferValue += getBuffPower(powerID);                            // BUFF系统加成
        baseV += bufferValue;
        // The cast truncates toward zero and the next step adds 1 when the dropped fraction is at
        // least 0.5. Example: 136.5 becomes 137 and 136.4 stays 136. For negative values the
        // difference is negative, so -2.7 becomes -2.
        int retValue = (int)baseV;
        if (baseV - retValue >= 0.5f)
            retValue += 1;

        retValue = Utility.SumValue(retValue, 0, min, max);

        return retValue;
    }

    // 历练系统Power加成
    private int getTrainingPowerValue(int power)
    {
        if (power <= 0 )
        {
            return 0;
        }
        if (null == trainingPowerList)
        {
            return 0;
        }
        int value = 0;
        for (int i = 0; i < trainingPowerList.Count; i++)
        {
            Power trainingPower = trainingPowerList[i];
            if (null == trainingPower)
            {
                continue;
            }
            if (trainingPower.power_id == power)
            {
                value += trainingPower.power_value;
            }
        }

        return value;
    }

    // BUFF加成
    private int getBuffPower(int powerId)
    {
        return 0;
    }

    // 神器
    private int getGodPower(int powerId)
    {
        if (null == tableGodhood)
        {
            return 0;
        }
        int value = 0;
        if (tableGodhood.power1 == powerId)
        {
            value += tableGodhood.power_value1;
        }
        if (tableGodhood.power2 == powerId)
        {
            value += tableGodhood.power_value2;
        }
        if (tableGodhood.power3 == powerId)
        {
            value += tableGodhood.power_value3;
        }
        if (tableGodhood.power4 == powerId)
        {
            value += tableGodhood.power_value4;
        }
        if (tableGodhood.power5 == powerId)
        {
            value += tableGodhood.power_value5;
        }
        if (tableGodhood.power6 == powerId)
        {
            value += tableGodhood.power_value6;
        }
        return value;
    }

    // 技能Power获取
    private int GetSkillPowerValue(int power)
    {
        if (power <= 0)
        {
            return 0;
        }
        if ( null == skillList)
        {
            return 0;
        }
        int value = 0;
        foreach (ActorSkill skill in skillList.Values)
        {
            if (skill == null )
                continue;
            if (skill.SkillType == e_type_skill.passively)
            {
                value += skill.GetPowerValue(power);
            }
        }
        return value;
    }

    // 武魂Power加成
    private float GetEquipItemPowerValue(int power)
    {
        if (power <= 0  )
        {
            return 0;
        }
        if (guildBelong == null)
        {
            return 0;
        }
        List<ActorItem> list = guildBelong.GetItemListByRoleId( RoleID );
        if ( null == list)
        {
            return 0;
        }
        float value = 0;
        for ( int idx = 0; idx < list.Count; idx++)
        {
            ActorItem equip = list[idx];
            if (equip == null)
                continue;
            value += equip.GetPowerValue(power);
        }
        return value;
    }
    #endregion

    #region 实例化
    /// <summary>
    /// Builds a fresh Level 1 hero of the given grade from table data only. InitParam runs before
    /// HP and MP are read so that CheckTable has loaded tableHero, without which GetAttribute
    /// returns 0. Both resources then start full.
    /// </summary>
    public static GameHero CreateTableHero(int heroID, e_type_heroGrade grade)
    {
        GameHero hero = (GameHero)GameActor.CreateGameActor(Proto_JavaNet.ACTOR_TYPE.TYPE_PLAYER);
        hero.tableID = heroID;
        hero.grade = grade;
        hero.Level = 1;
        hero.InitParam();
        //基础属性
        hero.CurHP = hero.MaxHP;
        hero.CurMP = hero.MaxMP;
        return hero;
    }

    /// <summary>
    /// Builds a hero from a protocol base message. Fields sent as -1 keep their defaults, and the
    /// table row is loaded only afterwards by InitParam, because it depends on the tableId and
    /// grade just copied in.
    /// </summary>
    public static GameHero CreateBaseHero(HeroBase data)
    {
        GameHero hero = (GameHero)GameActor.CreateGameActor(Proto_JavaNet.ACTOR_TYPE.TYPE_PLAYER);
        hero.UpdateAttributeBase(data);
        hero.InitParam();
        return hero;
    }

    public override void InitParam()
    {
        base.InitParam();

        // Runs after the base initialisation so that the table lookups see the final TableID,
        // grade and artifact fields.
        CheckTable();
    }
    
    /// <summary>
    /// Reloads rows only when the cached row's keys no longer match, so it is cheap to call
    /// repeatedly. When no row exists for the current keys, the field is left null and an error is
    /// logged.
    /// </summary>
    public void CheckTable()
    {
        int tmpGrade = (int)Grade;
        if (tableHero == null || tableHero.grade != tmpGrade)
        {
            tableHero = CSVHero.GetHero(TableID, tmpGrade);
            if (tableHero == null)
            {
                Debug.LogError("tableHero = null TableID=" + TableID + " grade=" + tmpGrade);
            }
        }

        // With no artifact id or level the row lookup is skipped entirely.
        if (godId > 0 && godLevel > 0)
        {
            if (tableGodhood == null || tableGodhood.godid != godId || tableGodhood.level != godLevel)
            {
                tableGodhood = CSVHero_godhood.GetHero_godhood(godId, godLevel);
                if (tableGodhood == null)
                {
                    Debug.LogError("tableGodhood = null godId=" + godId + " godLevel=" + godLevel);
                }
            }
        }
    }
    #endregion

    #region 战斗
    // 取得角色的所有的combo
    public override List<Combo> GetUseComboList()
    {
        List<Combo> comboList = new List<Combo>();
        Dictionary<int, Combo> hash = new Dictionary<int, Combo>();

        if (GuildID == GameWorld.MyGuild.GlobalID)
        {
            for ( int idx = 1; idx <= 5; idx ++)
            {
                ActorSkill skill = GetSkillByPos((e_type_skill_usePos)idx);
                AddCombo(skill, hash);
            }

        }
        else
        {
            //直接添加出战武将的所有技能,与天赋无关
            foreach (ActorSkill skill in skillList.Values)
            {
                AddCombo(skill, hash);

            }
        }

        foreach (Combo combo in hash.Values)
        {
            comboList.Add(combo);
        }
        return comboList;
    }

    /// <summary>
    /// Skips null skills and skills whose combo id has no combo data, the latter with a warning.
    /// When two skills share a combo id, the first one added is kept.
    /// </summary>
    private void AddCombo(ActorSkill skill, Dictionary<int, Combo> comboHash)
    {
        if (skill != null )
        {
            Combo combo = Combo.GetComboByID(skill.ComboID);
            if (combo == null)
            {
                Debug.LogWarning("GameHero::GetUseComboList combo is null, skillId = " + skill.SkillID + ",comboId = " + skill.ComboID);
                return;

            }
            if (!comboHash.ContainsKey(skill.ComboID))
            {
                comboHash.Add(skill.ComboID, combo);
            }
        }
        
    }

    // 取得普攻的碰撞体数据
    public override List<ModelCollider> GetNormalAttackFirstCollider()
    {
        ActorSkill skill = GetSkillByPos(e_type_skill_usePos.pos_attack);
        if (skill == null)
        {
            Debug.LogWarning("GameHero.GetNormalAttackFirstCollider() 普通攻击技能为null!!!");
            return null;
        }
        Combo combo = Combo.GetComboByID(skill.ComboID);
        if (combo == null)
        {
            Debug.LogWarning("GameHero.GetNormalAttackFirstCollider() combo is null, comboID = " + skill.ComboID);
            return null;
        }
        return combo.GetFirstAttackColliderList();
    }


    /// <summary>
    /// The condition short-circuits, so GameWorld.GlobalBattle is read only for heroes in the local
    /// guild. Heroes of other guilds load nothing here and keep their current AI state list.
    /// </summary>
    public override void LoadDataAIState()
    {
        // 玩家控制的领队不读取AI
        if (GuildID == GameWorld.MyGuild.GlobalID && this != GameWorld.GlobalBattle.HeroLeader)
        {
            data_ai_state_list = Singleton<AIManager>.Instance.GetAIStateList(GetAIName());
        }
    }

    /// <summary>
    /// Reads tableHero without a null check, so the row must have been loaded by CheckTable first.
    /// </summary>
    public override int GetAIName()
    {
        return tableHero.ai_name;
    }

    /// <summary>
    /// Base battle logic runs first, then MP regeneration for this frame.
    /// </summary>
    public override void DoBattleUpdate(int deltaTime)
    {
        base.DoBattleUpdate(deltaTime);

        LogicMP(deltaTime);
    }

    /// <summary>
    /// Treats deltaTime as milliseconds. While a pause is pending it only counts down, so a 30 ms
    /// remainder with a 50 ms frame leaves -20 and regeneration resumes on the next frame. The
    /// first frame after the pause clears the gasp flag and notifies the UI. If MP is still
    /// negative it is reset to the fraction MP_MAX_RECOVER of MaxMP and nothing else happens that
    /// frame.
    /// </summary>
    private void LogicMP(int deltaTime)
    {
        if (mpStopTime > 0)
        {
            mpStopTime -= deltaTime;
            return;
        }

        if (FightGameObj.IsGasp)
        {
            FightGameObj.IsGasp = false;
            UnityHandler.DoMPResumeNotify();
        }

        if (curMP < 0)
        {
            // 喘不过气后的最低恢复量
            curMP = MaxMP * SettingManager.MP_MAX_RECOVER;
            return;
        }

        // 按时间恢复的MP量
        float mpRecover = (deltaTime / 1000.0f) * MaxMP * SettingManager.MP_RECOVER;    

        curMP += mpRecover;

        if (curMP > MaxMP)
        {
            curMP = MaxMP;
        }
    }

    // 技能伤害时回调用
    public void DeductMP(int mp, int ani_time)
    {
        // 扣除MP
        curMP -= mp;

        if (curMP < 0)
        {
            mpStopTime = SettingManager.GASP_TIME + ani_time;

            // 喘气状态
            FightGameObj.IsGasp = true;

            UnityHandler.DoMPNotEnoughNotify(SettingManager.GASP_TIME);
        }
    }
    #endregion

    #region 天赋
    /// <summary>
    /// IsInitTalent is set before the scan, so the talent table is read at most once per hero. Rows
    /// are matched by TableID rather than grade, and rows with position 0 are skipped.
    /// </summary>
    public void InitTalentSkill()
    {
        if (IsInitTalent)
        {
            return;
        }
        IsInitTalent = true;

        foreach (CSVHero_talents talentRow in CSVHero_talents.CSVDataBase_Hero_talentss.Values )
        {
            if (talentRow == null)
                continue;
            // 需要遍历hero_talent表，找到对应这个hero的天赋
            if (talentRow.heroid != this.TableID)
            {
                continue;
            }
            // 跳过position为0的项
            if ( talentRow.position == 0)
            {
                continue;
            }
            // 加入天赋技能表
            talentSkillList.Add(TalentSkill.CreateTalentSkill(talentRow, this));
        }
    }
    #endregion

    #region 内存处理
    public void Destroy()
    {

    }
    #endregion

    #region Proto数据保存
    /// <summary>
    /// Copies only the fields not sent as -1 and logs the changed ones as one line. level is
    /// written to the field directly, so no Level property logic runs here. Changing tableId or
    /// grade does not reload tableHero; CheckTable does that.
    /// </summary>
    public void UpdateAttributeBase( HeroBase data )
    {
        StringBuilder sb = new StringBuilder();
        if ( data.miniId != -1 )
        {
            id = data.miniId;
            sb.Append(",id = " + data.miniId);
        }
        if (data.guildId != -1L)
        {
            guildID = data.guildId;
            sb.Append(",guildID = " + data.guildId);
        }
        if (data.tableId != -1)
        {
            tableID = data.tableId;
            sb.Append(",tableID = " + data.tableId);
        }
        if (data.level != -1)
        {
            level = data.level;
            sb.Append(",level = " + data.level);
        }
        if (data.curExp != -1 )
        {
            curExp = data.curExp;
            sb.Append(",curExp = " + data.curExp);
        }
        if (data.grade != -1)
        {
            grade = (e_type_heroGrade)data.grade;
            sb.Append(",grade = " + grade);
        }
        Debug.Log(" ------> [更新英雄属性Base]: " + sb.ToString());
    }

    /// <summary>
    /// The grade changes here without a row reload, so attributes keep using the old row until
    /// CheckTable runs.
    /// </summary>
    public override void UpdateFightAttribute(FightObj data, CmdCode cmd)
    {
        base.UpdateFightAttribute(data, cmd);
        if (data.heroGrade != -1)
        {
            grade = (e_type_heroGrade)data.heroGrade;
        }
    }

    /// <summary>
    /// Applies a full hero message: base fields first, then the -1-guarded detail fields. Each
    /// skill in data.skills is created and passed to AddSkill without a -1 check, so the list must
    /// not be null. godId and godLevel are stored without reloading tableGodhood.
    /// </summary>
    public void UpdateAttribute( Hero data, CmdCode cmd)
    {
        IsSendInfo = true;
        UpdateAttributeBase(data.@base);

        StringBuilder sb = new StringBuilder();

        if (data.allTalent != -1)
        {
            allTalent = data.allTalent;
            sb.Append(",allTalent = " + data.allTalent);
        }


        //英雄技能---创建该英雄的技能
        List<HeroSkill> skills = data.skills;
        for (int i = 0; i < skills.Count; i++)
        {
            HeroSkill heroSkill = skills[i];
            int skillId = heroSkill.modelId;
            int skillLevel = heroSkill.level;    
            int skillCombLevel = heroSkill.level2;
            Debug.Log(" ------> [更新英雄属性Detail-创建英雄技能]: skillId=" 
                + skillId 
                + " level=" 
                + skillLevel 
                + " level2=" 
                + skillCombLevel);
            ActorSkill actorSkill = ActorSkill.CreateActorSkill(skillId, skillLevel, skillCombLevel);
            AddSkill(actorSkill);
        }
        if (data.skillid1 != -1)
        {
            skill1ID = data.skillid1;
            sb.Append(",skill1ID = " + data.skillid1);
        }
        if (data.skillid2 != -1)
        {
            skill2ID = data.skillid2;
            sb.Append(",skill2ID = " + data.skillid2);
        }
        if (data.skillid3 != -1)
        {
            skill3ID = data.skillid3;
            sb.Append(",skill3ID = " + data.skillid3);
        }

        if (data.remainTalent != -1)
        {
            remainTalent = data.remainTalent;
            sb.Append(",remainTalent = " + data.remainTalent);
        }
        if (data.godId != -1)
        {
            godId = data.godId;
            sb.Append(",godId = " + data.godId);
        }
        if (data.godLevel != -1)
        {
            godLevel = data.godLevel;
            sb.Append(",godLevel = " + data.godLevel);
        }
        if (data.godElite != -1)
        {
            godElite = data.godElite;
            sb.Append(",godElite = " + data.godElite);
        }
        if (data.trainingCount != -1)
        {
            trainingCount = data.trainingCount;
            sb.Append(",trainingCount = " + data.trainingCount);
        }
        // Training bonuses are replaced only for these three commands; for any other command the
        // current list stays as it is, even if the message carries training entries.
        if (cmd == CmdCode.PRIME_INFO || cmd == CmdCode.HERO_ADD || cmd == CmdCode.HERO_INFO)
        {
            SetTrainingPowerList(data.trainingPowers);
        }
        if (data.addHp != -1)
        {
            addHP = data.addHp;
            sb.Append(",[addHp] = " + data.addHp);
        }
        if (data.addMagic != -1)
        {
            addMP = data.addMagic;
            sb.Append(",[addMp] = " + data.addMagic);
        }
        if (data.addStr != -1)
        {
            addStr = data.addStr;
            sb.Append(",[addStr] = " + data.addStr);
        }
        if (data.addAgi != -1)
        {
            addAgi = data.addAgi;
            sb.Append(",[addAgi] = " + data.addAgi);
        }
        if (data.addIlt != -1)
        {
            addIlt = data.addIlt;
            sb.Append(",[addIlt] = " + data.addIlt);
        }
        if (data.addMove != -1)
        {
            addMoveSpeed = data.addMove;
            sb.Append(",[addSpeed] = " + data.addMove);
        }
        if (data.addAttk != -1)
        {
            addAtk = data.addAttk;
            sb.Append(",[addAtk] = " + data.addAttk);
        }
        if (data.addDef != -1)
        {
            addDef = data.addDef;
            sb.Append(",[addDef] = " + data.addDef);
        }
        if (data.addCritical != -1)
        {
            addCritical = data.addCritical;
            sb.Append(",[addCritical] = " + data.addCritical);
        }
        if (data.addToughness != -1)
        {
            addToughness = data.addToughness;
            sb.Append(",[addToughness] = " + data.addToughness);
        }
        if (data.addFrozenDef != -1)
        {
            addFrozenDef = data.addFrozenDef;
            sb.Append(",[addFrozenDef] = " + data.addFrozenDef);
        }
        if (data.addBurningDef != -1)
        {
            addBurningDef = data.addBurningDef;
            sb.Append(",[addBurningDef] = " + data.addBurningDef);
        }
        if (data.addPosionDef != -1)
        {
            addPosionDef = data.addPosionDef;
            sb.Append(",[addPosionDef] = " + data.addPosionDef);
        }
        if (data.addParalysisDef != -1)
        {
            addParalysisDef = data.addParalysisDef;
            sb.Append(",[addParalysisDef] = " + data.addParalysisDef);
        }
        if (data.addStiffDef != -1)
        {
            addStiffDef = data.addStiffDef;
            sb.Append(",[addStiffDef] = " + data.addStiffDef);
        }
        // HP and MP are overwritten as sent, with no clamp against the maximums.
        if (data.curHp != -1)
        {
            curHP = data.curHp;
            sb.Append(",curHp = " + data.curHp);
        }
        if (data.curMp != -1)
        {
            curMP = data.curMp;
            sb.Append(",curMp = " + data.curMp);
        }
        if (data.addFrozen != -1)
        {
            addFrozen = data.addFrozen;
            sb.Append(",[addFrozen] = " + data.addFrozen);
        }
        if (data.addBurning != -1)
        {
            addBurning = data.addBurning;
            sb.Append(",[addBurning] = " + data.addBurning);
        }
        if (data.addPosion != -1)
        {
            addPosion = data.addPosion;
            sb.Append(",[addPosion] = " + data.addPosion);
        }
        if (data.addParalysis != -1)
        {
            addParalysis = data.addParalysis;
            sb.Append(",[addParalysis] = " + data.addParalysis);
        }
        if (data.addDodgeDis != -1)
        {
            addDodgeDis = data.addDodgeDis;
            sb.Append(",[addDodgeDis] = " + data.addDodgeDis);
        }
        if (data.addDodgeTime != -1)
        {
            addDodgeTime = data.addDodgeTime;
            sb.Append(",[addDodgeTime] = " + data.addDodgeTime);
        }
        Debug.Log(" ------> [更新英雄属性Detail]: " + sb.ToString());
    }
    #endregion

    #region 天赋
    public List<TalentSkill> GetTalentSkillList()
    {
        return talentSkillList;
    }

    /// <summary>
    /// True once any point has been spent, when fewer points remain than were granted in total.
    /// </summary>
    public bool IsCostTalent()
    {
        return remainTalent < allTalent;
    }

    /// <summary>
    /// Example: 10 total and 3 remaining give 7 spent.
    /// </summary>
    public int GetCostTalentPoint()
    {
        return allTalent - remainTalent;
    }

    /// <summary>
    /// Returns the first talent with a matching skill id, or null when this hero has no such
    /// talent.
    /// </summary>
    public TalentSkill GetTalentSkill(int skillID)
    {
        for (int i = 0; i < talentSkillList.Count; i++)
        {
            TalentSkill talent = talentSkillList[i];
            if (talent != null && talent.SkillID == skillID)
            {
                return talent;
            }
        }
        return null;
    }
    #endregion

    #region 武魂
    /// <summary>
    /// The captain is the hero whose RoleID fills the guild's first fight slot.
    /// </summary>
    public bool IsCaptain()
    {
        if (guildBelong == null)
        {
            return false;
        }
        return RoleID == guildBelong.FightHeroID1;
    }

    public bool IsCanPlus()
    {
        return false;
    }

    /// <summary>
    /// Returns the first item in the guild's list for this RoleID whose sort type matches, or null
    /// when none does or when there is no guild.
    /// </summary>
    public ActorItem GetEquipItem(e_type_item_sort type)
    {
        if (guildBelong == null)
        {
            Debug.LogError("GameHero.GetEquipItem() guildBelong is null!!!!!!!!!");
            return null;
        }

        List<ActorItem> equipList = guildBelong.GetItemListByRoleId(RoleID);

        for (int idx = 0; idx < equipList.Count; idx++)
        {
            ActorItem equip = equipList[idx];
            if (equip.SortType == type)
            {
                return equip;
            }
        }
      
        return null;
    }
    #endregion

    #region 评价
    public int GetReputation()
    {
        return 120;
    }
    #endregion;

    #region HeroTable
    /// <summary>
    /// The table-backed getters below return an empty or zero value while tableHero is null.
    /// </summary>
    public override string GetName()
    {
        if (tableHero == null)
            return string.Empty;
        return tableHero.strname;
    }

    public string GetStory()
    {
        if (tableHero == null)
            return string.Empty;
        return tableHero.strinfo;
    }

    public override int GetJob()
    {
        if (tableHero == null)
            return 0;
        return tableHero.job;
    }

    public override int GetIcon()
    {
        if (tableHero == null)
            return 0;
        return tableHero.icon;
    }

    public override int GetModelID()
    {
        if (tableHero == null)
            return 0;
        return tableHero.model;
    }

    public override e_type_battle_team GetBattleTeam()
    {
        return e_type_battle_team.player;
    }

    public override int GetDownTime()
    {
        if (tableHero == null)
            return 0;
        return tableHero.downtime;
    }

    public override float GetFlySpeed()
    {
        if (tableHero == null)
            return 0;
        // Table distances and speeds are stored in hundredths; 250 becomes 2.5.
        return tableHero.fly_speed / 100.0f;
    }


    public override float GetFlyDistance()
    {
        if (tableHero == null)
            return 0;
        return tableHero.fly_distance / 100.0f;
    }

    /// <summary>
    /// Unlike the getters above, this one and the growth getters below read tableHero without a
    /// null check.
    /// </summary>
    public override float GetRadius()
    {
        return tableHero.radius / 100.0f;
    }

    /// <summary>
    /// The growth getters return the per-level increase in the same decimal units GetGrowAttrFloat
    /// uses, for display next to the current stat.
    /// </summary>
    public float GetStrGrow()
    {
        return tableHero.d100_nstrgrow / 100.0f;
    }

    public float GetAgiGrow()
    {
        return tableHero.d100_agigrow / 100.0f;
    }

    public float GetIltGrow()
    {
        return tableHero.d100_iltgrow / 100.0f;
    }

    public float GetAtkGrow()
    {
        return tableHero.d100_atkgrow / 100.0f;
    }

    public float GetDefGrow()
    {
        return tableHero.d100_defgrow / 100.0f;
    }

    public float GetHPGrow()
    {
        return tableHero.d100_hpgrow / 100.0f;
    }

    public float GetMPGrow()
    {
        return tableHero.d100_mpgrow / 100.0f;
    }
    #endregion

    /// <summary>
    /// Checks the guild's three fight slots in order and returns the first one holding this RoleID,
    /// or none. Requires guildBelong to be set.
    /// </summary>
    public e_type_fight_hero_pos FightHeroPos
    {
        get
        {
            if (guildBelong.FightHeroID1 == this.RoleID)
            {
                return e_type_fight_hero_pos.pos_1;
            }
            else if (guildBelong.FightHeroID2 == this.RoleID)
            {
                return e_type_fight_hero_pos.pos_2;
            }
            else if (guildBelong.FightHeroID3 == this.RoleID)
            {
                return e_type_fight_hero_pos.pos_3;
            }
            else
            {
                return e_type_fight_hero_pos.none;
            }
        }
    }

    #region firstMenu
    /// <summary>
    /// Attack and roll take their skill id from the born-skill table for this hero's TableID; the
    /// three active slots take the stored ids. Whatever id is chosen, the skill must also be owned,
    /// through GetSkillById, otherwise null is returned. Unset active slots return null without a
    /// warning.
    /// </summary>
    public override ActorSkill GetSkillByPos(e_type_skill_usePos skillPos)
    {
        int skillID = 0;
        switch (skillPos)
        {
            case e_type_skill_usePos.pos_roll:
            case e_type_skill_usePos.pos_attack:
                CSVBorn_skill born = CSVBorn_skill.GetBorn_skill(TableID, (int)skillPos);
                if (born == null)
                {
                    Debug.LogWarning(" GameActor::GetSkillByPos error bornSkill is null!!! heroID = " + TableID + " skillPos = " + skillPos);
                    return null;
                }
                skillID = born.skillid;
                break;
            case e_type_skill_usePos.pos_skill1:
                skillID = skill1ID;
                break;
            case e_type_skill_usePos.pos_skill2:
                skillID = skill2ID;
                break;
            case e_type_skill_usePos.pos_skill3:
                skillID = skill3ID;
                break;
            default:
                Debug.LogWarning(" ameActor::GetSkillByPos Error, skill not Find, skillPos = " + skillPos);
                return null;
        }
        // 查找技能
        ActorSkill skill = GetSkillById(skillID);
        if (skill == null)
        {
            if (skillPos == e_type_skill_usePos.pos_attack
                || skillPos == e_type_skill_usePos.pos_roll)
            {
                // 允许{pos_skill1, pos_skill2, pos_skill3}没有设置
                Debug.LogWarning("GameActor::GetSkillByPos error skill is null!!! heroID = " + TableID + " skillPos = " + skillPos + ", --skillId = " + skillID); 
            }
            return null;
        }
        return skill;
    }

    // 取出英雄出厂必带技能
    public ActorSkill GetBornSkillByPos(e_type_skill_usePos skillPos)
    {
        CSVBorn_skill born = CSVBorn_skill.GetBorn_skill(TableID, (int)skillPos);
        if (born == null)
        {
            Debug.LogWarning(" GameActor::GetBornSkillByPos Error, bornSkill is null!!! heroID = " + TableID + " skillPos = " + skillPos);
            return null;
        }

        return ActorSkill.CreateActorSkill(born.skillid, born.skilllv, 0);
 
    }
    #endregion


    #region 英雄升阶
    public e_type_heroGrade Grade
    {
        get
        {
            return grade;
        }
        set
        {
            grade = value;
        }
    }

    /// <summary>
    /// Advancement needs a grade below the maximum and at least soul_amount of the hero's soul item
    /// held by the guild.
    /// </summary>
    public bool IsCanAdvanced()
    {
        if (IsMaxGrade())
        {
            return false;
        }
        return GetCurSprite() >= GetAdvanceSprite();
    }

    public bool IsMaxGrade()
    {
        return this.Grade == e_type_heroGrade.Grade_S;
    }

    /// <summary>
    /// Relies on enum order: the next grade is the current value plus one, and Grade_S maps to
    /// itself.
    /// </summary>
    public e_type_heroGrade GetNextGrade()
    {
        if (IsMaxGrade())
        {
            return e_type_heroGrade.Grade_S;
        }

        return this.Grade + 1;
    }

    /// <summary>
    /// Counts the guild's stock of the soul item named by the current row; returns 0 without a
    /// guild.
    /// </summary>
    public int GetCurSprite()
    {
        if (guildBelong == null)
        {
            return 0;
        }

        return guildBelong.GetItemCount(tableHero.soul);
    }

    public int GetAdvanceSprite()
    {
        return tableHero.soul_amount;
    }

    /// <summary>
    /// Each line pairs a stat label with GetGrowAttrFloat at the current Level, so talent points
    /// and power bonuses are not included.
    /// </summary>
    public string GetUpGradeInfo()
    {
        StringBuilder retValue = new StringBuilder();
        retValue.AppendLine("力量:" + GetGrowAttrFloat(tableHero.d100_nstr, tableHero.d100_nstrgrow) + " + " + GetGrowAttrFloat(tableHero.d100_nstr, tableHero.d100_nstrgrow));
        retValue.AppendLine("敏捷:" + GetGrowAttrFloat(tableHero.d100_agi, tableHero.d100_agigrow) + " + " + GetGrowAttrFloat(tableHero.d100_agi, tableHero.d100_agigrow));
        retValue.AppendLine("智力:" + GetGrowAttrFloat(tableHero.d100_ilt, tableHero.d100_iltgrow) + " + " + GetGrowAttrFloat(tableHero.d100_ilt, tableHero.d100_iltgrow));
        retValue.AppendLine("生命:" + GetGrowAttrFloat(tableHero.d100_hpvalue, tableHero.d100_hpgrow) + " + " + GetGrowAttrFloat(tableHero.d100_hpvalue, tableHero.d100_hpgrow));
        retValue.AppendLine("耐力:" + GetGrowAttrFloat(tableHero.d100_mpvalue, tableHero.d100_mpgrow) + " + " + GetGrowAttrFloat(tableHero.d100_mpvalue, tableHero.d100_mpgrow));
        retValue.AppendLine("攻击:" + GetGrowAttrFloat(tableHero.d100_atk, tableHero.d100_atkgrow) + " + " + GetGrowAttrFloat(tableHero.d100_atk, tableHero.d100_atkgrow));
        retValue.AppendLine("防御:" + GetGrowAttrFloat(tableHero.d100_def, tableHero.d100_defgrow) + " + " + GetGrowAttrFloat(tableHero.d100_def, tableHero.d100_defgrow));
        return retValue.ToString();
    }
    #endregion

    #region 幻想界
    public int TrainingCount
    {
        get
        {
            return trainingCount;
        }
    }

    /// <summary>
    /// Returns the live list, so changes made by callers show up in getTrainingPowerValue at once.
    /// </summary>
    public List<Power> TrainingPowerList
    {
        get
        {
            return trainingPowerList;
        }
    }

    /// <summary>
    /// Replaces rather than merges: the old entries are cleared before each HeroTraining is wrapped
    /// in a Power. The list argument must not be null.
    /// </summary>
    public void SetTrainingPowerList(List<HeroTraining> list)
    {
        ClearTrainingPowerList();
        for (int i = 0; i < list.Count; i++)
        {
            trainingPowerList.Add(new Power(list[i]));
        }
    }

    public void ClearTrainingPowerList()
    {
        trainingPowerList.Clear();
    }
    #endregion

    #region 神器
    public int GodhoodLevel
    {
        get
        {
            return godLevel;
        }
        // Setting the level does not reload tableGodhood; CheckTable does that.
        set
        {
            godLevel = value;
        }
    }

    public int GodhoodElite
    {
        get
        {
            return godElite;
        }
        set
        {
            godElite = value;
        }
    }



    /// <summary>
    /// Returns -1 when the level has no positive elite value, and otherwise the elite still
    /// missing. Example: 500 required with 320 held gives 180, and the result goes negative if more
    /// than the requirement is held.
    /// </summary>
    public int GetGodhoodNeedEliteByLevel(int level)
    {
        int maxElite = GetGodhoodEliteByLevel(level);
        if (maxElite <= 0)
        {
            return -1;
        }

        return maxElite - godElite;
    }

    /// <summary>
    /// Uses three results: -1 without an artifact, 0 when no row exists for that level, and
    /// otherwise the elite the row lists.
    /// </summary>
    public int GetGodhoodEliteByLevel(int level)
    {
        if (godId <= 0)
        {
            return -1;
        }
      
        CSVHero_godhood godhoodRow = CSVHero_godhood.GetHero_godhood(godId, level);
        if (godhoodRow == null)
        {
            // 到顶了，不具备升级的资格
            return 0;
        }
        return godhoodRow.elite;
    }

    /// <summary>
    /// The top level is reached when no row exists for the next level.
    /// </summary>
    public bool IsGodhoodMaxLevel()
    {
        if (godId <= 0)
        {
            return false;
        }
        return (CSVHero_godhood.GetHero_godhood(godId, godLevel + 1) == null);
    }

    public bool IsCanGodhoodUp()
    {
        // No row is loaded while the artifact level is 0.
        if (godId <= 0 || tableGodhood == null)
        {
            return false;
        }
        // Compares the loaded row's unlock level with the hero's Level, so a hero at or above
        // unlocklv qualifies.
        return tableGodhood.unlocklv <= this.Level;
    }

    /// <summary>
    /// The artifact display getters return -1 or an empty string while no row is loaded.
    /// </summary>
    public int GetGodhoodIcon()
    {
        if (tableGodhood == null)
            return -1;
        return tableGodhood.icon;
    }

    public int GetGodhoodPrefab() 
    {
        if (tableGodhood == null)
            return -1;
        return tableGodhood.big_icon;
    }

    public string GetGodhoodName()
    {
        if (tableGodhood == null)
            return string.Empty;
        return tableGodhood.strname;
    }

    /// <summary>
    /// Shows held and required elite for the current level, e.g. "320/500", and hides the text when
    /// no row exists for that level.
    /// </summary>
    public string GetGodhoodNextEliteText()
    {
        int maxElite = GetGodhoodEliteByLevel(godLevel);
        if (maxElite == 0)
        {
            // 最大等级，直接隐藏
            return string.Empty;
        }

        return godElite + "/" + maxElite;
    }

    /// <summary>
    /// Adds one line per power slot whose id is above zero, in slot order, formatted by
    /// Power.GetPowerMsg; returns an empty string when the level has no row.
    /// </summary>
    public string GetGodhoodPowerTextByLevel(int level)
    {
        CSVHero_godhood godhoodRow = CSVHero_godhood.GetHero_godhood(godId, level);
        if (godhoodRow == null)
        {
            return string.Empty;
        }

        StringBuilder value = new StringBuilder();
        if (godhoodRow.power1 > 0)
        {
            value.AppendLine(Power.GetPowerMsg(godhoodRow.power1, godhoodRow.power_value1, false));
        }
        if (godhoodRow.power2 > 0)
        {
            value.AppendLine(Power.GetPowerMsg(godhoodRow.power2, godhoodRow.power_value2, false));
        }
        if (godhoodRow.power3 > 0)
        {
            value.AppendLine(Power.GetPowerMsg(godhoodRow.power3, godhoodRow.power_value3, false));
        }
        if (godhoodRow.power4 > 0)
        {
            value.AppendLine(Power.GetPowerMsg(godhoodRow.power4, godhoodRow.power_value4, false));
        }
        if (godhoodRow.power5 > 0)
        {
            value.AppendLine(Power.GetPowerMsg(godhoodRow.power5, godhoodRow.power_value5, false));
        }
        if (godhoodRow.power6 > 0)
        {
            value.AppendLine(Power.GetPowerMsg(godhoodRow.power6, godhoodRow.power_value6, false));
        }
        return value.ToString();
    }

    public string GetGodhoodInfo()
    {
        StringBuilder retValue = new StringBuilder();
        retValue.AppendLine("TODO Power模块待做");
        retValue.AppendLine("生命3000 +20");
        retValue.AppendLine("耐力3215 +50");
        retValue.AppendLine("攻击543 +64");
        retValue.AppendLine("防御65 +22");
        retValue.AppendLine("力量34 +62");
        retValue.AppendLine("暴击3415 +12");
        return retValue.ToString();
    }
    #endregion

    #region 武将技能
    /// <summary>
    /// Lists the skills that could go into an active slot in place of changeID: they must be
    /// non-null and usable actively, differ from changeID, and also appear in the talent list, so
    /// InitTalentSkill must have run for any to qualify.
    /// </summary>
    public List<ActorSkill> GetActivelySkillList(int changeID)
    {
        List<ActorSkill> retList = new List<ActorSkill>();
        foreach (ActorSkill skill in skillList.Values)
        {
            if (skill == null)
                continue;
            // 不能交换普通攻击和闪避
            if (!skill.IsCanUseActively())
            {
                continue;
            }
            int skillID = skill.SkillID;
            // 该技能正是需要交换的
            if (skillID == changeID)
            {
                continue;
            }
            // 该技能并未从天赋栏得到
            if (GetTalentSkill(skillID) == null)
            {
                continue;
            }
            retList.Add(skill);
        }
        return retList;
    }
    #endregion

    #region 信息
    // 详细信息
    public string GetDetailInfo()
    {
        StringBuilder retValue = new StringBuilder();
        string title = Singleton<GameText>.Instance.GetText(eGameText.Title_Colon);
        string growing = "{0}---" + Singleton<GameText>.Instance.GetText(eGameText.Growing) + ":{1}";

        retValue.AppendLine(string.Format(title, Power.GetPowerName(Power.ConvertType(Attribute_Type.Str)), string.Format(growing, GetAttribute(Attribute_Type.Str), GetStrGrow())));
        retValue.AppendLine(string.Format(title, Power.GetPowerName(Power.ConvertType(Attribute_Type.Agi)), string.Format(growing, GetAttribute(Attribute_Type.Agi), GetAgiGrow())));
        retValue.AppendLine(string.Format(title, Power.GetPowerName(Power.ConvertType(Attribute_Type.Ilt)), string.Format(growing, GetAttribute(Attribute_Type.Ilt), GetIltGrow())));
        retValue.AppendLine(string.Format(title, Power.GetPowerName(Power.ConvertType(Attribute_Type.Atk)), string.Format(growing, GetAttribute(Attribute_Type.Atk), GetAtkGrow())));
        retValue.AppendLine(string.Format(title, Power.GetPowerName(Power.ConvertType(Attribute_Type.Def)), string.Format(growing, GetAttribute(Attribute_Type.Def), GetDefGrow())));
        retValue.AppendLine(string.Format(title, Power.GetPowerName(Power.ConvertType(Attribute_Type.maxHP)), string.Format(growing, GetAttribute(Attribute_Type.maxHP), GetHPGrow())));
        retValue.AppendLine(string.Format(title, Power.GetPowerName(Power.ConvertType(Attribute_Type.maxMP)), string.Format(growing, GetAttribute(Attribute_Type.maxMP), GetMPGrow())));
        retValue.AppendLine(string.Format(title, Power.GetPowerName(Power.ConvertType(Attribute_Type.Critical)), Singleton<GameText>.Instance.GetText(eGameText.Perctnt, GetAttribute(Attribute_Type.Critical))));
        retValue.AppendLine(string.Format(title, Power.GetPowerName(Power.ConvertType(Attribute_Type.Toughness)), GetAttribute(Attribute_Type.Toughness)));
        retValue.AppendLine(string.Format(title, Power.GetPowerName(Power.ConvertType(Attribute_Type.Frozen_Def)), GetAttribute(Attribute_Type.Frozen_Def)));
        retValue.AppendLine(string.Format(title, Power.GetPowerName(Power.ConvertType(Attribute_Type.Burning_Def)), GetAttribute(Attribute_Type.Burning_Def)));
        retValue.AppendLine(string.Format(title, Power.GetPowerName(Power.ConvertType(Attribute_Type.Posion_Def)), GetAttribute(Attribute_Type.Posion_Def)));
        retValue.AppendLine(string.Format(title, Power.GetPowerName(Power.ConvertType(Attribute_Type.Paralysis_Def)), GetAttribute(Attribute_Type.Paralysis_Def)));
        retValue.AppendLine(string.Format(title, Power.GetPowerName(Power.ConvertType(Attribute_Type.Stiff_Def)), GetAttribute(Attribute_Type.Stiff_Def)));
        retValue.AppendLine(string.Format(title, Power.GetPowerName(Power.ConvertType(Attribute_Type.Dmg_Human)), GetAttribute(Attribute_Type.Dmg_Human)));
        retValue.AppendLine(string.Format(title, Power.GetPowerName(Power.ConvertType(Attribute_Type.Dmg_Biology_Magic)), GetAttribute(Attribute_Type.Dmg_Biology_Magic)));
        retValue.AppendLine(string.Format(title, Power.GetPowerName(Power.ConvertType(Attribute_Type.Dmg_Biology_Normal)), GetAttribute(Attribute_Type.Dmg_Biology_Normal)));
        retValue.AppendLine(string.Format(title, Power.GetPowerName(Power.ConvertType(Attribute_Type.Def_Human)), GetAttribute(Attribute_Type.Def_Human)));
        retValue.AppendLine(string.Format(title, Power.GetPowerName(Power.ConvertType(Attribute_Type.Def_Biology_Magic)), GetAttribute(Attribute_Type.Def_Biology_Magic)));
        retValue.AppendLine(string.Format(title, Power.GetPowerName(Power.ConvertType(Attribute_Type.Def_Biology_Normal)), GetAttribute(Attribute_Type.Def_Biology_Normal)));
        retValue.AppendLine(string.Format(title, Power.GetPowerName(Power.ConvertType(Attribute_Type.Frozen_Added)), GetAttribute(Attribute_Type.Frozen_Added)));
        retValue.AppendLine(string.Format(title, Power.GetPowerName(Power.ConvertType(Attribute_Type.Burning_Added)), GetAttribute(Attribute_Type.Burning_Added)));
        retValue.AppendLine(string.Format(title, Power.GetPowerName(Power.ConvertType(Attribute_Type.Posion_Added)), GetAttribute(Attribute_Type.Posion_Added)));
        retValue.AppendLine(string.Format(title, Power.GetPowerName(Power.ConvertType(Attribute_Type.Paralysis_Added)), GetAttribute(Attribute_Type.Paralysis_Added)));
        return retValue.ToString();
    }

    // 简要信息
    public string GetSampleInfo()
    {
        StringBuilder retValue = new StringBuilder();
        string key = Singleton<GameText>.Instance.GetText(eGameText.Title_Colon);
        retValue.AppendLine(string.Format(key, Singleton<GameText>.Instance.GetText(eGameText.Lv), level));
        retValue.AppendLine(string.Format(key, Singleton<GameText>.Instance.GetText(eGameText.Job), Singleton<GameText>.Instance.GetText(Singleton<GameText>.Instance.Text_HeroJob, GetJob())));

        retValue.AppendLine(string.Format(key, Power.GetPowerName(104), MaxHP));
        retValue.AppendLine(string.Format(key, Power.GetPowerName(108), MaxMP));

        return retValue.ToString();
    }
    #endregion

    #region 合纵连横

    /// <summary>
    /// Returns the fixed hiring price for this TableID, or -1 when the table has no row for it.
    /// </summary>
    public int GetFixRecruitMoney()
    {
        CSVHero_employ employRow = CSVHero_employ.GetHero_employ(TableID);
        if (employRow == null)
        {
            return -1;
        }
        return employRow.money;
    }
    #endregion
}
