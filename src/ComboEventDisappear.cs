/// <summary>
/// Combo event that hides the model for disappearTime milliseconds.
/// </summary>
public class ComboEventDisappear : ComboEventBase
{
    public int disappearTime;

    public ComboEventDisappear()
        : base(ComboEventType.disappearEvent)
    {
    }
}
