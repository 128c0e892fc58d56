using System;
using System.Collections.Generic;

/// <summary>
/// A hero the player can be given when starting a new game.
/// </summary>
public class HeroCreateData
{
    public int HeroId { get; private set; }

    public static void InitAllCreateHeroDataList()
    {
        throw new NotImplementedException("[model]");
    }

    public static List<HeroCreateData> GetHeroCreateList()
    {
        throw new NotImplementedException("[model]");
    }
}
