using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One AI state of an AI file: a trigger, a priority (lower is checked first) and groups of orders.
/// &lt;state type="0" priority="1" interrupt="false" range="1000"&gt; (range in hundredths).
/// A fired state runs as a copy bound to its actor: one group picked by weight, its orders in turn.
/// </summary>
public class DataAIState
{
    /// <summary>
    /// Trigger kinds: an enemy in sight (the nearest in range), always (the order target is any
    /// enemy, or none).
    /// </summary>
    public const int Trigger_Sight = 0;
    public const int Trigger_Always = 1;

    /// <summary>
    /// Kind of state.
    /// </summary>
    public int type;

    /// <summary>
    /// Priority; a lower value is checked first and can interrupt a higher one.
    /// </summary>
    public int priority;

    public List<DataAIGroup> ai_group_list = new List<DataAIGroup>();

    private bool interrupt;
    private float range;

    // 执行中的副本
    private GameActor mActor;
    private GameActor mTarget;
    private DataAIGroup mGroup;
    private int mOrderIndex;
    private bool mOrderRunning;

    /// <summary>
    /// Reads a state from its node; null when the node is not a valid state.
    /// </summary>
    public static DataAIState ReadyLoad(XMLNode node)
    {
        DataAIState state = new DataAIState();
        int.TryParse(Utility.Attribute(node, "type"), out state.type);
        int.TryParse(Utility.Attribute(node, "priority"), out state.priority);
        int rangeValue;
        int.TryParse(Utility.Attribute(node, "range"), out rangeValue);
        state.range = rangeValue / ServerPoint.UNIT_SCALE;
        state.interrupt = Utility.Attribute(node, "interrupt") == "true";
        foreach (XMLNode groupNode in node.GetNodeList("group"))
        {
            DataAIGroup group = new DataAIGroup();
            group.Load(groupNode);
            state.ai_group_list.Add(group);
        }
        if (state.ai_group_list.Count == 0)
        {
            return null;
        }
        return state;
    }

    /// <summary>
    /// Whether the state's trigger fires for the actor; data holds what the trigger found.
    /// </summary>
    public bool CheckTrigger(GameActor actor, out CreateAIStateData data)
    {
        data = new CreateAIStateData();
        Battle battle = GameWorld.GlobalBattle;
        switch (type)
        {
            case Trigger_Sight:
                List<GameActor> inSight = battle.GetTargetListByRange(actor, range);
                if (inSight == null || inSight.Count == 0)
                {
                    return false;
                }
                data.target = Nearest(actor, inSight);
                return data.target != null;
            case Trigger_Always:
                RoleController any = battle.GetAITarget(actor, AITargetType.Enemy_Random);
                data.target = any == null ? null : any.gameActor;
                return true;
        }
        return false;
    }

    private static GameActor Nearest(GameActor actor, List<GameActor> list)
    {
        GameActor nearest = null;
        float best = float.MaxValue;
        if (list == null)
        {
            return null;
        }
        foreach (GameActor other in list)
        {
            float distance = GameWorld.GlobalBattleManager.GetDistanceByTwoActor(actor, other);
            if (distance >= 0 && distance < best)
            {
                best = distance;
                nearest = other;
            }
        }
        return nearest;
    }

    /// <summary>
    /// Starts running this state on the actor against the target.
    /// </summary>
    public void CreateAIExecute(GameActor actor, GameActor target)
    {
        DataAIState run = (DataAIState)MemberwiseClone();
        run.mActor = actor;
        run.mTarget = target;
        run.mOrderIndex = -1;
        run.mOrderRunning = false;

        // 按权重随机选一组
        int total = 0;
        foreach (DataAIGroup group in ai_group_list)
        {
            total += group.random;
        }
        int roll = UnityEngine.Random.Range(0, Math.Max(total, 1));
        foreach (DataAIGroup group in ai_group_list)
        {
            run.mGroup = group;
            roll -= group.random;
            if (roll < 0)
            {
                break;
            }
        }
        actor.CurExeAIState = run;
    }

    public int GetPriority()
    {
        return priority;
    }

    public bool IsInterrupt()
    {
        return interrupt;
    }

    public bool IsOver()
    {
        return mGroup == null || mOrderIndex >= mGroup.ai_order_list.Count;
    }

    /// <summary>
    /// The running order has ended.
    /// </summary>
    public void NotifyOrderOver(AIOrderType orderType)
    {
        mOrderRunning = false;
    }

    /// <summary>
    /// Starts the next order once the running one is over; an order that cannot run is skipped.
    /// </summary>
    public void Logic(int deltaTime)
    {
        RoleController role = GameWorld.GlobalBattleManager.GetAcotrGameObject(mActor);
        if (mOrderRunning || role == null || !role.isInitFinish)
        {
            return;
        }
        RoleController target = GameWorld.GlobalBattleManager.GetAcotrGameObject(mTarget);
        while (!IsOver())
        {
            mOrderIndex++;
            if (IsOver())
            {
                return;
            }
            DataAIOrder order = mGroup.ai_order_list[mOrderIndex];
            mOrderRunning = true;
            if (order.Execute(role, target))
            {
                Debug.Log("AI " + role.name + " order " + order.type + " target " + (target == null ? "none" : target.name));
                return;
            }
            mOrderRunning = false;
        }
    }
}
