/// <summary>
/// Money given for shop goodwill after a purchase.
/// </summary>
public class ShopGoodWillRewardShow
{
    public int money1;
    public int money2;
    public int money3;
}
