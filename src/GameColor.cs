/// <summary>
/// The hex colour codes (rrggbb, as NGUI colour markup takes them) of the game's named colours.
/// </summary>
public class GameColor : Singleton<GameColor>
{
    public string GetColorHex(eColor color)
    {
        switch (color)
        {
            case eColor.Gray:
                return "808080";
            case eColor.Green:
                return "11ff00";
            default:
                return "ffffff";
        }
    }
}
