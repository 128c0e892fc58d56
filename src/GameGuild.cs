using System;
using System.Collections.Generic;

/// <summary>
/// A player's guild: its money and experience, its heroes and the three fighting slots, its
/// items and its guild skills. Other players' guilds met in the city use the same class.
/// </summary>
public class GameGuild
{
    protected Dictionary<long, ActorItem> itemList = new Dictionary<long, ActorItem>();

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

    // 城市中的状态
    public int state;
    public string shop_name;

    public bool IsIdle
    {
        get { throw new NotImplementedException("[model]"); }
    }

    public bool IsPK
    {
        get { throw new NotImplementedException("[model]"); }
    }

    public bool IsShop
    {
        get { throw new NotImplementedException("[model]"); }
    }

    public bool IsTeam
    {
        get { throw new NotImplementedException("[model]"); }
    }

    public void UpdateAttributeByJava(Proto_JavaNet.Guild guildInfo)
    {
        throw new NotImplementedException("[model]");
    }
    #endregion

    #region 英雄
    /// <summary>
    /// The hero in the first fighting slot.
    /// </summary>
    public GameHero CaptainHero
    {
        get { throw new NotImplementedException("[model]"); }
    }

    public void AddHero(GameHero hero)
    {
        throw new NotImplementedException("[model]");
    }

    /// <summary>
    /// Adds the hero shown for this guild in the city.
    /// </summary>
    public void AddSceneHero(GameHero hero)
    {
        throw new NotImplementedException("[model]");
    }

    public GameHero GetHeroByRoleId(int roleID)
    {
        throw new NotImplementedException("[model]");
    }

    public List<GameHero> GetAllHeroList()
    {
        throw new NotImplementedException("[model]");
    }

    /// <summary>
    /// The heroes of the three fighting slots in slot order, null for an empty slot.
    /// </summary>
    public GameHero[] GetBattleHeroArray()
    {
        throw new NotImplementedException("[model]");
    }
    #endregion

    #region 物品
    public Dictionary<long, ActorItem> ItemList
    {
        get { return itemList; }
    }

    public void AddItem(ActorItem item)
    {
        throw new NotImplementedException("[model]");
    }

    public void DeleteItem(long indexID)
    {
        throw new NotImplementedException("[model]");
    }

    public ActorItem GetItem(long indexID)
    {
        throw new NotImplementedException("[model]");
    }

    /// <summary>
    /// How many of the item the guild holds.
    /// </summary>
    public int GetItemCount(int itemID)
    {
        throw new NotImplementedException("[model]");
    }

    /// <summary>
    /// The items equipped on the hero.
    /// </summary>
    public List<ActorItem> GetItemListByRoleId(int roleID)
    {
        throw new NotImplementedException("[model]");
    }

    public List<ActorItem> GetItemListByItemID(int itemID)
    {
        throw new NotImplementedException("[model]");
    }
    #endregion

    #region 公会技能
    public void AddSkill(GuildSkill skill)
    {
        throw new NotImplementedException("[model]");
    }

    public GuildSkill GetSkillByPos(int buildPos)
    {
        throw new NotImplementedException("[model]");
    }

    public void DeleteSkillByPos(int buildPos)
    {
        throw new NotImplementedException("[model]");
    }

    public Dictionary<int, GuildSkill> GetSkillList()
    {
        throw new NotImplementedException("[model]");
    }

    /// <summary>
    /// The sum the guild skills give to the power.
    /// </summary>
    public float GetSkillPowerValue(int powerID)
    {
        throw new NotImplementedException("[model]");
    }
    #endregion
}
