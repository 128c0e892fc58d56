/// <summary>
/// Kind of an AI order; Skill and Boss orders name a skill to use, the others drive the role.
/// </summary>
public enum AIOrderType
{
    Skill = 0,
    Boss = 1,
    Move = 2,
    Attack = 3,
    Roll = 4,
    Idle = 5,
    Rotate = 6,
    PlayAni = 7
}
