using System.Collections.Generic;

/// <summary>
/// A hero the player can be given when starting a new game, one per row of the born-hero table.
/// </summary>
public class HeroCreateData
{
    private static List<HeroCreateData> sCreateList = new List<HeroCreateData>();

    public int HeroId { get; private set; }

    /// <summary>
    /// Rebuilds the list from the born-hero table, in table order.
    /// </summary>
    public static void InitAllCreateHeroDataList()
    {
        sCreateList = new List<HeroCreateData>();
        foreach (CSVBorn_hero row in CSVBorn_hero.CSVDataBase_Born_heros.Values)
        {
            HeroCreateData data = new HeroCreateData();
            data.HeroId = row.heroid;
            sCreateList.Add(data);
        }
    }

    public static List<HeroCreateData> GetHeroCreateList()
    {
        return sCreateList;
    }
}
