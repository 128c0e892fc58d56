using System;

/// <summary>
/// Plays the named UI animation groups.
/// </summary>
public class UIAnimationManager : Singleton<UIAnimationManager>
{
    public void PlayAnimationGroup(string groupName, bool forward)
    {
        throw new NotImplementedException("[start]");
    }
}
