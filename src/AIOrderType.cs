/// <summary>
/// Kind of an AI order; Skill and Boss orders name a skill to use.
/// </summary>
public enum AIOrderType
{
    Skill = 0,
    Boss = 1
}
