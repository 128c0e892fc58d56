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

    public UIToggle toggle;
    public UILabel labTitle;
    // The cells' grid, opened and closed by the tween on the same object.
    public UIGrid grid;
    public UITweener tween;
    public UIRaidScrollCellHandler cell;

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
        get { return this.toggle.value; }
    }

    /// <summary>
    /// Direction of the last popup animation: true when opening.
    /// </summary>
    public bool animCurForward { get; private set; }

    /// <summary>
    /// Shows the difficulty's name and one cell per mission, in the list's order.
    /// </summary>
    public void Display(e_type_RaidDifficulty difficulty, List<Raid> raidList)
    {
        this.gameObject.name = difficulty.ToString();
        Utility.setUILabelText(this.labTitle, Singleton<GameText>.Instance.GetText((eGameText)((int)eGameText.Raid_Diffi_D + (int)difficulty)));
        this.toggle.group = this.toggleGroup;
        Utility.SetEventDelegate(this.toggle.onChange, () => { if (this.onToggle != null) this.onToggle(this); });
        Utility.SetEventDelegate(this.tween.onFinished, this.OnPopupFinish);

        UIRaidScrollCellHandler[] _cells = Utility.UpdateChildCount(this.grid, raidList.Count, this.cell);
        this.mCellList.Clear();
        for (int i = 0; i < raidList.Count; i++)
        {
            _cells[i].Display(raidList[i]);
            this.mCellList.Add(raidList[i], _cells[i]);
        }
        this.grid.Reposition();
    }
    //-------------------------------------------------

    /// <summary>
    /// Turns the header toggle on.
    /// </summary>
    public void ActiveToggle()
    {
        this.toggle.value = true;
    }
    //-------------------------------------------------

    /// <summary>
    /// Opens (true) or closes (false) the mission cells.
    /// </summary>
    public void PlayPopup(bool forward)
    {
        this.animCurForward = forward;
        if (forward)
            this.tween.gameObject.SetActive(true);
        this.tween.Play(forward);
    }
    //-------------------------------------------------

    void OnPopupFinish()
    {
        // A closed grid hides its cells.
        if (!this.animCurForward)
            this.tween.gameObject.SetActive(false);

        if (this.onAnimFinish != null)
            this.onAnimFinish();
    }
}
