using System;

/// <summary>
/// One AI order of an AI group, read from an `ai` node of an AI file.
/// </summary>
public class DataAIOrder
{
    /// <summary>
    /// Kind of order; Skill and Boss orders are DataAIOrderSkill and DataAIOrderBoss.
    /// </summary>
    public AIOrderType type;

    /// <summary>
    /// Reads an order from its node; null when the node is not a valid order.
    /// </summary>
    public static DataAIOrder ReadyLoad(XMLNode node)
    {
        throw new NotImplementedException("[roles]");
    }
}
