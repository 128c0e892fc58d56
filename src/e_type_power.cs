/// <summary>
/// Power ids of the percent damage and defence against players, monsters and demons: the same
/// ids GameHero reads for Dmg_Human .. Def_Biology_Magic (140..145).
/// </summary>
public enum e_type_power
{
    ePower_DmgPlayer = 140,
    ePower_DmgMonster = 141,
    ePower_DmgDemons = 142,
    ePower_DefPlayer = 143,
    ePower_DefMonster = 144,
    ePower_DefDemons = 145
}
