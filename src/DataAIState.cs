using System;
using System.Collections.Generic;

/// <summary>
/// One AI state of an AI file: a trigger, a priority (lower is checked first) and groups of orders.
/// </summary>
public class DataAIState
{
    /// <summary>
    /// Kind of state.
    /// </summary>
    public int type;

    /// <summary>
    /// Priority; a lower value is checked first and can interrupt a higher one.
    /// </summary>
    public int priority;

    public List<DataAIGroup> ai_group_list = new List<DataAIGroup>();

    /// <summary>
    /// Reads a state from its node; null when the node is not a valid state.
    /// </summary>
    public static DataAIState ReadyLoad(XMLNode node)
    {
        throw new NotImplementedException("[roles]");
    }

    /// <summary>
    /// Whether the state's trigger fires for the actor; data holds what the trigger found.
    /// </summary>
    public bool CheckTrigger(GameActor actor, out CreateAIStateData data)
    {
        throw new NotImplementedException("[roles]");
    }

    /// <summary>
    /// Starts running this state on the actor against the target.
    /// </summary>
    public void CreateAIExecute(GameActor actor, GameActor target)
    {
        throw new NotImplementedException("[roles]");
    }

    public int GetPriority()
    {
        throw new NotImplementedException("[roles]");
    }

    public bool IsInterrupt()
    {
        throw new NotImplementedException("[roles]");
    }

    public bool IsOver()
    {
        throw new NotImplementedException("[roles]");
    }

    public void Logic(int deltaTime)
    {
        throw new NotImplementedException("[roles]");
    }
}
