// Stand-in for NGUI's UIToggle (UI library): on/off switch, exclusive within a group.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A checkbox or radio button. Toggles sharing a non-zero group are exclusive: turning one on
/// turns the others off. Enabled toggles are listed for GetActiveToggle.
/// </summary>
public class UIToggle : UIWidgetContainer
{
    private static readonly List<UIToggle> sList = new List<UIToggle>();

    public int group;

    [SerializeField]
    private bool mIsActive;

    public bool value
    {
        get { return mIsActive; }
        set
        {
            if (value && group != 0)
            {
                foreach (UIToggle other in sList.ToArray())
                {
                    if (other != null && other != this && other.group == group)
                        other.mIsActive = false;
                }
            }
            mIsActive = value;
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

    private void OnEnable()
    {
        sList.Add(this);
    }

    private void OnDisable()
    {
        sList.Remove(this);
    }
}
