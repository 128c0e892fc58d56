/// <summary>
/// Combo event that turns the model by angle degrees.
/// </summary>
public class ComboEventTurnDir : ComboEventBase
{
    public int angle;

    public ComboEventTurnDir()
        : base(ComboEventType.turnDirEvent)
    {
    }
}
