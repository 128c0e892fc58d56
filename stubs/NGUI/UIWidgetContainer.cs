// Stand-in for NGUI's UIWidgetContainer (UI library): base of scripts that hold widgets.
using UnityEngine;

/// <summary>Marks a script that contains widgets (buttons, bars, grids, tables, toggles).</summary>
public abstract class UIWidgetContainer : MonoBehaviour
{
}
