using System;

/// <summary>
/// Goods on a player's stall.
/// </summary>
public class StallGoods
{
    public void updateData(Proto_JavaNet.StallGoods goods)
    {
        throw new NotImplementedException("[remote-b]");
    }
}
