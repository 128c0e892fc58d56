/// <summary>
/// Combo event that moves the actor by (shiftX, shiftY) in server units at speed.
/// </summary>
public class ComboEventSkillShift : ComboEventBase
{
    public int shiftX;
    public int shiftY;
    public int speed;

    public ComboEventSkillShift()
        : base(ComboEventType.skillShiftEvent)
    {
    }
}
