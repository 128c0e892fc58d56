using UnityEngine;
using System;

/// <summary>
/// One mission cell of a difficulty grid: the mission's name and best rating. A click on it (its
/// collider) activates it.
/// </summary>
public class UIRaidScrollCellHandler : MonoBehaviour
{
    public UILabel labName;
    public UILabel labRating;

    /// <summary>
    /// Called with the cell's mission when the cell is activated.
    /// </summary>
    public Action<Raid> onActive;

    private Raid mRaid;

    public void Display(Raid raid)
    {
        this.mRaid = raid;
        this.gameObject.name = "raid" + raid.RaidID;
        Utility.setUILabelText(this.labName, raid.RaidName);
        // The rating shows only once the mission has been completed.
        Utility.setUILabelText(this.labRating, raid.isComplete ? Singleton<GameText>.Instance.GetText(Singleton<GameText>.Instance.Text_RaidRating, (int)raid.Rating) : string.Empty);
    }
    //-------------------------------------------------

    /// <summary>
    /// Activates the cell: its mission is chosen.
    /// </summary>
    public void ActiveToggle()
    {
        if (this.onActive != null)
            this.onActive(this.mRaid);
    }
    //-------------------------------------------------

    void OnClick()
    {
        this.ActiveToggle();
    }
}
