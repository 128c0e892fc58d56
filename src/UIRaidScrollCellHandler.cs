using UnityEngine;
using System;

/// <summary>
/// One mission cell of a difficulty grid. (Placeholder name: src never names this type.)
/// </summary>
public class UIRaidScrollCellHandler : MonoBehaviour
{
    public UILabel labName;

    /// <summary>
    /// Called with the cell's mission when the cell is activated.
    /// </summary>
    public Action<Raid> onActive;

    /// <summary>
    /// Turns the cell's toggle on.
    /// </summary>
    public void ActiveToggle()
    {
        throw new NotImplementedException("[home]");
    }
}
