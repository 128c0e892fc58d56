/// <summary>
/// Kind of a battle, as BattleData.battleType sends it.
/// </summary>
public enum BattleType
{
    General = 0,
    Hunting = 1,
    Arena = 2
}
