using UnityEngine;
using System;

/// <summary>
/// The icons of the three fighting heroes on the mission board: the UIHeroIconHandler2 objects
/// under go, in slot order.
/// </summary>
public class UIHeroIconBattleHandle
{
    private UIHeroIconHandler2[] mIcons;

    /// <summary>
    /// Called with the icon that was clicked.
    /// </summary>
    public Action<UIHeroIconHandle> onClickWithHandle;

    public UIHeroIconBattleHandle(GameObject go)
    {
        this.mIcons = go.GetComponentsInChildren<UIHeroIconHandler2>(true);

        foreach (UIHeroIconHandler2 it in this.mIcons)
        {
            UIHeroIconHandle _rHandle = it.handle;
            Utility.SetOnClick(_rHandle.btnIcon, () =>
            {
                if (this.onClickWithHandle != null)
                    this.onClickWithHandle(_rHandle);
            });
        }
    }

    /// <summary>
    /// Shows the heroes in slot order; a null entry is an empty slot.
    /// </summary>
    public void Display(GameHero[] heroArr)
    {
        for (int i = 0; i < this.mIcons.Length; i++)
        {
            this.mIcons[i].handle.Display(i < heroArr.Length ? heroArr[i] : null);
        }
    }
}
