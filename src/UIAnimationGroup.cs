using UnityEngine;
using System;

/// <summary>
/// Plays a group of UI tweens together, forward or in reverse, and reports when they finish.
/// </summary>
public class UIAnimationGroup : MonoBehaviour
{
    public event Action onFinish;

    public void PlayForward()
    {
        throw new NotImplementedException("[start]");
    }

    public void PlayReverse()
    {
        throw new NotImplementedException("[start]");
    }

    /// <summary>
    /// Plays in the direction opposite to the last one.
    /// </summary>
    public void Toggle()
    {
        throw new NotImplementedException("[start]");
    }
}
