/*
 * Uses a skill as an AI order: it fails while the role lacks the skill, its cooldown runs or the
 * target is out of reach, else turns flat toward the target and casts.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// AI order that uses a skill on the target in reach, once its cooldown is over.
/// </summary>
public class DataAIOrderSkill : DataAIOrder
{
    public int skillID;

    // 每个角色自己的冷却结束时间(秒)
    private Dictionary<GameActor, float> mReadyTime = new Dictionary<GameActor, float>();

    public override bool Execute(RoleController role, RoleController target)
    {
        ActorSkill skill = role.gameActor.GetSkillById(skillID);
        float ready;
        if (skill == null || (mReadyTime.TryGetValue(role.gameActor, out ready) && Time.time < ready) || !InReach(role, target))
        {
            return false;
        }
        if (target != null)
        {
            Vector3 look = target.Position - role.Position;
            look.y = 0;
            if (look != Vector3.zero)
            {
                role.transform.rotation = Quaternion.LookRotation(look);
            }
        }
        // Keyed by actor since cloned states share their order objects; at Time.time 10 with
        // CoolDownTime 3, this actor may cast again from 13.
        mReadyTime[role.gameActor] = Time.time + skill.CoolDownTime;
        role.ExeSkillAI(skill, type);
        return true;
    }

    protected virtual bool InReach(RoleController role, RoleController target)
    {
        return target != null && Vector3.Distance(role.Position, target.Position) <= distance;
    }
}
