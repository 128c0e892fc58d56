// Stand-in for NGUI's UIScrollView (UI library): a draggable panel's movement settings and scroll bars.
using UnityEngine;

/// <summary>
/// Scrolls the content of the UIPanel on the same object. ResetPosition moves the panel back to
/// where it was when the view woke (content at its start) and sets the scroll bars to 0.
/// </summary>
public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
        Unrestricted,
        Custom
    }

    public Movement movement = Movement.Horizontal;
    public Vector2 customMovement = new Vector2(1f, 0f);
    public UIProgressBar horizontalScrollBar;
    public UIProgressBar verticalScrollBar;

    private bool mHasStart;
    private Vector3 mStartPosition;
    private Vector2 mStartClipOffset;

    public UIPanel panel
    {
        get { return GetComponent<UIPanel>(); }
    }

    public bool canMoveHorizontally
    {
        get { return movement == Movement.Horizontal || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.x != 0f); }
    }

    public bool canMoveVertically
    {
        get { return movement == Movement.Vertical || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.y != 0f); }
    }

    private void Awake()
    {
        mHasStart = true;
        mStartPosition = transform.localPosition;
        UIPanel p = panel;
        mStartClipOffset = p == null ? Vector2.zero : p.clipOffset;
    }

    public void ResetPosition()
    {
        SpringPanel spring = GetComponent<SpringPanel>();
        if (spring != null)
            spring.enabled = false;
        if (mHasStart)
        {
            transform.localPosition = mStartPosition;
            UIPanel p = panel;
            if (p != null)
                p.clipOffset = mStartClipOffset;
        }
        if (horizontalScrollBar != null)
            horizontalScrollBar.value = 0f;
        if (verticalScrollBar != null)
            verticalScrollBar.value = 0f;
    }
}
