/// <summary>
/// One sale of the player's stall.
/// </summary>
public class SellLog
{
    /// <summary>
    /// Name of the buyer.
    /// </summary>
    public string PlayerName { get; set; }
    public int ItemID { get; private set; }
    public int Count { get; private set; }
    /// <summary>
    /// Money the sale brought in.
    /// </summary>
    public int Money { get; private set; }

    public void updateData(Proto_JavaNet.StallSellLog log)
    {
        PlayerName = log.playerName;
        ItemID = log.itemModelId;
        Count = log.count;
        Money = log.money1;
    }
}
