/// <summary>
/// State of the hero search screen: free searches left and time to the next free one.
/// </summary>
public class HeroSearchData
{
    /// <summary>
    /// Data of the search screen last entered.
    /// </summary>
    public static HeroSearchData curHeroSearchData;

    public int freeCount;
    public int freeTime;

    public void updateData(int freeCount, int freeTime)
    {
        this.freeCount = freeCount;
        this.freeTime = freeTime;
    }
}
