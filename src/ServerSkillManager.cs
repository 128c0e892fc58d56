/*
 * Handles hero skill requests on the local server side: learning or levelling a skill, resetting a
 * hero to its table-defined starting skills, and assigning a skill to one of three slots. Each
 * handler looks the hero up in GameWorld.MyGuild by role id and replies with an error through
 * LocalServer when the hero is not found. SetHeroBornSkillList rebuilds skills, talent points and
 * slot assignments from the CSVBorn_skill rows whose heroid matches the hero's table id.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto_JavaNet;
public class ServerSkillManager : Singleton<ServerSkillManager>
{

    //--------------------------------------
    //-------------消息处理 start -----------
    //--------------------------------------
    public void ProcessSkillLearn(int cmdCode, C2SHeroSkillLearn data)
    {
        int heroRoleID = data.heroMiniId;
        int skillID = data.skillId;
        Debug.Log("#####Server消息处理: 学习技能,  roleID = " + heroRoleID + ", skillID = " + skillID);

        GameHero hero = GameWorld.MyGuild.GetHeroByRoleId(heroRoleID);
        if (hero == null)
        {
            LocalServer.SendCommontError(cmdCode, "找不到该英雄");
            return;
        }

        // An unknown skill is created at level 1; a known one goes up one BaseLevel and keeps its
        // ExLevel.
        ActorSkill skill = hero.GetSkillById(skillID);

        if (skill == null)
        {
            skill = ActorSkill.CreateActorSkill(skillID, 1);
            hero.AddSkill(skill);
        }
        else
        {
            skill.UpdateData(skill.BaseLevel + 1, skill.ExLevel);
        }

        // Costs are read from the skill after its level change and are subtracted along with one
        // talent point, with no balance check in this handler.
        Singleton<ServerGuildManager>.Instance.AddValue(ServerGuildManager.Attribute_type.money1, -skill.GetMoney1());
        Singleton<ServerGuildManager>.Instance.AddValue(ServerGuildManager.Attribute_type.money3, -skill.GetMoney3());
        hero.RemainTalentPoint--;

        LocalServer.SendCommontSuccess(cmdCode);
    }

    public void ProcessSkillReset(int cmdCode, C2SHeroSkillReset data)
    {
        int heroRoleID = data.heroMiniId;
        Debug.Log("#####Server消息处理: 重置技能,  roleID = " + heroRoleID);

        GameHero hero = GameWorld.MyGuild.GetHeroByRoleId(heroRoleID);
        if (hero == null)
        {
            LocalServer.SendCommontError(cmdCode, "找不到该英雄");
            return;
        }



        // A reset also refills talent points, and its reply goes through MsgHandler instead of
        // LocalServer.
        SetHeroBornSkillList(hero);

        MsgHandler.doSkillResetResult();
    }

    public void ProcessSkillSetPos(int cmdCode, C2SSetHeroSkillPos data)
    {
        int heroRoleID = data.heroMiniId;
        e_type_skill_usePos usePos = (e_type_skill_usePos)data.pos;
        int skillID = data.skillId;
        Debug.Log("#####Server消息处理: 设置技能栏,  roleID = " + heroRoleID + ", pos = " + usePos + ", skillID = " + skillID);

        GameHero hero = GameWorld.MyGuild.GetHeroByRoleId(heroRoleID);
        if (hero == null)
        {
            LocalServer.SendCommontError(cmdCode, "找不到该英雄");
            return;
        }

        // The slot index is the offset from pos_skill1, so only offsets 0 to 2 are accepted.
        int index = (int)usePos - (int)e_type_skill_usePos.pos_skill1;
        int[] skillIDArray = { hero.Skill1ID, hero.Skill2ID, hero.Skill3ID };
        if (index < 0 || index >= skillIDArray.Length)
        {
            LocalServer.SendCommontError(cmdCode, "系统错误");
            return;
        }

        // Swaps when the skill already sits in another slot: slots [10,20,30] with 30 set at index
        // 0 become [30,20,10]; a skill in no slot simply overwrites, so setting 40 at index 1
        // gives [10,40,30].
        int fromIndex = -1;

        for (int i = 0; i < skillIDArray.Length; ++i)
        {
            if (skillIDArray[i] == skillID)
            {
                fromIndex = i;
                break;
            }
        }

        int temp = skillIDArray[index];
        skillIDArray[index] = skillID;
        if (fromIndex >= 0)
        {
            skillIDArray[fromIndex] = temp;
        }

        // Writes the adjusted array back to the three slot properties.
        for (int i = 0; i < skillIDArray.Length; ++i)
        {
            int v = skillIDArray[i];

            switch (i)
            {
                case 0:
                    {
                        hero.Skill1ID = v;
                        break;
                    }
                case 1:
                    {
                        hero.Skill2ID = v;
                        break;
                    }
                case 2:
                    {
                        hero.Skill3ID = v;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

        }

        LocalServer.SendCommontSuccess(cmdCode);
    }
    //--------------------------------------
    //-------------消息处理 end -------------
    //--------------------------------------
    public void SetHeroBornSkillList(GameHero hero)
    {
        if (hero == null)
        {
            return;
        }

        // Existing skills are cleared first, and the talent total is recomputed from the hero's
        // level.
        hero.ClearSkillList();

        hero.AllTalent = Singleton<ServerHeroManager>.Instance.GetHeroSkillPoint(hero.Level);
        hero.RemainTalentPoint = hero.AllTalent;

        List<CSVBorn_skill> bornSkillList = GetHeroBornSkillList(hero.TableID);

        for (int i = 0; i < bornSkillList.Count; i++)
        {
            CSVBorn_skill data = bornSkillList[i];

            if (data == null)
            {
                continue;
            }

            ActorSkill skill = ActorSkill.CreateActorSkill(data.skillid, data.skilllv);
            hero.AddSkill(skill);

            // Rows with any other position add the skill without slotting it; a later row for the
            // same slot overwrites an earlier one.
            e_type_skill_usePos usePos = (e_type_skill_usePos)data.position;

            if (usePos == e_type_skill_usePos.pos_skill1)
            {
                hero.Skill1ID = data.skillid;
            }
            else if (usePos == e_type_skill_usePos.pos_skill2)
            {
                hero.Skill2ID = data.skillid;
            }
            else if (usePos == e_type_skill_usePos.pos_skill3)
            {
                hero.Skill3ID = data.skillid;
            }
        }
    }

    /// <summary>
    /// Scans the whole table; results follow the dictionary's enumeration order.
    /// </summary>
    private List<CSVBorn_skill> GetHeroBornSkillList(int heroID)
    {
        List<CSVBorn_skill> resultList = new List<CSVBorn_skill>();

        foreach(CSVBorn_skill data in CSVBorn_skill.CSVDataBase_Born_skills.Values)
        {
            if (data.heroid != heroID)
            {
                continue;
            }

            resultList.Add(data);
        }

        return resultList;
    }
}
