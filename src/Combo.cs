using System;
using System.Collections.Generic;

/// <summary>
/// A skill's chain of animations and timed events (attacks, shifts, emitters...), read from the
/// combo tables.
/// </summary>
public class Combo
{
    public int ComboID { get; private set; }
    public int FirstAnimeID { get; private set; }
    public int EndAnimeID { get; private set; }

    /// <summary>
    /// Length of the combo in seconds.
    /// </summary>
    public float ComboTime { get; private set; }

    /// <summary>
    /// Time after which the combo may be broken off; 0 or less for never.
    /// </summary>
    public int BreakTime { get; private set; }

    public List<ComboEventBase> ComboEventList { get; private set; }

    /// <summary>
    /// The colliders of the combo's first attack event.
    /// </summary>
    public List<ModelCollider> GetFirstAttackColliderList()
    {
        throw new NotImplementedException("[model]");
    }

    /// <summary>
    /// Builds every combo from the combo tables.
    /// </summary>
    public static void InitAllComboList()
    {
        throw new NotImplementedException("[model]");
    }

    public static Combo GetComboByID(int id)
    {
        throw new NotImplementedException("[model]");
    }
}
