using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays the UI animation groups by name (the name of the group's game object).
/// </summary>
public class UIAnimationManager : Singleton<UIAnimationManager>
{
    List<UIAnimationGroup> mGroups = new List<UIAnimationGroup>();

    public void PlayAnimationGroup(string groupName, bool forward)
    {
        bool found = false;
        foreach (UIAnimationGroup group in mGroups.ToArray())
        {
            if (group != null && group.name == groupName)
            {
                found = true;
                if (forward)
                {
                    group.PlayForward();
                }
                else
                {
                    group.PlayReverse();
                }
            }
        }
        if (!found)
        {
            Debug.LogWarning("UIAnimationManager: no animation group " + groupName);
        }
    }

    /// <summary>
    /// A group joins when it wakes and leaves when it is destroyed.
    /// </summary>
    public void Register(UIAnimationGroup group)
    {
        if (!mGroups.Contains(group))
        {
            mGroups.Add(group);
        }
    }

    public void Unregister(UIAnimationGroup group)
    {
        mGroups.Remove(group);
    }
}
