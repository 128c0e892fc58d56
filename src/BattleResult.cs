/*
 * Holds the outcome of the last fight as a singleton. WriteData copies an S2CFightEndNotify into
 * fields and builds the reward item, hero experience and hero lists, and the UI reads them back
 * through properties and getters. Because WriteData only appends to the lists, InitData is the
 * call that empties them and the UI-state bits between fights. m_state records which result panels
 * have been closed: IsOpenHeroExpUI and IsOpenGuildLevelUI return false once the matching Notify
 * method has set its flag. Guild experience data is looked up in CSVGuild_exp by level.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using Proto_JavaNet;

public class BattleResult : Singleton<BattleResult>
{
    /// <summary>
    /// Flag values set in m_state through Utility.SetBit and tested with Utility.IsBit; InitData
    /// clears both by setting m_state to 0.
    /// </summary>
    private const int State_Open_Hero_Exp_UI = 1;
    private const int State_Open_Guild_Exp_UI = 2;
    //--------------------------------------------------
    public enum Result
    {
        Fail = 0,       // 失败
        Win = 1,        // 胜利
    }
    private Result m_result;
    private int m_use_time;
    private int m_max_damange;
    private int m_part_destroy_percent;
    private int m_scene_destroy_percent;
    private int m_score;
    private e_type_RaidRating m_rating;
    private int m_guile_manual;
    private int m_guild_exp;
    private int m_guild_level;
    private int m_exp_hero;
    private int m_money2;   // 百炼钢
    private int m_money3;   // 精灵
    /// <summary>
    /// Filled by WriteData and emptied only by InitData.
    /// </summary>
    private List<ActorItem> m_item_list = new List<ActorItem>();
    /// <summary>
    /// Each entry holds a hero's role ID, level and experience as sent in the fight-end message;
    /// index i matches index i of m_hero_list.
    /// </summary>
    private List<HeroPreExpData> m_hero_exp_list = new List<HeroPreExpData>();
    private List<GameHero> m_hero_list = new List<GameHero>();
    private int m_state;        // 状态
    //--------------------------------------------------
    public BattleResult()
    {
    }
    //--------------------------------------------------
    public int UseTime
    {
        get { return m_use_time; }
        set { m_use_time = value; }
    }
    public int MaxDamage
    {
        get { return m_max_damange; }
        set { m_max_damange = value; }
    }
    public int PartDestroyPercent
    {
        get { return m_part_destroy_percent; }
        set { m_part_destroy_percent = value; }
    }
    public int SceneDestroyPercent
    {
        get { return m_scene_destroy_percent; }
        set { m_scene_destroy_percent = value; }
    }
    public int Score
    {
        get { return m_score; }
        set { m_score = value; }
    }
    public e_type_RaidRating Rating
    {
        get { return m_rating; }
        set { m_rating = value; }
    }
    public int GuildExp
    {
        get { return m_guild_exp; }
        set { m_guild_exp = value; }
    }
    public int RoleExp
    {
        get { return m_exp_hero; }
    }
    public int RewardMoney2
    {
        get { return m_money2; }
        set { m_money2 = value; }
    }
    public int RewardMoney3
    {
        get { return m_money3; }
        set { m_money3 = value; }
    }
    //--------------------------------------------------
    public List<ActorItem> GetItemList()
    {
        return m_item_list;
    }
    public bool IsWin()
    {
        return (m_result == Result.Win);
    }
    public List<GameHero> GetHeroList()
    {
        return m_hero_list;
    }
    public HeroPreExpData GetHeroPreExpInfo(int roleID)
    {
        // Linear search by role ID; when nothing matches, an error is logged and a new entry built
        // from -1 values is returned, so callers never get null.
        for (int i = 0; i < m_hero_exp_list.Count; i++)
        {
            HeroPreExpData preExpData = m_hero_exp_list[i];
            if (preExpData.roleID == roleID)
            {
                return preExpData;
            }
        }
        Debug.LogError(string.Empty);
        return new HeroPreExpData(-1, -1, -1);
    }
    //--------------------------------------------------
    public List<Power.PowerStruct> GetHeroUpLevelInfo(GameHero hero, int level)
    {
        // Each entry pairs one attribute with 0 and that hero's growth value for it; a null hero
        // yields an empty list.
        List<Power.PowerStruct> info = new List<Power.PowerStruct>();
        if (hero != null)
        {
            info.Add(new Power.PowerStruct(GameActor.Attribute_Type.Str, 0, hero.GetStrGrow()));
            info.Add(new Power.PowerStruct(GameActor.Attribute_Type.Agi, 0, hero.GetAgiGrow()));
            info.Add(new Power.PowerStruct(GameActor.Attribute_Type.Ilt, 0, hero.GetIltGrow()));
            info.Add(new Power.PowerStruct(GameActor.Attribute_Type.Atk, 0, hero.GetAtkGrow()));
            info.Add(new Power.PowerStruct(GameActor.Attribute_Type.Def, 0, hero.GetDefGrow()));
            info.Add(new Power.PowerStruct(GameActor.Attribute_Type.maxHP, 0, hero.GetHPGrow()));
            info.Add(new Power.PowerStruct(GameActor.Attribute_Type.maxMP, 0, hero.GetMPGrow()));
        }
        return info;
    }
    //--------------------------------------------------
    public int GetGuildLevel()
    {
        return m_guild_level;
    }
    public int GetMaxHeroLevel()
    {
        // The hero level cap is taken to be the guild level reported by the fight result.
        return GetGuildLevel();
    }
    public int GetGuildManual()
    {
        return m_guile_manual;
    }
    public int GetGuildManualMax()
    {
        // Uses the guild level from the fight result; when the table has no row for it, an error
        // is logged and -1 is returned.
        int level = GetGuildLevel();
        CSVGuild_exp expTable = CSVGuild_exp.GetGuild_exp(level);
        if (expTable == null)
        {
            Debug.LogError("CSVGuildexp not find level = " + level);
            return -1;
        }
        return expTable.manual;
    }
    public string GetGuildUpLevelInfo()
    {
        // Reads the row for the guild's current level in GameWorld, not the level stored from the
        // fight; a missing row, empty text or the text 0 all return null.
        CSVGuild_exp expTable = CSVGuild_exp.GetGuild_exp(GameWorld.MyGuild.Level);
        if (expTable == null)
        {
            Debug.LogError(string.Empty);
            return null;
        }
        string info = expTable.strdesc;
        if (Utility.isNullText(info) || info.Equals("0"))
        {
            return null;
        }
        else
        {
            return info;
        }
    }
    public bool IsOpenHeroExpUI()
    {
        // True only when the hero-exp panel has not been closed, at least one hero was recorded
        // and role experience is positive.
        if (!Utility.IsBit(m_state, State_Open_Hero_Exp_UI) && m_hero_list.Count > 0 && m_exp_hero > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public void NotifyCloseHeroExpUI()
    {
        Utility.SetBit(ref m_state, State_Open_Hero_Exp_UI);
    }
    public bool IsOpenGuildLevelUI()
    {
        // True when the guild-level panel has not been closed and the fight reported a positive
        // guild level that differs from the guild's current level.
        if (!Utility.IsBit(m_state, State_Open_Guild_Exp_UI) && m_guild_level > 0 && m_guild_level != GameWorld.MyGuild.Level)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public void NotifyCloseGuildLevelUI()
    {
        Utility.SetBit(ref m_state, State_Open_Guild_Exp_UI);
    }
    //--------------------------------------------------
    public void DoUpdate()
    {
    }
    public void WriteData(S2CFightEndNotify data)
    {
        // The scalar fields are overwritten here, while the three lists below are appended to.
        m_result = data.isWin ? Result.Win : Result.Fail;
        Debug.LogWarning("data.isWin= " + data.isWin);
        m_use_time = data.time;
        m_max_damange = data.highestDamage;
        m_part_destroy_percent = data.partLose;
        m_scene_destroy_percent = data.sceneLose;
        m_score = data.score;
        m_rating = (e_type_RaidRating)data.rating;
        m_guile_manual = data.guildManual;
        m_guild_level = data.guildLevel;
        m_guild_exp = data.rewardExp;
        m_exp_hero = data.roleExp;
        m_money2 = data.money2;
        m_money3 = data.money3;
        List<ItemCount> itemList = data.ItemList;
        for (int i = 0; i < itemList.Count; i++)
        {
            ItemCount itemCount = itemList[i];
            m_item_list.Add(ActorItem.CreateRewardItem(itemCount.itemID, itemCount.count));
        }
        List<HeroInfo> heroList = data.HeroList;
        for (int i = 0; i < heroList.Count; i++)
        {
            HeroInfo heroInfo = heroList[i];
            m_hero_exp_list.Add(new HeroPreExpData(heroInfo.roleID, heroInfo.level, heroInfo.exp));

            // A hero not found in the player's guild logs an error, but null is still added, which
            // keeps m_hero_list aligned with m_hero_exp_list.
            GameHero hero = GameWorld.MyGuild.GetHeroByRoleId(heroInfo.roleID);
            if (hero == null)
            {
                Debug.LogError(string.Empty);
            }
            m_hero_list.Add(hero);
        }
        Debug.LogWarning(" ### 收到战斗End数据 : " + ToString());
    }
    public void InitData()
    {
        // Only the guild and hero experience values, the lists and m_state are reset; the other
        // fields keep the previous fight's values until WriteData overwrites them.
        m_guild_level = 0;
        m_guild_exp = 0;
        m_exp_hero = 0;

        m_item_list.Clear();
        m_hero_exp_list.Clear();
        m_hero_list.Clear();
        m_state= 0;
    }
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(" m_result=" + m_result);
        sb.Append(" m_use_time=" + m_use_time);
        sb.Append(" m_max_damange=" + m_max_damange);
        sb.Append(" m_part_destroy_percent=" + m_part_destroy_percent);
        sb.Append(" m_scene_destroy_percent=" + m_scene_destroy_percent);
        sb.Append(" m_score=" + m_score);
        sb.Append(" m_rating=" + m_rating);
        sb.Append(" m_guile_manual=" + m_guile_manual);
        sb.Append(" m_guild_level=" + m_guild_level);
        sb.Append(" m_guild_exp=" + m_guild_exp);
        sb.Append(" m_exp_hero=" + m_exp_hero);
        sb.Append(" m_money2=" + m_money2);
        sb.Append(" m_money3=" + m_money3);
        sb.Append(" m_item_list=" + Utility.GetActorItemListStr(m_item_list));
        sb.AppendLine();
        for (int i = 0; i < m_hero_exp_list.Count; i++)
        {
            HeroPreExpData item = m_hero_exp_list[i];
            sb.Append(i + ": roleID=" + item.roleID + " level=" + item.level + " exp=" + item.exp);
        }
        sb.AppendLine();
        return sb.ToString();
    }
}
