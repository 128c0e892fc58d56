using System;
using System.Collections.Generic;

/// <summary>
/// A grid of reward item icons.
/// </summary>
[Serializable]
public class UIRewardIconGridHandle
{
    /// <summary>
    /// Called with the icon that was clicked.
    /// </summary>
    public Action<ItemIconAdapter> onClick;

    public void Display(object title, List<ActorItem> itemList)
    {
        throw new NotImplementedException("[home]");
    }
}
