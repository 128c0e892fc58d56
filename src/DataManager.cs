using UnityEngine;

/// <summary>
/// Player data kept on the device between runs (in PlayerPrefs).
/// </summary>
public static class DataManager
{
    const string KEY_GAME_START_COUNT = "GameStartCount";
    const string KEY_ENTER_BATTLE = "IsEnterBattle";

    /// <summary>
    /// How many times the game has started on this device, this start included.
    /// </summary>
    public static int GameStartCount
    {
        get { return PlayerPrefs.GetInt(KEY_GAME_START_COUNT, 0); }
    }

    /// <summary>
    /// The level of the player's guild; 0 before the guild exists.
    /// </summary>
    public static int GamePlayerLevel
    {
        get { return GameWorld.MyGuild == null ? 0 : GameWorld.MyGuild.Level; }
    }

    /// <summary>
    /// True once the player has entered a battle; the battle sets it.
    /// </summary>
    public static bool IsEnterBattle
    {
        get { return PlayerPrefs.GetInt(KEY_ENTER_BATTLE, 0) != 0; }
        set { PlayerPrefs.SetInt(KEY_ENTER_BATTLE, value ? 1 : 0); }
    }

    /// <summary>
    /// Counts one more start of the game.
    /// </summary>
    public static void CountGameStart()
    {
        PlayerPrefs.SetInt(KEY_GAME_START_COUNT, GameStartCount + 1);
    }
}
