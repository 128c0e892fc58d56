using System;

/// <summary>
/// The hex colour codes of the game's named colours.
/// </summary>
public class GameColor : Singleton<GameColor>
{
    public string GetColorHex(eColor color)
    {
        throw new NotImplementedException("[start]");
    }
}
