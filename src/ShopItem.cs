using System;

/// <summary>
/// An item of the shop, with its stock counters.
/// </summary>
public class ShopItem
{
    /// <summary>
    /// Units sold in total.
    /// </summary>
    public int TotalNow { get; set; }

    /// <summary>
    /// Units the player has bought.
    /// </summary>
    public int PersonalNow { get; set; }

    public void updateData(Proto_JavaNet.ShopItem item)
    {
        throw new NotImplementedException("[remote-a]");
    }

    /// <summary>
    /// The listed shop item with this ID, or null.
    /// </summary>
    public static ShopItem GetItemByID(int itemID)
    {
        throw new NotImplementedException("[remote-a]");
    }
}
