using UnityEngine;
using System;

/// <summary>
/// The icons of the three fighting heroes on the mission board.
/// </summary>
public class UIHeroIconBattleHandle
{
    private GameObject go;

    /// <summary>
    /// Called with the icon that was clicked.
    /// </summary>
    public Action<UIHeroIconHandle> onClickWithHandle;

    public UIHeroIconBattleHandle(GameObject go)
    {
        this.go = go;
    }

    /// <summary>
    /// Shows the heroes in slot order; a null entry is an empty slot.
    /// </summary>
    public void Display(GameHero[] heroArr)
    {
        throw new NotImplementedException("[home]");
    }
}
