/// <summary>
/// A purchase order on the exchange.
/// </summary>
public class Order
{
    public long Id { get; private set; }
    public int ItemID { get; private set; }
    public int Count { get; private set; }
    /// <summary>
    /// Price offered for one.
    /// </summary>
    public int Price { get; private set; }

    public static Order CreateOrder(Proto_JavaNet.PurchaseOrder order)
    {
        Order res = new Order();
        res.Id = order.id;
        res.ItemID = order.itemModelId;
        res.Count = order.count;
        res.Price = order.price;
        return res;
    }
}
