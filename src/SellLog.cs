using System;

/// <summary>
/// One sale of the player's stall.
/// </summary>
public class SellLog
{
    /// <summary>
    /// Name of the buyer.
    /// </summary>
    public string PlayerName { get; set; }

    public void updateData(Proto_JavaNet.StallSellLog log)
    {
        throw new NotImplementedException("[remote-b]");
    }
}
