/*
 * Holds a hero's role ID, level and experience together as a value type.
 */
using UnityEngine;

public struct HeroPreExpData
{
    public int roleID;
    public int level;
    public int exp;

    public HeroPreExpData(int _roleID, int _level, int _exp)
    {
        roleID = _roleID;
        level = _level;
        exp = _exp;
    }
}
