using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Base of the UI screen components: one-time start-up, click binding, icons, dialogs and view
/// switching shared by every handler.
/// </summary>
public class UIHandler : MonoBehaviour
{
    /// <summary>
    /// How a click callback is attached to a button.
    /// </summary>
    public enum eEventDelegateType
    {
        Delegate
    }

    /// <summary>
    /// Checks the handler's widgets; handlers override it to verify their own fields.
    /// </summary>
    public virtual void CheckUIObject()
    {
        throw new NotImplementedException("[start]");
    }

    /// <summary>
    /// Runs the start-up once. Returns true when it had already run, so overrides stop there.
    /// </summary>
    protected virtual bool DoStart()
    {
        throw new NotImplementedException("[start]");
    }

    protected void SetOnClick(Collider btn, Action onClick, eEventDelegateType type)
    {
        throw new NotImplementedException("[start]");
    }

    protected void SetTexture(UISprite sprite, int spriteID)
    {
        throw new NotImplementedException("[start]");
    }

    protected T AddComponent<T>(GameObject go) where T : Component
    {
        throw new NotImplementedException("[start]");
    }

    protected void DisplayMessageDialog(string text, string title)
    {
        throw new NotImplementedException("[start]");
    }

    public void SwitchView(eUIView view)
    {
        throw new NotImplementedException("[start]");
    }

    /// <summary>
    /// Loads the asset of each key into its object and calls onFinish with the dictionary when all
    /// are done.
    /// </summary>
    protected void UpdateGameObjects(Dictionary<int, GameObject> dicGO, Action<Dictionary<int, GameObject>> onFinish)
    {
        throw new NotImplementedException("[start]");
    }
}
