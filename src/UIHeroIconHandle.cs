using UnityEngine;
using System;

/// <summary>
/// One hero icon: shows a hero's picture, job and level, and remembers the hero it shows.
/// </summary>
[Serializable]
public class UIHeroIconHandle
{
    public Transform transPivot;

    /// <summary>
    /// What the icon currently shows.
    /// </summary>
    public UIHeroIconHandle_CacheValue cacheValue = new UIHeroIconHandle_CacheValue();

    public void Display(GameHero hero)
    {
        throw new NotImplementedException("[home]");
    }
}
