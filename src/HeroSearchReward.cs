using System.Collections.Generic;

/// <summary>
/// Rewards of one hero search.
/// </summary>
public class HeroSearchReward
{
    /// <summary>
    /// Table IDs of the heroes found.
    /// </summary>
    public List<int> HeroIDList = new List<int>();
    public List<ActorItem> ItemList = new List<ActorItem>();
    /// <summary>
    /// Amounts of the other rewards (money, elite, exp...) by type.
    /// </summary>
    public Dictionary<eRewardType, int> ValueList = new Dictionary<eRewardType, int>();

    public void addRewardData(Proto_JavaNet.GoodsInfo goodsInfo)
    {
        eRewardType type = (eRewardType)goodsInfo.type;
        if (type == eRewardType.Hero)
        {
            HeroIDList.Add(goodsInfo.id);
        }
        else if (type == eRewardType.Item)
        {
            ItemList.Add(ActorItem.CreateRewardItem(goodsInfo.id, goodsInfo.count));
        }
        else
        {
            int value;
            ValueList.TryGetValue(type, out value);
            ValueList[type] = value + goodsInfo.count;
        }
    }
}
