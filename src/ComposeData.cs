using System;
using System.Collections.Generic;

/// <summary>
/// One guild compose recipe: the item made and the items and money it needs.
/// </summary>
public class ComposeData
{
    public ActorItem ComposeItem { get; private set; }
    public List<ActorItem> NeedItemList { get; private set; }
    public int NeedMoney1 { get; private set; }
    public int NeedMoney2 { get; private set; }
    public int NeedMoney3 { get; private set; }
    public int NeedElite { get; private set; }

    /// <summary>
    /// The item chosen for the i-th needed item.
    /// </summary>
    public ActorItem GetItemByComposeIndex(int i)
    {
        throw new NotImplementedException("[model]");
    }

    public static List<ComposeData> GetGuildComposeItemList()
    {
        throw new NotImplementedException("[model]");
    }
}
