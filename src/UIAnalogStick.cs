using UnityEngine;

/// <summary>
/// On-screen analog stick of the battle HUD: pressing it puts it in use, dragging pushes its head
/// (up to RADIUS pixels from the centre), releasing lets it go back.
/// </summary>
public class UIAnalogStick : MonoBehaviour
{
    public const float RADIUS = 100f;

    /// <summary>
    /// Whether the stick is in use.
    /// </summary>
    public bool enableAnalogStick;

    private Vector2 mDrag;

    /// <summary>
    /// Direction the stick is pushed (x right, y up), 1 long at the rim.
    /// </summary>
    public Vector2 headShift
    {
        get { return mDrag.magnitude > RADIUS ? mDrag.normalized : mDrag * (1f / RADIUS); }
    }

    void OnPress(bool isPressed)
    {
        enableAnalogStick = isPressed;
        mDrag = Vector2.zero;
    }

    void OnDrag(Vector2 delta)
    {
        mDrag += delta;
    }
}
