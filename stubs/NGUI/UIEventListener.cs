// Stand-in for NGUI's UIEventListener (UI library): per-object click delegate.
using System;
using UnityEngine;

/// <summary>Lets code subscribe to an object's clicks: the OnClick message calls onClick(gameObject).</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    [NonSerialized]
    public VoidDelegate onClick;

    /// <summary>The object's listener, added if it has none.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
            listener = go.AddComponent<UIEventListener>();
        return listener;
    }

    private void OnClick()
    {
        if (onClick != null)
            onClick(gameObject);
    }
}
