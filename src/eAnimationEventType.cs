/// <summary>
/// Kind of an AnimationEventData. VFX, Audio and CameraShake are played by AnimationEventSender
/// itself; the others are forwarded to the role's listeners.
/// </summary>
public enum eAnimationEventType
{
    None = 0,
    VFX = 1,
    Audio = 2,
    CameraShake = 3,
    Attack = 4,
    Emitter = 5,
    RotateModel = 6,
    State = 7,
    SkillShift = 8,
    AnimationShift = 9,
    Disappear = 10
}
