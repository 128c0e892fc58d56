using System;

/// <summary>
/// A purchase order on the exchange.
/// </summary>
public class Order
{
    public static Order CreateOrder(Proto_JavaNet.PurchaseOrder order)
    {
        throw new NotImplementedException("[remote-b]");
    }
}
