/// <summary>
/// Goods put up for sale on the exchange.
/// </summary>
public class Goods
{
    public long Id { get; private set; }
    public ActorItem Item { get; private set; }
    public int Price { get; private set; }

    public static Goods CreateGoods(Proto_JavaNet.Goods goods)
    {
        Goods res = new Goods();
        res.Id = goods.id;
        res.Item = ActorItem.CreateItem();
        res.Item.UpdateAttributeByJava(goods.item);
        res.Price = goods.price;
        return res;
    }
}
