/// <summary>
/// One hit of an attack: who hit whom (and which part), for how much HP.
/// </summary>
public class TargetEffectResult
{
    public GameActor Attacker { get; set; }
    public GameActor HitTarget { get; set; }
    /// <summary>
    /// Part that was hit, or null for the body.
    /// </summary>
    public GameNpcPart NpcPart { get; set; }
    public int HPValue { get; set; }
    public bool Critical { get; set; }
}
