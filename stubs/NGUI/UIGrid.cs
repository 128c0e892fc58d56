// Stand-in for NGUI's UIGrid (UI library): lays children out in fixed-size cells.
using UnityEngine;

/// <summary>
/// Places the children (active ones, when hideInactive) in cells of cellWidth x cellHeight, in
/// child order, maxPerLine to a line (0: one line). Setting repositionNow lays them out on the
/// next Update.
/// </summary>
public class UIGrid : UIWidgetContainer
{
    public enum Arrangement
    {
        Horizontal,
        Vertical
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public int maxPerLine = 0;
    public bool hideInactive = true;
    public bool repositionNow = false;

    private void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    public void Reposition()
    {
        int x = 0;
        int y = 0;
        foreach (Transform child in transform)
        {
            if (hideInactive && !child.gameObject.activeSelf)
                continue;
            float z = child.localPosition.z;
            child.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, z)
                : new Vector3(cellWidth * y, -cellHeight * x, z);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }
    }
}
