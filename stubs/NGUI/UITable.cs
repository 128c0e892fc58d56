// Stand-in for NGUI's UITable (UI library): lays children out in rows and columns sized by their widgets.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Places the children (active ones, when hideInactive) top-down in rows of `columns` cells
/// (0: a single row). A cell is as wide as its column's widest widget and as tall as its row's
/// tallest, plus padding on each side; a child's size is that of its own UIWidget (none: 0 x 0).
/// </summary>
public class UITable : UIWidgetContainer
{
    public int columns = 0;
    public Vector2 padding = Vector2.zero;
    public bool hideInactive = true;

    public void Reposition()
    {
        List<Transform> children = new List<Transform>();
        foreach (Transform child in transform)
        {
            if (!hideInactive || child.gameObject.activeSelf)
                children.Add(child);
        }
        int perRow = columns > 0 ? columns : Mathf.Max(children.Count, 1);
        int rows = (children.Count + perRow - 1) / perRow;
        float[] colWidth = new float[perRow];
        float[] rowHeight = new float[rows];
        for (int i = 0; i < children.Count; i++)
        {
            UIWidget w = children[i].GetComponent<UIWidget>();
            if (w == null)
                continue;
            colWidth[i % perRow] = Mathf.Max(colWidth[i % perRow], w.width);
            rowHeight[i / perRow] = Mathf.Max(rowHeight[i / perRow], w.height);
        }
        float top = 0f;
        for (int row = 0; row < rows; row++)
        {
            float left = 0f;
            for (int col = 0; col < perRow && row * perRow + col < children.Count; col++)
            {
                Transform child = children[row * perRow + col];
                UIWidget w = child.GetComponent<UIWidget>();
                Vector2 pivot = w == null ? Vector2.zero : w.pivotOffset;
                float width = w == null ? 0f : w.width;
                float height = w == null ? 0f : w.height;
                child.localPosition = new Vector3(
                    left + padding.x + pivot.x * width,
                    -(top + padding.y) - (1f - pivot.y) * height,
                    child.localPosition.z);
                left += colWidth[col] + padding.x * 2f;
            }
            top += rowHeight[row] + padding.y * 2f;
        }
    }
}
