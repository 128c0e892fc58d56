/// <summary>
/// Whom an AI order aims at. None picks a random enemy, like Enemy_Random.
/// </summary>
public enum AITargetType
{
    None = 0,
    Attacker = 1,
    Self_Leader = 2,
    Enemy_Random = 3,
    Enemy_Leader = 4,
    Enemy_MinHP = 5,
    Enemy_MaxHP = 6
}
