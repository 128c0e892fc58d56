/// <summary>
/// Where an item is: in the bag or worn by a hero.
/// </summary>
public enum e_type_item_pos
{
    ITEM_POS_TYPE_PACK = 0,
    ITEM_POS_TYPE_ROLE = 1
}
