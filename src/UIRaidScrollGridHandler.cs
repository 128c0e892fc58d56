using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The expandable list of the missions of one difficulty: a toggle header and one cell per
/// mission, popped open and closed by an animation.
/// </summary>
public class UIRaidScrollGridHandler : MonoBehaviour
{
    /// <summary>
    /// Toggle group shared by the headers of all difficulty grids.
    /// </summary>
    public int toggleGroup;

    public Action<UIRaidScrollGridHandler> onToggle;
    public Action onAnimFinish;

    private Dictionary<Raid, UIRaidScrollCellHandler> mCellList = new Dictionary<Raid, UIRaidScrollCellHandler>();

    public Dictionary<Raid, UIRaidScrollCellHandler> CellList
    {
        get { return mCellList; }
    }

    /// <summary>
    /// Whether the header toggle is on.
    /// </summary>
    public bool toggleValue
    {
        get { throw new NotImplementedException("[home]"); }
    }

    /// <summary>
    /// Direction of the last popup animation: true when opening.
    /// </summary>
    public bool animCurForward { get; private set; }

    public void Display(e_type_RaidDifficulty difficulty, List<Raid> raidList)
    {
        throw new NotImplementedException("[home]");
    }

    /// <summary>
    /// Turns the header toggle on.
    /// </summary>
    public void ActiveToggle()
    {
        throw new NotImplementedException("[home]");
    }

    /// <summary>
    /// Opens (true) or closes (false) the mission cells.
    /// </summary>
    public void PlayPopup(bool forward)
    {
        throw new NotImplementedException("[home]");
    }
}
