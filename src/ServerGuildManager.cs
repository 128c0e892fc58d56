/*
 * Keeps the player's guild, held in GameWorld.MyGuild, in step with the level tables and the save
 * file. ProcessCreateHero first creates the hero, then builds a new guild from born-guild row 1
 * and the level-1 exp row, adds the hero with its starting gear, and saves. ProcessLogin loads the
 * save only when memory holds no guild with a positive id. AddValue changes currencies, manual and
 * elite, and sends exp through GainExp's level-up loop. FromBytes and ToBytes use the same field
 * order, followed by counted lists of heroes, items and skills.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;

public class ServerGuildManager : Singleton<ServerGuildManager>
{

	/// <summary>
	/// Selects which guild value AddValue changes; none has no case there and falls to the error
	/// log.
	/// </summary>
	public enum Attribute_type : int { 
		none,
		money1,
		money2,
		money3,
		exp,
		manual,
		elite
	}
	
	/// <summary>
	/// Id given to each guild CreateGuild builds; it is only read in this class, so every new guild
	/// gets 1.
	/// </summary>
	private long m_guild_id = 1;
	
	public ServerGuildManager()
	{
		
	}
	
	//--------------------------------------------

    //以下是函數定義
    //--------------------------------------------
	
	public void GainExp(int value)
	{
		// Turns added exp into levels. Each pass reads the current level's row; if the exp covers
		// its need and a next row exists, it raises the level, adds the row's rewarmual to
		// CurManual, grants one building point and subtracts the need. Example: level 1 needs 100
		// and level 2 needs 200, so 0 exp plus 250 gives level 2 with 150 left. A call gains at
		// most 100 levels.
		GameGuild guild = GameWorld.MyGuild;
		int new_exp = guild.CurExp + value;

		CSVGuild_exp expTable = null;
		for (int i = 0; i < 100; i++)
		{
			expTable = GetGuildExpMax(guild.Level);
			// With no row for the current level the loop stops and the exp stays unconverted.
			if (expTable == null)
			{
				break;
			}
			int expMax = expTable.exp;
			// The table's last row is the top level: exp past its need stays in CurExp.
			if (new_exp >= expMax && GetGuildExpMax(guild.Level + 1) != null)
			{
				guild.Level ++;
				guild.CurManual += expTable.rewarmual;
				guild.BuildingPoint ++;
				new_exp -= expMax;
			}
			else
			{
				break;
			}
		}
		// Levels only rise here; a negative value just lowers CurExp.
		guild.CurExp = new_exp;

        //调整最大经验值
		expTable = GetGuildExpMax(guild.Level);
		if (expTable != null)
		{
			guild.MaxExp = expTable.exp;
			guild.MaxManual = expTable.manual;
		}
	}
	
	public void AddValue(Attribute_type attr, int value)
	{
		GameGuild guild = GameWorld.MyGuild;
		if (guild == null)
		{
			Debug.LogError("ServerGuildManager.AddValue() ERROR, guild is null!!!!!!");
            return;
        }
        // Currency, manual and elite changes go through Utility.SumValue with bounds 0 and
        // int.MaxValue, while exp goes to GainExp so level-ups and caps are handled there.
        switch (attr)
        {
            case Attribute_type.money1:
                guild.Money1 = Utility.SumValue(guild.Money1, value, 0, int.MaxValue);
                break;
            case Attribute_type.money2:
                guild.Money2 = Utility.SumValue(guild.Money2, value, 0, int.MaxValue);
                break;
            case Attribute_type.money3:
                guild.Money3 = Utility.SumValue(guild.Money3, value, 0, int.MaxValue);
                break;
            case Attribute_type.exp:
                GainExp(value);
                break;
            case Attribute_type.manual:
                guild.CurManual = Utility.SumValue(guild.CurManual, value, 0, int.MaxValue);
                break;
            case Attribute_type.elite:
                guild.Elite = Utility.SumValue(guild.Elite, value, 0, int.MaxValue);
                break;
            default:
                Debug.LogError("ServerGuildManager.AddValue() ERROR, wrong attribute type, type = " + attr);
                break;
        }
	}
	
	private GameGuild CreateGuild()
	{
		int guildLevel = 1;
		
		// Both table rows are looked up before CreateMyGuild runs, so a missing row returns null
		// before any guild is made. Manual starts full at the level-1 cap and exp starts at 0.
		// Money, building points and three starting item stacks come from born-guild row 1.
		CSVBorn_guild bornData = CSVBorn_guild.GetBorn_guild(1);
		if (bornData == null)
		{
			Debug.LogError("CreateGuild() ERROR, CSVGuild is null!");
			return null;
		}

		CSVGuild_exp guildExp = GetGuildExpMax(guildLevel);
		if (guildExp == null)
		{
			Debug.LogError("CreateGuild() ERROR, guildExp is null, level = " + guildLevel);
			return null;
		}
		
		// CreateMyGuild fills GameWorld.MyGuild, which is read back here instead of being
		// returned.
		Singleton<GameWorld>.Instance.CreateMyGuild();
		GameGuild myGuild = GameWorld.MyGuild;
		if (myGuild == null)
		{
			Debug.LogError("CreateGuild() ERROR, myGuild is null!");
			return null;
		}
        myGuild.GlobalID = m_guild_id;
        myGuild.Level = guildLevel;
        myGuild.MaxExp = guildExp.exp;
        myGuild.CurExp = 0;
        myGuild.MaxManual = guildExp.manual;
        myGuild.CurManual = myGuild.MaxManual;
        myGuild.Money1 = bornData.money1;
        myGuild.Money2 = bornData.money2;
        myGuild.Money3 = bornData.money3;
        myGuild.BuildingPoint = bornData.skillpoint;
		myGuild.Elite = 0;

		ActorItem guildItem = Singleton<ServerItemManager>.Instance.CreateItem(bornData.item1, bornData.amount1);
		myGuild.AddItem(guildItem);
		guildItem = Singleton<ServerItemManager>.Instance.CreateItem(bornData.item2, bornData.amount2);
		myGuild.AddItem(guildItem);
		guildItem = Singleton<ServerItemManager>.Instance.CreateItem(bornData.item3, bornData.amount3);
		myGuild.AddItem(guildItem);

		return myGuild;
	}
	
	public void AddNewHeroToGuild(GameHero hero)
	{
		if (hero == null)
		{
			Debug.LogWarning("AddHeroToGuild() ERROR, hero is null!");
			return;
		}
		
		GameGuild guild = GameWorld.MyGuild;
        guild.AddHero(hero);
		
		// The hero takes the first of the three fight slots whose id is zero or less; when all
		// three are filled it joins the guild without a slot.
		hero.GuildID = guild.GlobalID;
		if (guild.FightHeroID1 <= 0)
		{
			guild.FightHeroID1 = hero.RoleID;
		}
		else if (guild.FightHeroID2 <= 0)
		{
			guild.FightHeroID2 = hero.RoleID;
		}
		else if (guild.FightHeroID3 <= 0)
        {
            guild.FightHeroID3 = hero.RoleID;
        }

        //发新手装备
		List<CSVBorn_item> bornItemList = Singleton<ServerItemManager>.Instance.GetHeroBornItemList(hero.TableID);
		for (int i = 0; i < bornItemList.Count; i ++)
		{
			CSVBorn_item heroItem = bornItemList[i];
			if (heroItem == null)
				continue;
			ActorItem item = Singleton<ServerItemManager>.Instance.CreateItem(heroItem.item, 1);
            if (item == null)
                continue;
			item.RoleID = hero.RoleID;
            guild.AddItem(item);
		}
	}

    //---------------------------------------------------------------------

    //以下是消息处理
    public void ProcessCreateHero(int cmdCode, Proto_JavaNet.C2SHeroCreate data)
    {
        int heroID = data.heroTypeId;
        Debug.Log("#####Server消息处理: ProcessCreateHero() heroID = " + heroID);

        // The hero is made first, so an unknown heroTypeId fails before CreateGuild runs. The hero
        // is then attached to the new guild and the game is saved before success is sent.
        GameHero hero = Singleton<ServerHeroManager>.Instance.CreateHero(heroID);
        if (hero == null)
        {
            LocalServer.SendCommontError(cmdCode, "系统错误");
            return; 
        }

		GameGuild guild = CreateGuild();
		if (guild == null)
		{
            LocalServer.SendCommontError(cmdCode, "系统错误");
            return;
		}
		
		AddNewHeroToGuild(hero);
		Singleton<SaveLoad>.Instance.SaveGame();
		
        LocalServer.SendCommontSuccess(cmdCode);
    }

    public void ProcessLogin(int cmdCode, Proto_JavaNet.C2SGuildLogin data)
    {
        long guildID = data.guildId;
        Debug.Log("#####Server消息处理: ProcessLogin() guildId = " + guildID);

		// The requested guildId is only logged. The save is loaded when there is no guild or its
		// GlobalID is not positive, and success is sent in either case.
		if (GameWorld.MyGuild == null || GameWorld.MyGuild.GlobalID <= 0)
		{
			Singleton<SaveLoad>.Instance.LoadGame();
		}
		
        LocalServer.SendCommontSuccess(cmdCode);
    }

    //----------------------
    //基础表数据
    //----------------------
    private CSVGuild_exp GetGuildExpMax(int level)
    {
		// Callers treat null as no row for that level, and GainExp uses this as its top-level
		// test.
		return CSVGuild_exp.GetGuild_exp(level);
	}
	
    //---------------------------------------
    //数据转换
    //---------------------------------------
	public void FromBytes(BinaryReader reader)
	{
		// Reads what ToBytes writes: an int64 id, eleven int32 fields in the same order, then
		// int16-counted lists of heroes, items and skills. A change to either side must be matched
		// on the other.
		Singleton<GameWorld>.Instance.CreateMyGuild();
		GameGuild guild = GameWorld.MyGuild;
		if (guild == null)
		{
			Debug.LogError("ServerGuildManager.FromBytes() ERROR, myGuild is null!");
			return;
		}
		
		guild.GlobalID = reader.ReadInt64();
		guild.Level = reader.ReadInt32();
        guild.CurExp = reader.ReadInt32();
		guild.CurManual = reader.ReadInt32();
        guild.Money1 = reader.ReadInt32();
        guild.Money2 = reader.ReadInt32();
        guild.Money3 = reader.ReadInt32();
		guild.BuildingPoint = reader.ReadInt32();
        guild.Elite = reader.ReadInt32();
		guild.FightHeroID1 = reader.ReadInt32();
        guild.FightHeroID2 = reader.ReadInt32();
        guild.FightHeroID3 = reader.ReadInt32();
		
		// MaxExp and MaxManual are not stored but derived from the loaded level. A level with no
		// row ends the read here, so the hero, item and skill lists are not read.
		CSVGuild_exp expTable = CSVGuild_exp.GetGuild_exp(guild.Level);
		if (expTable == null)
		{
			Debug.LogError("ServerGuildManager.FromBytes() ERROR, expTable is null, guild.Level = " + guild.Level);
			return;
		}
		guild.MaxExp = expTable.exp;
		guild.MaxManual = expTable.manual;

        //解析英雄
        Int16 heroNum = reader.ReadInt16();
        for (int i = 0; i < heroNum; i++)
        {
            GameHero hero = Singleton<ServerHeroManager>.Instance.FromBytes(reader);
			// Heroes are linked to the guild's loaded id, not to an id stored with the hero.
			hero.GuildID = guild.GlobalID;
            guild.AddHero(hero);
        }

		//解析物品
		Int16 itemNum = reader.ReadInt16();
		for (int i = 0; i < itemNum; i++)
		{
			ActorItem item = ActorItem.CreateItem();
			item.FromBytes(reader);
			guild.AddItem(item);
		}

		//解析技能
		Int16 skillNum = reader.ReadInt16();
		for (int i = 0; i < skillNum; i++)
		{
			GuildSkill skill = new GuildSkill();
			skill.FromBytes(reader);
			guild.AddSkill(skill);
		}
	}
	
	public void ToBytes(BinaryWriter writer)
	{
		GameGuild guild = GameWorld.MyGuild;
		if (guild == null)
		{
			Debug.LogError("ServerGuildManager.ToBytes() ERROR, myGuild is null!");
			return;
		}
		
		// MaxExp and MaxManual are not written because FromBytes rebuilds them from Level.
		writer.Write(guild.GlobalID);
		writer.Write(guild.Level);
        writer.Write(guild.CurExp);
		writer.Write(guild.CurManual);
        writer.Write(guild.Money1);
        writer.Write(guild.Money2);
        writer.Write(guild.Money3);
        writer.Write(guild.BuildingPoint);
		writer.Write(guild.Elite);
		writer.Write(guild.FightHeroID1);
		writer.Write(guild.FightHeroID2);
		writer.Write(guild.FightHeroID3);
		
		List<GameHero> heroList = guild.GetAllHeroList();
        // List counts are written as Int16, so each list must stay within Int16 range for
        // FromBytes to read it back.
        writer.Write((Int16)heroList.Count);
        for (int i = 0; i < heroList.Count; i++)
        {
            GameHero hero = heroList[i];
            Singleton<ServerHeroManager>.Instance.ToBytes(writer, hero);
        }

		Dictionary<long, ActorItem> itemList = guild.ItemList;
		writer.Write((Int16)itemList.Count);
		foreach (ActorItem item in itemList.Values)
		{
			item.ToBytes(writer);
		}

		Dictionary<int, GuildSkill> skillList = guild.GetSkillList();
		writer.Write((Int16)skillList.Count);
		foreach (GuildSkill skill in skillList.Values)
		{
			skill.ToBytes(writer);
		}
	}
}
