using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// A grid of reward item icons made from one cell template, under a title.
/// </summary>
[Serializable]
public class UIRewardIconGridHandle
{
    public UILabel labTitle;
    public UIGrid grid;
    public ItemIconAdapter cell;

    /// <summary>
    /// Called with the icon that was clicked.
    /// </summary>
    public Action<ItemIconAdapter> onClick;

    /// <summary>
    /// Shows one icon per item; a null title leaves the title empty.
    /// </summary>
    public void Display(string title, List<ActorItem> itemList)
    {
        Utility.setUILabelText(this.labTitle, title);

        ItemIconAdapter[] _icons = Utility.UpdateChildCount(this.grid, itemList.Count, this.cell);
        for (int i = 0; i < itemList.Count; i++)
        {
            ItemIconAdapter _rIcon = _icons[i];
            _rIcon.Display(itemList[i]);
            UIEventListener.Get(_rIcon.gameObject).onClick = (GameObject _iGo) =>
            {
                if (this.onClick != null)
                    this.onClick(_rIcon);
            };
        }
        this.grid.Reposition();
    }
}
