/// <summary>
/// Shop screen data: which shop, the player's goodwill there and the refresh time.
/// </summary>
public class ShopData
{
    public int shopId;
    public int goodwill;
    /// <summary>
    /// Seconds to the next refresh.
    /// </summary>
    public int refurbishIimeSec;
}
