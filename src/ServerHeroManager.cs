/*
 * Creates, levels and serializes heroes and arranges the guild's three fight slots. CreateHero
 * takes RoleIDs from a counter, and FromBytes pushes that counter past each loaded id, so heroes
 * made after a load don't reuse a saved id. Hero exp works like guild exp: a loop spends exp on
 * level-ups, then the talent total is recomputed from the hero exp table and only the gain is
 * added to the remaining points. After reading, FromBytes adds any missing attack or roll skill
 * and sets HP and MP to their maxima.
 */
using UnityEngine;
using Proto_JavaNet;
using System.Collections.Generic;
using System.IO;
using System;

public class ServerHeroManager : Singleton<ServerHeroManager>
{
    /// <summary>
    /// Next RoleID to hand out; UpdateCreateID only ever raises it.
    /// </summary>
    int hero_create_id = 1;

    //----------------------

    void UpdateCreateID(int heroMiniId)
    {
        // Example: loading ids 7 and then 3 leaves the counter at 8, whatever the order.
        if (heroMiniId >= hero_create_id)
            hero_create_id = heroMiniId + 1;
    }
    //----------------------

    //以下是消息处理
    public void ProcessSetFightHero(int cmdCode, Proto_JavaNet.C2SSetFithtHero data)
    {
		int roleID = data.miniId;
        // The client's position counts from 1, so newPos is the 0-based slot index checked against
        // the three slots below.
        int newPos = data.position - 1;
        Debug.Log("#####Server消息处理: 设置出战英雄,  roleID = " + roleID + ", newPos = " + (e_type_fight_hero_pos)data.position);

        GameGuild myGuild = GameWorld.MyGuild;
        int[] idArray = new int[3];
        idArray[0] = myGuild.FightHeroID1;
        idArray[1] = myGuild.FightHeroID2;
        idArray[2] = myGuild.FightHeroID3;
		if (newPos < 0 || newPos >= idArray.Length)
		{	
	        LocalServer.SendCommontError(cmdCode, "系统错误");
	        return;
		}

		// If the hero already holds a slot, it swaps with the target slot's occupant; otherwise
		// that occupant is dropped. Example: slots [4,5,7] with hero 7 sent to position 1 give
		// [7,5,4].
		int preSelPos = -1;
		for (int i = 0; i < idArray.Length; i++)
        {
            if (idArray[i] == roleID)
            {
				preSelPos = i;
				break;
			}
		}
		
		int tempID = idArray[newPos];
		idArray[newPos] = roleID;
		if (preSelPos >= 0)
		{
			idArray[preSelPos] = tempID;
		}

		// Packs the non-empty ids to the front. Example: [0,5,7] becomes slots 1=5, 2=7, 3=0.
		myGuild.FightHeroID1 = myGuild.FightHeroID2 = myGuild.FightHeroID3 = 0;
		int curNum = 0;
		for (int i = 0; i < idArray.Length; i++)
		{
			int id = idArray[i];
			if (id <= 0)
				continue;
			if (curNum == 0)
			{
				myGuild.FightHeroID1 = id;
			}
			else if (curNum == 1)
			{
				myGuild.FightHeroID2 = id;
			}
			else if (curNum == 2)
			{
				myGuild.FightHeroID3 = id;
			}
			curNum ++;
		}

        Debug.Log(" ------------> 当前出战队伍[ " + myGuild.FightHeroID1 + "," + myGuild.FightHeroID2 + "," + myGuild.FightHeroID3 + "]");
        LocalServer.SendCommontSuccess(cmdCode);
    }

	public void GainAllHeroExpInFight(int exp)
	{
		// Each non-null hero in the battle array gets the full amount, not a share.
		GameHero[] heroList = GameWorld.MyGuild.GetBattleHeroArray();
		foreach (GameHero hero in heroList)
		{
			if (hero == null)
				continue;
			GainExp(hero.RoleID, exp);
		}
	}
	
	public void GainExp(int roleID, int value)
	{
		GameGuild guild = GameWorld.MyGuild;
		GameHero hero = guild.GetHeroByRoleId(roleID);
		if (hero == null)
		{
			Debug.LogWarning("ServerHeroManager.GainExp() ERROR, hero is null, roleID = " + roleID);
			return;
		}
		int new_exp = hero.CurExp + value;

		// Levels rise while the exp covers the current level's need. A need of zero or less from
		// CSVLoader stops the loop, and a call gains at most 100 levels.
		for (int i = 0; i < 100; i++)
		{
			int expMax = CSVLoader.GetHeroExpMax(hero.Level);
			if (expMax <= 0)
				break;
			if (new_exp >= expMax)
			{
				hero.Level ++;
                new_exp -= expMax;
			}
			else
				break;
		}
		hero.CurExp = new_exp;

		//add talent for hero
        int oldAllTalent = hero.AllTalent;
		hero.AllTalent = GetHeroSkillPoint(hero.Level);
        hero.RemainTalentPoint += hero.AllTalent - oldAllTalent;
	}

