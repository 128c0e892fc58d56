/// <summary>
/// Kind of an item (item table column type). The weapon kinds are the range eAssaultRifle ..
/// eUnarmedWeapon (BaseItem.isWeapon), so a new weapon kind goes inside that range. 0 is an item
/// of no special kind, e.g. armour.
/// </summary>
public enum e_type_item
{
    ITEM_use = 1,
    ITEM_gem = 2,
    eAssaultRifle = 3,
    eUnarmedWeapon = 4
}
