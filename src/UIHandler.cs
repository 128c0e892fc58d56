using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;
using Object = UnityEngine.Object;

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

    bool mIsStarted;

    void Start()
    {
        DoStart();
    }

    /// <summary>
    /// Checks the handler's widgets: warns of each public widget or object field left empty.
    /// Handlers override it to verify their own fields.
    /// </summary>
    public virtual void CheckUIObject()
    {
        foreach (FieldInfo field in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (!typeof(Object).IsAssignableFrom(field.FieldType))
            {
                continue;
            }
            Object value = field.GetValue(this) as Object;
            if (value == null)
            {
                Debug.LogWarning(GetType().Name + "." + field.Name + " is not set");
            }
        }
    }

    /// <summary>
    /// Runs the start-up once. Returns true when it had already run, so overrides stop there.
    /// </summary>
    protected virtual bool DoStart()
    {
        if (mIsStarted)
        {
            return true;
        }
        mIsStarted = true;
        CheckUIObject();
        return false;
    }

    protected void SetOnClick(Collider btn, Action onClick, eEventDelegateType type)
    {
        Utility.SetOnClick(btn, onClick, type);
    }

    protected void SetTexture(UISprite sprite, int spriteID)
    {
        Utility.SetTexture(sprite, spriteID);
    }

    /// <summary>
    /// The component T of go, added when it has none.
    /// </summary>
    protected T AddComponent<T>(GameObject go) where T : Component
    {
        T component = go.GetComponent<T>();
        if (component == null)
        {
            component = go.AddComponent<T>();
        }
        return component;
    }

    /// <summary>
    /// Shows a notice with an OK button; a title goes on the line above the text.
    /// </summary>
    protected void DisplayMessageDialog(string text, string title)
    {
        string message = string.IsNullOrEmpty(title) ? text : title + "\n" + text;
        Singleton<UIManager>.Instance.DisplayNotice(message, UIManager.MESSAGE_DIALOG_NAME);
    }

    public void SwitchView(eUIView view)
    {
        Singleton<UIManager>.Instance.SwitcView(view);
    }

    /// <summary>
    /// Loads the asset of each key in place of its object (the old object is destroyed) and
    /// calls onFinish with the dictionary of the new objects when all are done. A key whose asset
    /// is missing keeps its old object.
    /// </summary>
    protected void UpdateGameObjects(Dictionary<int, GameObject> dicGO, Action<Dictionary<int, GameObject>> onFinish)
    {
        Dictionary<int, GameObject> result = new Dictionary<int, GameObject>(dicGO);
        int left = result.Count;
        if (left == 0)
        {
            if (onFinish != null)
            {
                onFinish(result);
            }
            return;
        }

        foreach (int assetID in new List<int>(result.Keys))
        {
            int id = assetID;
            Utility.UpdateGameObject(id, result[id], delegate(GameObject newObject)
            {
                GameObject current = result[id];
                Utility.OnUpdateGameObjectFinish(ref current, newObject);
                result[id] = current;
                left--;
                if (left == 0 && onFinish != null)
                {
                    onFinish(result);
                }
            });
        }
    }
}
