/// <summary>
/// The values a hero icon is showing. (Placeholder name: src never names this type.)
/// </summary>
public class UIHeroIconHandle_CacheValue
{
    public GameHero gameHero;
}
