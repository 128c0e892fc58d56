using System;
using UnityEngine;

/// <summary>
/// One AI order of an AI group, read from an `ai` node of an AI file:
/// &lt;ai type="Move" distance="150" time="3000"/&gt; (distances in server units, times in ms).
/// </summary>
public class DataAIOrder
{
    /// <summary>
    /// Kind of order; Skill and Boss orders are DataAIOrderSkill and DataAIOrderBoss.
    /// </summary>
    public AIOrderType type;

    // 移动: 停在离目标多远; 技能: 目标在多远内才施放
    public float distance;

    // 移动、待机、动画的时间(毫秒)
    public int time;

    // PlayAni 播放的动画
    public int anime;

    /// <summary>
    /// Reads an order from its node; null when the node is not a valid order.
    /// </summary>
    public static DataAIOrder ReadyLoad(XMLNode node)
    {
        AIOrderType orderType;
        if (!Enum.TryParse(Utility.Attribute(node, "type"), out orderType))
        {
            Debug.LogError("DataAIOrder.ReadyLoad() unknown type = " + Utility.Attribute(node, "type"));
            return null;
        }
        DataAIOrder order;
        if (orderType == AIOrderType.Skill || orderType == AIOrderType.Boss)
        {
            DataAIOrderSkill skill = orderType == AIOrderType.Boss ? new DataAIOrderBoss() : new DataAIOrderSkill();
            skill.skillID = ReadInt(node, "skill");
            order = skill;
        }
        else
        {
            order = new DataAIOrder();
        }
        order.type = orderType;
        order.distance = ReadInt(node, "distance") / ServerPoint.UNIT_SCALE;
        order.time = ReadInt(node, "time");
        order.anime = ReadInt(node, "anime");
        return order;
    }

    private static int ReadInt(XMLNode node, string name)
    {
        string text = Utility.Attribute(node, name);
        return string.IsNullOrEmpty(text) ? 0 : int.Parse(text);
    }

    /// <summary>
    /// Starts the order on the role against the target; false when it cannot run now (it is then
    /// skipped). The role reports the end through GameActor.NotifyAIOrderOver.
    /// </summary>
    public virtual bool Execute(RoleController role, RoleController target)
    {
        switch (type)
        {
            case AIOrderType.Move:
                // 追击: 目标在距离外才移动, 停在离目标 distance 的地方
                if (target == null || Vector3.Distance(role.Position, target.Position) <= distance)
                {
                    return false;
                }
                Vector3 away = (role.Position - target.Position).normalized;
                role.ExeMoveAI(target.Position + away * distance, time / 1000f, type);
                return true;
            case AIOrderType.Attack:
                if (!(role is PlayerController))
                {
                    return false;
                }
                role.ExeAttackAI(type);
                return true;
            case AIOrderType.Roll:
                role.ExeRollAI(role.transform.rotation, type);
                return true;
            case AIOrderType.Idle:
                role.ExeIdleAI(time / 1000f, type);
                return true;
            case AIOrderType.Rotate:
                if (target == null || target.Position == role.Position)
                {
                    return false;
                }
                Vector3 look = target.Position - role.Position;
                look.y = 0;
                role.ExeRotateAI(Quaternion.LookRotation(look), type);
                return true;
            case AIOrderType.PlayAni:
                role.ExePlayAniAI((eAnimationState)anime, time, type);
                return true;
        }
        return false;
    }
}
