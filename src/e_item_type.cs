/// <summary>
/// Weapon a skill needs (skill table column skillweapon); eNone is no restriction.
/// </summary>
public enum e_item_type
{
    eNone = 0
}
