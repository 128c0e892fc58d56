/// <summary>
/// Goods on a player's stall.
/// </summary>
public class StallGoods
{
    public long Id { get; private set; }
    public ActorItem Item { get; private set; }
    public int Price { get; private set; }

    public void updateData(Proto_JavaNet.StallGoods goods)
    {
        Id = goods.id;
        // Each call replaces Item with the result of ActorItem.CreateItem and fills that from
        // goods.item, so it does not update the previous Item.
        Item = ActorItem.CreateItem();
        Item.UpdateAttributeByJava(goods.item);
        Price = goods.price;
    }
}
