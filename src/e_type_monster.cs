/// <summary>
/// Kind of a monster (monster table column type); None when the table row is missing.
/// </summary>
public enum e_type_monster
{
    None = 0
}
