using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A player's guild: its money and experience, its heroes and the three fighting slots, its
/// items and its guild skills. Other players' guilds met in the city use the same class.
/// </summary>
public class GameGuild
{
    // 城市状态的位: 0为空闲
    private const int STATE_PK = 1;
    private const int STATE_SHOP = 2;
    private const int STATE_TEAM = 4;

    protected Dictionary<long, ActorItem> itemList = new Dictionary<long, ActorItem>();
    protected Dictionary<int, GameHero> heroList = new Dictionary<int, GameHero>();     // RoleID -> 英雄
    protected Dictionary<int, GuildSkill> skillList = new Dictionary<int, GuildSkill>(); // 建筑位置 -> 技能

    #region 基本属性
    public long GlobalID { get; set; }
    public string Name { get; set; }
    public int Level { get; set; }
    public int CurExp { get; set; }
    public int MaxExp { get; set; }
    public int CurManual { get; set; }
    public int MaxManual { get; set; }
    public int Money1 { get; set; }
    public int Money2 { get; set; }
    public int Money3 { get; set; }
    public int Elite { get; set; }
    public int BuildingPoint { get; set; }

    // 出战英雄的RoleID，0为空位
    public int FightHeroID1 { get; set; }
    public int FightHeroID2 { get; set; }
    public int FightHeroID3 { get; set; }

    // 城市中的状态: 位1 PK, 位2 摆摊, 位4 组队, 0 空闲
    public int state;
    public string shop_name;

    public bool IsIdle
    {
        get { return state == 0; }
    }

    public bool IsPK
    {
        get { return Utility.IsBit(state, STATE_PK); }
    }

    public bool IsShop
    {
        get { return Utility.IsBit(state, STATE_SHOP); }
    }

    public bool IsTeam
    {
        get { return Utility.IsBit(state, STATE_TEAM); }
    }

    /// <summary>
    /// Applies the guild values of a server message; -1 (an empty name) leaves a value as it is.
    /// </summary>
    public void UpdateAttributeByJava(Proto_JavaNet.Guild guildInfo)
    {
        if (guildInfo == null)
        {
            return;
        }
        if (!Utility.isNullText(guildInfo.name)) Name = guildInfo.name;
        if (guildInfo.guildId != -1L) GlobalID = guildInfo.guildId;
        if (guildInfo.level != -1) Level = guildInfo.level;
        if (guildInfo.curExp != -1) CurExp = guildInfo.curExp;
        if (guildInfo.maxExp != -1) MaxExp = guildInfo.maxExp;
        if (guildInfo.curManual != -1) CurManual = guildInfo.curManual;
        if (guildInfo.maxManual != -1) MaxManual = guildInfo.maxManual;
        if (guildInfo.money1 != -1) Money1 = guildInfo.money1;
        if (guildInfo.money2 != -1) Money2 = guildInfo.money2;
        if (guildInfo.money3 != -1) Money3 = guildInfo.money3;
        if (guildInfo.elite != -1) Elite = guildInfo.elite;
        if (guildInfo.buildingPoint != -1) BuildingPoint = guildInfo.buildingPoint;
        if (guildInfo.fightHeroId1 != -1) FightHeroID1 = guildInfo.fightHeroId1;
        if (guildInfo.fightHeroId2 != -1) FightHeroID2 = guildInfo.fightHeroId2;
        if (guildInfo.fightHeroId3 != -1) FightHeroID3 = guildInfo.fightHeroId3;
    }
    #endregion

    #region 英雄
    /// <summary>
    /// The hero in the first fighting slot.
    /// </summary>
    public GameHero CaptainHero
    {
        get { return GetHeroByRoleId(FightHeroID1); }
    }

    /// <summary>
    /// Joins the hero to the guild; a hero with the same RoleID is replaced.
    /// </summary>
    public void AddHero(GameHero hero)
    {
        if (hero == null)
        {
            Debug.LogWarning("GameGuild.AddHero() hero is null!");
            return;
        }
        hero.Guild = this;
        heroList[hero.RoleID] = hero;
    }

    /// <summary>
    /// Adds the hero shown for this guild in the city; it becomes the guild's captain.
    /// </summary>
    public void AddSceneHero(GameHero hero)
    {
        AddHero(hero);
        if (hero != null)
        {
            FightHeroID1 = hero.RoleID;
        }
    }

