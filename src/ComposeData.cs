using System.Collections.Generic;

/// <summary>
/// One guild compose recipe: the item made and the items and money it needs. Made from a
/// composite_shop row and the composite_need rows of the same item and type; a need row's
/// com_type says what it asks for: 0 the item material x count, 1..3 money1..money3, 4 elite.
/// </summary>
public class ComposeData
{
    private const int NEED_ITEM = 0;
    private const int NEED_MONEY1 = 1;
    private const int NEED_MONEY2 = 2;
    private const int NEED_MONEY3 = 3;
    private const int NEED_ELITE = 4;

    public ActorItem ComposeItem { get; private set; }
    public CSVComposite_shop ShopRow { get; private set; }
    public List<ActorItem> NeedItemList { get; private set; }
    public int NeedMoney1 { get; private set; }
    public int NeedMoney2 { get; private set; }
    public int NeedMoney3 { get; private set; }
    public int NeedElite { get; private set; }

    /// <summary>
    /// The guild item chosen for the i-th needed item: for a need of one unstackable item (a piece
    /// of equipment), the unworn piece with the lowest fight value; null otherwise, so the need is
    /// taken from the stacks by count.
    /// </summary>
    public ActorItem GetItemByComposeIndex(int i)
    {
        if (i < 0 || i >= NeedItemList.Count || GameWorld.MyGuild == null)
        {
            return null;
        }
        ActorItem need = NeedItemList[i];
        if (need.Count != 1 || need.StackNumMax > 1)
        {
            return null;
        }
        ActorItem chosen = null;
        foreach (ActorItem item in GameWorld.MyGuild.ItemList.Values)
        {
            if (item.ItemID != need.ItemID || item.GetItemSite() != e_type_item_pos.ITEM_POS_TYPE_PACK)
            {
                continue;
            }
            if (chosen == null || item.GetFightValue() < chosen.GetFightValue())
            {
                chosen = item;
            }
        }
        return chosen;
    }

    /// <summary>
    /// The recipes of the compose shop, in table order. Each made item is a new local item with its
    /// own IndexID; a recipe whose item is not in the item table is left out.
    /// </summary>
    public static List<ComposeData> GetGuildComposeItemList()
    {
        List<ComposeData> list = new List<ComposeData>();
        foreach (CSVComposite_shop shop in CSVComposite_shop.CSVDataBase_Composite_shops.Values)
        {
            ActorItem composeItem = Singleton<ServerItemManager>.Instance.CreateItem(shop.itemid, 1);
            if (composeItem == null)
            {
                continue;
            }
            ComposeData data = new ComposeData();
            data.ComposeItem = composeItem;
            data.ShopRow = shop;
            data.NeedItemList = new List<ActorItem>();
            foreach (CSVComposite_need need in CSVComposite_need.CSVDataBase_Composite_needs.Values)
            {
                if (need.itemid != shop.itemid || need.type != shop.type)
                {
                    continue;
                }
                switch (need.com_type)
                {
                    case NEED_ITEM:
                        data.NeedItemList.Add(ActorItem.CreateRewardItem(need.material, need.count));
                        break;
                    case NEED_MONEY1:
                        data.NeedMoney1 += need.count;
                        break;
                    case NEED_MONEY2:
                        data.NeedMoney2 += need.count;
                        break;
                    case NEED_MONEY3:
                        data.NeedMoney3 += need.count;
                        break;
                    case NEED_ELITE:
                        data.NeedElite += need.count;
                        break;
                    default:
                        UnityEngine.Debug.LogWarning("ComposeData unknown com_type = " + need.com_type + ", needId = " + need.id);
                        break;
                }
            }
            list.Add(data);
        }
        return list;
    }
}
