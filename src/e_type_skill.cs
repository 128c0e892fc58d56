/// <summary>
/// Kind of a skill (skill table column type). Physics and remote skills can be used actively;
/// passively skills only add their powers.
/// </summary>
public enum e_type_skill
{
    Physics = 0,
    remote = 1,
    passively = 2
}
