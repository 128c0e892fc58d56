/// <summary>
/// A breakable map object that takes part in the battle as an actor.
/// </summary>
public class GameBroken : GameActor
{
    /// <summary>
    /// ID of the map object.
    /// </summary>
    public int BrokenID { get; set; }
}
