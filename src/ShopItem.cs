using System.Collections.Generic;

/// <summary>
/// An item of the shop, with its stock counters.
/// </summary>
public class ShopItem
{
    /// <summary>
    /// The shop items last listed, by item ID.
    /// </summary>
    static Dictionary<int, ShopItem> shopItemList = new Dictionary<int, ShopItem>();

    public int ItemID { get; private set; }
    public int Price { get; private set; }

    /// <summary>
    /// Units sold in total.
    /// </summary>
    public int TotalNow { get; set; }

    /// <summary>
    /// Units the player has bought.
    /// </summary>
    public int PersonalNow { get; set; }

    /// <summary>
    /// Takes the listed item's data; it replaces the one listed before under its ID.
    /// </summary>
    public void updateData(Proto_JavaNet.ShopItem item)
    {
        ItemID = item.itemId;
        Price = item.price;
        TotalNow = item.totalNow;
        PersonalNow = item.personalNow;
        shopItemList[ItemID] = this;
    }

    /// <summary>
    /// The listed shop item with this ID, or null.
    /// </summary>
    public static ShopItem GetItemByID(int itemID)
    {
        ShopItem item;
        shopItemList.TryGetValue(itemID, out item);
        return item;
    }
}
