/// <summary>
/// Combo event that moves the actor with the animation by (shiftX, shiftY) in server units at speed.
/// </summary>
public class ComboEventAnimShift : ComboEventBase
{
    public int shiftX;
    public int shiftY;
    public int speed;

    public ComboEventAnimShift()
        : base(ComboEventType.animShiftEvent)
    {
    }
}
