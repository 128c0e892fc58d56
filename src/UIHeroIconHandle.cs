using UnityEngine;
using System;

/// <summary>
/// One hero icon: shows a hero's picture, name and level, and remembers the hero it shows.
/// </summary>
[Serializable]
public class UIHeroIconHandle
{
    public Transform transPivot;
    public Collider btnIcon;
    public UISprite spIcon;
    public UILabel labName;
    public UILabel labLevel;

    /// <summary>
    /// What the icon currently shows.
    /// </summary>
    public UIHeroIconHandle_CacheValue cacheValue = new UIHeroIconHandle_CacheValue();

    /// <summary>
    /// Shows the hero; null shows an empty slot.
    /// </summary>
    public void Display(GameHero hero)
    {
        this.cacheValue.gameHero = hero;

        if (hero == null)
        {
            this.spIcon.spriteName = string.Empty;
            Utility.setUILabelText(this.labName, string.Empty);
            Utility.setUILabelText(this.labLevel, string.Empty);
            return;
        }

        Utility.SetTexture(this.spIcon, hero.GetIcon());
        Utility.setUILabelText(this.labName, hero.GetName());
        Utility.setUILabelText(this.labLevel, Singleton<GameText>.Instance.GetText(eGameText.LEVEL, hero.Level));
    }
}
