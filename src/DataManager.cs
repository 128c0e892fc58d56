using System;

/// <summary>
/// Player data kept on the device between runs.
/// </summary>
public static class DataManager
{
    public static int GameStartCount
    {
        get { throw new NotImplementedException("[start]"); }
    }

    public static int GamePlayerLevel
    {
        get { throw new NotImplementedException("[start]"); }
    }

    /// <summary>
    /// True once the player has entered a battle.
    /// </summary>
    public static bool IsEnterBattle
    {
        get { throw new NotImplementedException("[start]"); }
    }
}
