/// <summary>
/// Equipment slot of an item (item table column sort_type). 0 is not equipment (gems, usable
/// items).
/// </summary>
public enum e_type_item_sort
{
    sort_weapon = 1,
    sort_helmet = 2,
    sort_clothes = 3,
    sort_trousers = 4,
    sort_shoes = 5,
    sort_ornament = 6
}