    /// <summary>
    /// Null for an unknown RoleID and for 0 (an empty slot).
    /// </summary>
    public GameHero GetHeroByRoleId(int roleID)
    {
        GameHero hero;
        heroList.TryGetValue(roleID, out hero);
        return hero;
    }

    public List<GameHero> GetAllHeroList()
    {
        return new List<GameHero>(heroList.Values);
    }

    /// <summary>
    /// The heroes of the three fighting slots in slot order, null for an empty slot.
    /// </summary>
    public GameHero[] GetBattleHeroArray()
    {
        GameHero[] heroArray = new GameHero[3];
        heroArray[0] = GetHeroByRoleId(FightHeroID1);
        heroArray[1] = GetHeroByRoleId(FightHeroID2);
        heroArray[2] = GetHeroByRoleId(FightHeroID3);
        return heroArray;
    }
    #endregion

    #region 物品
    public Dictionary<long, ActorItem> ItemList
    {
        get { return itemList; }
    }

    /// <summary>
    /// Adds the item under its IndexID; an item with the same IndexID is replaced.
    /// </summary>
    public void AddItem(ActorItem item)
    {
        if (item == null)
        {
            Debug.LogWarning("GameGuild.AddItem() item is null!");
            return;
        }
        itemList[item.IndexID] = item;
    }

    public void DeleteItem(long indexID)
    {
        itemList.Remove(indexID);
    }

    public ActorItem GetItem(long indexID)
    {
        ActorItem item;
        itemList.TryGetValue(indexID, out item);
        return item;
    }

    /// <summary>
    /// How many of the item the guild holds, over all its stacks, worn or not.
    /// </summary>
    public int GetItemCount(int itemID)
    {
        int count = 0;
        foreach (ActorItem item in itemList.Values)
        {
            if (item.ItemID == itemID)
            {
                count += item.Count;
            }
        }
        return count;
    }

    /// <summary>
    /// The items equipped on the hero.
    /// </summary>
    public List<ActorItem> GetItemListByRoleId(int roleID)
    {
        List<ActorItem> list = new List<ActorItem>();
        if (roleID <= 0)
        {
            return list;
        }
        foreach (ActorItem item in itemList.Values)
        {
            if (item.RoleID == roleID)
            {
                list.Add(item);
            }
        }
        return list;
    }

    /// <summary>
    /// Every stack of the item, in the order the guild got them.
    /// </summary>
    public List<ActorItem> GetItemListByItemID(int itemID)
    {
        List<ActorItem> list = new List<ActorItem>();
        foreach (ActorItem item in itemList.Values)
        {
            if (item.ItemID == itemID)
            {
                list.Add(item);
            }
        }
        return list;
    }
    #endregion

    #region 公会技能
    /// <summary>
    /// Puts the skill at its building position; a skill already there is replaced.
    /// </summary>
    public void AddSkill(GuildSkill skill)
    {
        if (skill == null)
        {
            Debug.LogWarning("GameGuild.AddSkill() skill is null!");
            return;
        }
        skillList[skill.BuildPos] = skill;
    }

    public GuildSkill GetSkillByPos(int buildPos)
    {
        GuildSkill skill;
        skillList.TryGetValue(buildPos, out skill);
        return skill;
    }

    public void DeleteSkillByPos(int buildPos)
    {
        skillList.Remove(buildPos);
    }

    public Dictionary<int, GuildSkill> GetSkillList()
    {
        return skillList;
    }

    /// <summary>
    /// The sum the guild skills give to the power. Guild skill values are kept in hundredths, so
    /// a skill value of 250 gives 2.5; 0 for a power id of 0 or less (no power).
    /// </summary>
    public float GetSkillPowerValue(int powerID)
    {
        if (powerID <= 0)
        {
            return 0;
        }
        int value = 0;
        foreach (GuildSkill skill in skillList.Values)
        {
            // A skill read from a save whose row is gone has no table and gives nothing.
            if (skill.TableSkill == null)
            {
                continue;
            }
            value += skill.GetPowerValue(powerID);
        }
        return value / 100.0f;
    }
    #endregion
}
