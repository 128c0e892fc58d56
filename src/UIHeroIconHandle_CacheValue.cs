/// <summary>
/// The values a hero icon is showing.
/// </summary>
public class UIHeroIconHandle_CacheValue
{
    public GameHero gameHero;
}
