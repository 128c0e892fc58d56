/*
 * Reads one AI group from an XML node: an integer "random" attribute plus the AI orders built from
 * its "ai" children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public class DataAIGroup
{
    public Int32 random;
    public List<DataAIOrder> ai_order_list = new List<DataAIOrder>();

    /// <summary>
    /// Appends to ai_order_list without clearing it, so a second Load adds to the first, and
    /// non-integer "random" text makes Int32.Parse throw.
    /// </summary>
    public Boolean Load(XMLNode node)
    {
        random = Int32.Parse(Utility.Attribute(node, "random"));
        XMLNodeList list = node.GetNodeList("ai");
        foreach (XMLNode aiNode in list)
        {
            DataAIOrder dataAIOrder = DataAIOrder.ReadyLoad(aiNode);
            if (dataAIOrder == null)
            {
                continue;
            }
            ai_order_list.Add(dataAIOrder);
        }
        return true;
    }

    public override String ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("<Group");
        builder.Append(" random=" + random);
        builder.AppendLine(">");
        return builder.ToString();
    }

}
