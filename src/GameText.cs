using System;

/// <summary>
/// Localized texts of the current language, looked up by eGameText key.
/// </summary>
public class GameText : Singleton<GameText>
{
    /// <summary>
    /// Keys of the job names, indexed by job.
    /// </summary>
    public eGameText[] Text_HeroJob
    {
        get { throw new NotImplementedException("[start]"); }
    }

    /// <summary>
    /// Keys of the item type names, indexed by item type.
    /// </summary>
    public eGameText[] Text_ItemType
    {
        get { throw new NotImplementedException("[start]"); }
    }

    /// <summary>
    /// Keys of the monster type names, indexed by monster type.
    /// </summary>
    public eGameText[] Text_MonsterType
    {
        get { throw new NotImplementedException("[start]"); }
    }

    /// <summary>
    /// Keys of the raid rating names, indexed by e_type_RaidRating.
    /// </summary>
    public eGameText[] Text_RaidRating
    {
        get { throw new NotImplementedException("[start]"); }
    }

    /// <summary>
    /// The text of key, formatted with args when any are given.
    /// </summary>
    public string GetText(eGameText key, params object[] args)
    {
        throw new NotImplementedException("[start]");
    }

    /// <summary>
    /// The text of the key at index in keys.
    /// </summary>
    public string GetText(eGameText[] keys, int index)
    {
        throw new NotImplementedException("[start]");
    }
}
