// Stand-in for NGUI's UIProgressBar, UISlider and UIScrollBar (UI library): bars holding a 0..1 value.
using UnityEngine;

/// <summary>A bar filled to value (0..1).</summary>
public class UIProgressBar : UIWidgetContainer
{
    [SerializeField]
    private float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set { mValue = Mathf.Clamp01(value); }
    }
}

/// <summary>A progress bar the user can drag.</summary>
public class UISlider : UIProgressBar
{
}

/// <summary>A slider showing a scroll position.</summary>
public class UIScrollBar : UISlider
{
}