    public GameHero CreateHero(int heroId)
    {
        // Picks the lowest-grade row with this heroId. With no match it returns null before using
        // up a RoleID.
        CSVHero csvHero = null;
        foreach (CSVHero item in CSVHero.CSVDataBase_Heros.Values)
        {
            if (item.heroid != heroId)
            {
                continue;
            }
            if (csvHero == null || item.grade < csvHero.grade)
            {
                csvHero = item;
            }
        }
        if (csvHero == null)
        {
            return null;
        }

        GameHero hero = GameHero.CreateTableHero(heroId, (e_type_heroGrade)csvHero.grade);
        hero.RoleID = hero_create_id++;
        hero.Level = 1;
		
		Singleton<ServerSkillManager>.Instance.SetHeroBornSkillList(hero);
		
        return hero;
    }

    public int GetHeroSkillPoint(int level)
    {
        // Every row is scanned, so row order does not matter; a level below all rows gives 0.
        int totalSkillpoint = 0;
        foreach (CSVHero_exp item in CSVHero_exp.CSVDataBase_Hero_exps.Values)
        {
            if (item.level <= level)
            {
                totalSkillpoint += item.skillpoint;
            }
        }
        return totalSkillpoint;
    }
	
	//----------------------------------------
	
	public GameHero FromBytes(BinaryReader reader)
	{
		// The read order must match ToBytes field for field.
		GameHero hero = (GameHero)GameActor.CreateGameActor(ACTOR_TYPE.TYPE_PLAYER);
		hero.TableID = reader.ReadInt32();
		hero.Grade = (e_type_heroGrade)reader.ReadInt32();
		hero.RoleID = reader.ReadInt32();
		hero.Level = reader.ReadInt32();
        hero.RemainTalentPoint = reader.ReadInt32();
		hero.CurExp = reader.ReadInt32();
		hero.Skill1ID = reader.ReadInt32();
		hero.Skill2ID = reader.ReadInt32();
		hero.Skill3ID = reader.ReadInt32();
		hero.CurHP = reader.ReadInt32();
		hero.CurMP = reader.ReadInt32();

		Int16 skillNum = reader.ReadInt16();
		for (int i = 0; i < skillNum; i++)
		{
			ActorSkill skill = new ActorSkill();
			skill.FromBytes(reader);
			hero.AddSkill(skill);
		}

        // A save without an attack or roll skill gets the hero's born skill for that slot. If
        // there is no born skill either, an error is logged.
        if (hero.GetSkillByPos(e_type_skill_usePos.pos_attack) == null)
        {
            ActorSkill attack = hero.GetBornSkillByPos(e_type_skill_usePos.pos_attack);
            if (attack != null)
            {
                hero.AddSkill(attack);
            }
            else
            {
                Debug.LogError("ServerHeroManager.FromBytes() 英雄普通攻击skill＝null，heroTableID＝" + hero.TableID);
            }
        }
        
        if (hero.GetSkillByPos(e_type_skill_usePos.pos_roll) == null)
        {
            ActorSkill roll = hero.GetBornSkillByPos(e_type_skill_usePos.pos_roll);
            if (roll != null)
            {
                hero.AddSkill(roll);
            }
            else
            {
                Debug.LogError("ServerHeroManager.FromBytes() 英雄翻滚skill＝null，heroTableID＝" + hero.TableID);
            }
        }

        //计算参数
        hero.AllTalent = GetHeroSkillPoint(hero.Level);
		hero.InitParam();
		hero.CurHP = hero.MaxHP;
		hero.CurMP = hero.MaxMP;
		
		//create id
		UpdateCreateID(hero.RoleID);
		
		return hero;
	}

	public void ToBytes(BinaryWriter writer, GameHero hero)
	{
		writer.Write(hero.TableID);
		writer.Write((int)hero.Grade);
		writer.Write(hero.RoleID);
		writer.Write(hero.Level);
        writer.Write(hero.RemainTalentPoint);
		writer.Write(hero.CurExp);
		writer.Write(hero.Skill1ID);
		writer.Write(hero.Skill2ID);
		writer.Write(hero.Skill3ID);
		writer.Write(hero.CurHP);
		writer.Write(hero.CurMP);
		
		Dictionary<int, ActorSkill> skillList = hero.GetSkillList();
		writer.Write((Int16)skillList.Count);
		foreach (ActorSkill skill in skillList.Values)
		{
			skill.ToBytes(writer);
		}
	}
}
