// Stand-in for NGUI's UIPanel (UI library): a widget container that may clip to a rectangle.
using UnityEngine;

/// <summary>
/// Groups widgets. With clipping on, only what lies inside baseClipRegion (center x, y and size
/// z, w in local pixels, moved by clipOffset) shows; without it the whole screen does.
/// </summary>
public class UIPanel : UIRect
{
    public enum Clipping
    {
        None,
        SoftClip
    }

    public Clipping clipping = Clipping.None;
    public Vector4 baseClipRegion = new Vector4(0f, 0f, 300f, 200f);
    public Vector2 clipOffset = Vector2.zero;

    /// <summary>Corners of the visible area in world space: bottom-left, top-left, top-right, bottom-right.</summary>
    public Vector3[] worldCorners
    {
        get
        {
            float minX, minY, maxX, maxY;
            GetLocalArea(out minX, out minY, out maxX, out maxY);
            Transform t = cachedTransform;
            return new Vector3[]
            {
                t.TransformPoint(new Vector3(minX, minY, 0f)),
                t.TransformPoint(new Vector3(minX, maxY, 0f)),
                t.TransformPoint(new Vector3(maxX, maxY, 0f)),
                t.TransformPoint(new Vector3(maxX, minY, 0f))
            };
        }
    }

    /// <summary>Whether any part of the widget lies inside the visible area.</summary>
    public bool IsVisible(UIWidget w)
    {
        if (w == null)
            return false;
        if (clipping == Clipping.None)
            return true;
        float minX, minY, maxX, maxY;
        GetLocalArea(out minX, out minY, out maxX, out maxY);
        float wMinX = float.MaxValue, wMinY = float.MaxValue, wMaxX = float.MinValue, wMaxY = float.MinValue;
        foreach (Vector3 corner in w.worldCorners)
        {
            Vector3 p = cachedTransform.InverseTransformPoint(corner);
            wMinX = Mathf.Min(wMinX, p.x);
            wMinY = Mathf.Min(wMinY, p.y);
            wMaxX = Mathf.Max(wMaxX, p.x);
            wMaxY = Mathf.Max(wMaxY, p.y);
        }
        return wMaxX >= minX && wMinX <= maxX && wMaxY >= minY && wMinY <= maxY;
    }

    private void GetLocalArea(out float minX, out float minY, out float maxX, out float maxY)
    {
        float cx = 0f, cy = 0f, w = Screen.width, h = Screen.height;
        if (clipping != Clipping.None)
        {
            cx = baseClipRegion.x + clipOffset.x;
            cy = baseClipRegion.y + clipOffset.y;
            w = baseClipRegion.z;
            h = baseClipRegion.w;
        }
        minX = cx - w * 0.5f;
        maxX = cx + w * 0.5f;
        minY = cy - h * 0.5f;
        maxY = cy + h * 0.5f;
    }
}
