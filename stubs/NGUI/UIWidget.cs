// Stand-in for NGUI's UIWidget (UI library): a sized, colored UI element.
using UnityEngine;

/// <summary>
/// A UI element of width x height pixels placed around its pivot, with a tint color.
/// </summary>
public class UIWidget : UIRect
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight
    }

    public Color color = Color.white;
    public int width = 100;
    public int height = 100;
    public Pivot pivot = Pivot.Center;

    /// <summary>Where the pivot sits in the rectangle: 0 is left/bottom, 1 is right/top.</summary>
    public Vector2 pivotOffset
    {
        get
        {
            int column = (int)pivot % 3;
            int row = (int)pivot / 3;
            return new Vector2(column * 0.5f, 1f - row * 0.5f);
        }
    }

    /// <summary>Corners in world space: bottom-left, top-left, top-right, bottom-right.</summary>
    public Vector3[] worldCorners
    {
        get
        {
            Vector2 offset = pivotOffset;
            float x0 = -offset.x * width;
            float y0 = -offset.y * height;
            float x1 = x0 + width;
            float y1 = y0 + height;
            Transform t = cachedTransform;
            return new Vector3[]
            {
                t.TransformPoint(new Vector3(x0, y0, 0f)),
                t.TransformPoint(new Vector3(x0, y1, 0f)),
                t.TransformPoint(new Vector3(x1, y1, 0f)),
                t.TransformPoint(new Vector3(x1, y0, 0f))
            };
        }
    }
}
