using Proto_JavaNet;

/// <summary>
/// A breakable map object that takes part in the battle as an actor.
/// </summary>
public class GameBroken : GameActor
{
    /// <summary>
    /// ID of the map object.
    /// </summary>
    public int BrokenID { get; set; }

    /// <summary>
    /// The battle names the breakable by its map object's id.
    /// </summary>
    public override void UpdateFightAttribute(FightObj data, CmdCode cmd)
    {
        base.UpdateFightAttribute(data, cmd);
        BrokenID = data.target.id;
    }
}
