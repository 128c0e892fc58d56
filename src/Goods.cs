using System;

/// <summary>
/// Goods put up for sale on the exchange.
/// </summary>
public class Goods
{
    public static Goods CreateGoods(Proto_JavaNet.Goods goods)
    {
        throw new NotImplementedException("[remote-b]");
    }
}
