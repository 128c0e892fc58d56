/// <summary>
/// Kind of a combo table event. 0 is no event, so an empty table column is not mistaken for one.
/// </summary>
public enum ComboEventType
{
    attackEvent = 1,
    emitterEvent = 2,
    turnDirEvent = 3,
    statusEvent = 4,
    skillShiftEvent = 5,
    animShiftEvent = 6,
    disappearEvent = 7
}
