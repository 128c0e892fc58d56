using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Localized texts of the current language, looked up by eGameText key. The text table
/// (Resources/Tables/gametext.txt) has a header line, then one line per key:
/// key|simplified Chinese|traditional Chinese|English, the key spelled as in GameTextKey.KEY.
/// The table is read the first time a text of a language is asked for.
/// </summary>
public class GameText : Singleton<GameText>
{
    const string TEXT_TABLE_PATH = "Tables/gametext";
    const int MAX_FORMAT_ARGS = 8;

    // Index of each array = the value of the table column it names.
    // hero table job: 0 none, 1..5 the jobs.
    static readonly eGameText[] HERO_JOB = { eGameText.Undefined, eGameText.Job_Soldier, eGameText.Job_Berserker, eGameText.Job_Ranger, eGameText.Job_Mage, eGameText.Job_Assassin };
    // skill table skillweapon and item table type (e_type_item): 0 none, 1 use, 2 gem, then the weapons.
    static readonly eGameText[] ITEM_TYPE = { eGameText.Other, eGameText.Item_Use, eGameText.Gem, eGameText.Item_Weapon_Shoot, eGameText.Item_Weapon_OneHand, eGameText.Item_Weapon_TwoHand, eGameText.Item_Weapon_Bow, eGameText.Item_Weapon_Magic };
    // e_item_dmgtype: 0 none, 1 player (human), 2 monster, 3 demon.
    static readonly eGameText[] MONSTER_TYPE = { eGameText.Null, eGameText.Monster_Human, eGameText.Monster_Biology_Normal, eGameText.Monster_Biology_Magic };
    // e_type_RaidRating.
    static readonly eGameText[] RAID_RATING = { eGameText.Raid_Rating_D, eGameText.Raid_Rating_C, eGameText.Raid_Rating_B, eGameText.Raid_Rating_A, eGameText.Raid_Rating_S, eGameText.Raid_Rating_Backup1, eGameText.Raid_Rating_Backup2, eGameText.Raid_Rating_Backup3 };

    Dictionary<string, string> mTexts;
    e_type_language mLanguage;

    public eGameText[] Text_HeroJob
    {
        get { return HERO_JOB; }
    }

    public eGameText[] Text_ItemType
    {
        get { return ITEM_TYPE; }
    }

    public eGameText[] Text_MonsterType
    {
        get { return MONSTER_TYPE; }
    }

    public eGameText[] Text_RaidRating
    {
        get { return RAID_RATING; }
    }

    /// <summary>
    /// The text of key, formatted with args when any are given; a key missing from the table
    /// gives the key's name.
    /// </summary>
    public string GetText(eGameText key, params object[] args)
    {
        string name = KeyName(key);
        string text;
        if (!Texts().TryGetValue(name, out text))
        {
            text = name;
        }
        if (args == null || args.Length == 0)
        {
            return text;
        }

        // Format items past the given args read as empty (one text serves callers giving
        // fewer values); a text that is no valid format stays as it is.
        object[] padded = args;
        if (padded.Length < MAX_FORMAT_ARGS)
        {
            Array.Resize(ref padded, MAX_FORMAT_ARGS);
            for (int i = args.Length; i < padded.Length; i++)
            {
                padded[i] = string.Empty;
            }
        }
        try
        {
            return string.Format(text, padded);
        }
        catch (FormatException)
        {
            Debug.LogWarning("GameText: bad format in " + name);
            return text;
        }
    }

    /// <summary>
    /// The text of the key at index in keys; an index outside keys gives the index itself.
    /// </summary>
    public string GetText(eGameText[] keys, int index)
    {
        if (keys == null || index < 0 || index >= keys.Length)
        {
            return index.ToString();
        }
        return GetText(keys[index]);
    }

    static string KeyName(eGameText key)
    {
        string[] names = Singleton<GameTextKey>.Instance.KEY;
        int i = (int)key;
        return (i >= 0 && i < names.Length) ? names[i] : key.ToString();
    }

    /// <summary>
    /// The texts of SettingManager.Language, read again when the language changed.
    /// </summary>
    Dictionary<string, string> Texts()
    {
        if (mTexts != null && mLanguage == SettingManager.Language)
        {
            return mTexts;
        }
        mLanguage = SettingManager.Language;
        mTexts = new Dictionary<string, string>();

        TextAsset asset = Resources.Load(TEXT_TABLE_PATH, typeof(TextAsset)) as TextAsset;
        if (asset == null)
        {
            Debug.LogError("GameText: missing text table " + TEXT_TABLE_PATH);
            return mTexts;
        }

        int column = 1 + (int)mLanguage;
        StringReader reader = new StringReader(asset.text);
        reader.ReadLine();
        string line;
        while ((line = reader.ReadLine()) != null)
        {
            string[] cells = line.Split('|');
            if (cells.Length > column && cells[0].Length > 0)
            {
                // "\n" in the table is a line break.
                mTexts[cells[0]] = cells[column].Replace("\\n", "\n");
            }
        }
        return mTexts;
    }
}
