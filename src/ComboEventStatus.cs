/// <summary>
/// Combo event that makes the actor stoic (bodyTime) and invincible for a while, in milliseconds.
/// </summary>
public class ComboEventStatus : ComboEventBase
{
    public int bodyTime;
    public int invincibleTime;

    public ComboEventStatus()
        : base(ComboEventType.statusEvent)
    {
    }
}
