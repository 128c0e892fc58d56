/// <summary>
/// Target kind of an item's percent damage or defence (item table columns dmgtype and deftype).
/// 0 is none; 1..3 follow the hero table's dmgtype.
/// </summary>
public enum e_item_dmgtype
{
    ePlayer = 1,
    eMonster = 2,
    eDemons = 3
}
