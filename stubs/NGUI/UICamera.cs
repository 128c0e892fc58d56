// Stand-in for NGUI's UICamera (UI library): delivers clicks, presses and drags to UI objects, as its raycast from the UI camera would.
using UnityEngine;

/// <summary>
/// The event part of the UI camera, without a camera: a click goes to an object directly.
/// </summary>
public static class UICamera
{
    /// <summary>Whether the object is active in the scene and has an enabled collider, so a click can hit it.</summary>
    public static bool IsClickable(GameObject go)
    {
        if (go == null || !go.activeInHierarchy)
            return false;
        foreach (Collider c in go.GetComponents<Collider>())
        {
            if (c.enabled)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Clicks the object: sends it the OnClick message (which runs its UIEventListener.onClick,
    /// UIButton.onClick and UIToggle, and any game component's OnClick). False, with nothing sent,
    /// when it is not clickable.
    /// </summary>
    public static bool Click(GameObject go)
    {
        if (!IsClickable(go))
            return false;
        go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
        return true;
    }

    /// <summary>
    /// A touch goes down (true) on the object or comes up (false): sends it OnPress. False, with
    /// nothing sent, when it is not clickable.
    /// </summary>
    public static bool Press(GameObject go, bool isPressed)
    {
        if (!IsClickable(go))
            return false;
        go.SendMessage("OnPress", isPressed, SendMessageOptions.DontRequireReceiver);
        return true;
    }

    /// <summary>A pressed touch moves by delta pixels over the object: sends it OnDrag.</summary>
    public static bool Drag(GameObject go, Vector2 delta)
    {
        if (!IsClickable(go))
            return false;
        go.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
        return true;
    }
}
