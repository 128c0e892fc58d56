// Stand-in for NGUI's UIToggle (UI library): on/off switch, exclusive within a group.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A checkbox or radio button. Toggles sharing a non-zero group are exclusive: turning one on
/// (while it is enabled in the scene, or when it becomes so) turns the others of the group off.
/// Each change of value runs onChange. A click flips it; a click on the checked toggle of a group
/// leaves it on. Enabled toggles are listed for GetActiveToggle.
/// </summary>
public class UIToggle : UIWidgetContainer
{
    private static readonly List<UIToggle> sList = new List<UIToggle>();

    public int group;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField]
    private bool mIsActive;

    public bool value
    {
        get { return mIsActive; }
        set
        {
            if (value && sList.Contains(this))
                UncheckOthers();
            if (mIsActive == value)
                return;
            mIsActive = value;
            EventDelegate.Execute(onChange);
        }
    }

    /// <summary>The enabled toggle of the group that is on, or null.</summary>
    public static UIToggle GetActiveToggle(int group)
    {
        sList.RemoveAll(t => t == null);
        foreach (UIToggle t in sList)
        {
            if (t.group == group && t.mIsActive)
                return t;
        }
        return null;
    }

    private void UncheckOthers()
    {
        if (group == 0)
            return;
        foreach (UIToggle other in sList.ToArray())
        {
            if (other != null && other != this && other.group == group)
                other.value = false;
        }
    }

    private void OnEnable()
    {
        sList.Add(this);
        if (mIsActive)
            UncheckOthers();
    }

    private void OnDisable()
    {
        sList.Remove(this);
    }

    private void OnClick()
    {
        if (enabled && !(mIsActive && group != 0))
            value = !mIsActive;
    }
}
