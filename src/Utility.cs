using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Small helpers shared by the game: state bits, UI text and clicks, color markup, log strings,
/// XML lookups and asset swaps.
/// </summary>
public static class Utility
{
    #region 位元
    /// <summary>
    /// True when any bit of mask is set in state.
    /// </summary>
    public static bool IsBit(int state, int mask)
    {
        return (state & mask) != 0;
    }

    public static void SetBit(ref int state, int mask, bool value)
    {
        if (value)
            state |= mask;
        else
            state &= ~mask;
    }

    public static void SetBit(ref int state, int mask)
    {
        SetBit(ref state, mask, true);
    }

    /// <summary>
    /// value + add kept within [min, max], without int overflow.
    /// </summary>
    public static int SumValue(int value, int add, int min, int max)
    {
        long sum = (long)value + add;
        if (sum < min)
            return min;
        if (sum > max)
            return max;
        return (int)sum;
    }
    #endregion

    #region UI
    public static void setUILabelText(UILabel label, string text)
    {
        setUILabelText(label, text, true);
    }

    /// <summary>
    /// Sets the text of a label that may be missing. With encoding false, color markup in the
    /// text is shown as written (e.g. player-given names).
    /// </summary>
    public static void setUILabelText(UILabel label, string text, bool encoding)
    {
        if (label == null)
            return;
        label.supportEncoding = encoding;
        label.text = text;
    }

    /// <summary>
    /// The sprite of an icon id: atlas sprites are named by their id.
    /// </summary>
    public static void SetTexture(UISprite sprite, int icon)
    {
        if (sprite == null)
            return;
        sprite.spriteName = icon.ToString();
    }

    public static void SetOnClick(Collider button, Action onClick)
    {
        SetOnClick(button, onClick, UIHandler.eEventDelegateType.Delegate);
    }

    /// <summary>
    /// Replaces the click handler of the button: Delegate uses the object's UIEventListener,
    /// any other type the UIButton's onClick list. A null action only clears it.
    /// </summary>
    public static void SetOnClick(Collider button, Action onClick, UIHandler.eEventDelegateType type)
    {
        if (button == null)
            return;
        if (type == UIHandler.eEventDelegateType.Delegate)
        {
            UIEventListener listener = UIEventListener.Get(button.gameObject);
            if (onClick == null)
                listener.onClick = null;
            else
                listener.onClick = (GameObject go) => onClick();
        }
        else
        {
            UIButton uiButton = button.GetComponent<UIButton>();
            if (uiButton != null)
                SetEventDelegate(uiButton.onClick, onClick);
        }
    }

    /// <summary>
    /// Makes the action the only entry of the list; null empties it.
    /// </summary>
    public static void SetEventDelegate(List<EventDelegate> list, Action action)
    {
        list.Clear();
        if (action != null)
            list.Add(new EventDelegate(action.Invoke));
    }

    /// <summary>
    /// Makes parent hold exactly count children with a T: existing ones are reused in order (and
    /// shown), missing ones are cloned from prefab, extra ones are destroyed. The prefab itself is
    /// never counted or changed.
    /// </summary>
    public static T[] UpdateChildCount<T>(UIWidgetContainer parent, int count, T prefab) where T : Component
    {
        Transform root = parent.transform;
        List<T> children = new List<T>();
        for (int i = 0; i < root.childCount; i++)
        {
            T child = root.GetChild(i).GetComponent<T>();
            if (child != null && child != prefab)
                children.Add(child);
        }

        for (int i = children.Count - 1; i >= count; i--)
        {
            // Detached first, so a Reposition in this frame no longer sees it.
            GameObject extra = children[i].gameObject;
            extra.transform.parent = null;
            Object.Destroy(extra);
            children.RemoveAt(i);
        }

        while (children.Count < count)
        {
            GameObject go = NGUITools.AddChild(root.gameObject, prefab.gameObject);
            children.Add(go.GetComponent<T>());
        }

        for (int i = 0; i < children.Count; i++)
            children[i].gameObject.SetActive(true);
        return children.ToArray();
    }
    #endregion

    #region 顏色
    /// <summary>
    /// NGUI color markup: [rrggbb]text[-].
    /// </summary>
    public static string makeColorString(string text, string colorHex)
    {
        return "[" + colorHex + "]" + text + "[-]";
    }

    public static string makeColorString(string text, int rgb)
    {
        return makeColorString(text, (rgb & 0xFFFFFF).ToString("x6"));
    }

    /// <summary>
    /// The builder's text with each non-empty line colored on its own, so blank lines stay
    /// blank. The builder is not changed.
    /// </summary>
    public static string makeColorString(StringBuilder sb, string colorHex)
    {
        string[] lines = sb.ToString().Split('\n');
        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i].Length > 0)
                lines[i] = makeColorString(lines[i], colorHex);
        }
        return string.Join("\n", lines);
    }
    #endregion

    #region 文字
    public static bool isNullText(string text)
    {
        return string.IsNullOrEmpty(text);
    }

    /// <summary>
    /// The bytes read as UTF-8 text.
    /// </summary>
    public static string ToString(byte[] bytes)
    {
        return Encoding.UTF8.GetString(bytes);
    }

    /// <summary>
    /// Milliseconds since 1970-01-01 UTC, like the server's clock.
    /// </summary>
    public static long CurrentTimeMillis
    {
        get { return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds; }
    }

    public static string GetByteArrayStr(byte[] bytes)
    {
        if (bytes == null)
            return "null";
        return "[" + string.Join(",", bytes) + "]";
    }

    public static string GetIntArrayStr(int[] values)
    {
        if (values == null)
            return "null";
        return "[" + string.Join(",", values) + "]";
    }

    public static string GetIntListStr(List<int> values)
    {
        if (values == null)
            return "null";
        return "[" + string.Join(",", values) + "]";
    }

    /// <summary>
    /// Items as itemID x count.
    /// </summary>
    public static string GetActorItemListStr(List<ActorItem> items)
    {
        if (items == null)
            return "null";
        StringBuilder sb = new StringBuilder("[");
        for (int i = 0; i < items.Count; i++)
        {
            if (i > 0)
                sb.Append(",");
            if (items[i] == null)
                sb.Append("null");
            else
                sb.Append(items[i].ItemID + "x" + items[i].Count);
        }
        return sb.Append("]").ToString();
    }
    #endregion

    #region XML
    /// <summary>
    /// The attribute's value, or null when the node or attribute is missing.
    /// </summary>
    public static string Attribute(XMLNode node, string name)
    {
        if (node == null)
            return null;
        return node["@" + name] as string;
    }

    /// <summary>
    /// The first element along a '/' path of element names, e.g. "Setup/Public"; null when a step
    /// is missing.
    /// </summary>
    public static XMLNode SelectSingleNode(XMLNode root, string path)
    {
        XMLNode node = root;
        foreach (string name in path.Split('/'))
        {
            if (node == null)
                return null;
            XMLNodeList list = node[name] as XMLNodeList;
            if (list == null || list.Count == 0)
                return null;
            node = list[0] as XMLNode;
        }
        return node;
    }
    #endregion

    #region 戰鬥
    /// <summary>
    /// Commands that bring actors into a battle, so their parts are created rather than updated.
    /// </summary>
    public static bool IsBattleStartCmd(Proto_JavaNet.CmdCode cmd)
    {
        return cmd == Proto_JavaNet.CmdCode.BATTLE_ENTER_ROOM
            || cmd == Proto_JavaNet.CmdCode.BATTLE_ENTER_BATTLE
            || cmd == Proto_JavaNet.CmdCode.BATTLE_ROLE_ENTER
            || cmd == Proto_JavaNet.CmdCode.BATTLE_START;
    }

    /// <summary>
    /// Appends every item of other to list.
    /// </summary>
    public static void LinkTwoList<T>(List<T> list, List<T> other)
    {
        if (other != null)
            list.AddRange(other);
    }

    public static IEnumerator WaitForSecondsToDoSomething(float seconds, Action action)
    {
        yield return new WaitForSeconds(seconds);
        if (action != null)
            action();
    }
    #endregion

    #region 素材
    /// <summary>
    /// Loads the sound asset; the callback gets null when it is missing or not a sound.
    /// </summary>
    public static void LoadAudioClip(int assetID, Action<AudioClip> onLoaded)
    {
        Singleton<AssetManager>.Instance.LoadObject(assetID, (int iID, Object iObject, object iData) =>
        {
            if (onLoaded != null)
                onLoaded(iObject as AudioClip);
        });
    }

    /// <summary>
    /// Loads the asset and places a copy where oldObject is (same parent and local transform).
    /// The callback gets the copy, or null when the asset is missing; oldObject is left alone
    /// (see OnUpdateGameObjectFinish).
    /// </summary>
    public static void UpdateGameObject(int assetID, GameObject oldObject, Action<GameObject> onFinish)
    {
        Singleton<AssetManager>.Instance.LoadObject(assetID, (int iID, Object iObject, object iData) =>
        {
            GameObject go = null;
            if (iObject != null)
                go = Object.Instantiate(iObject) as GameObject;
            if (go != null && oldObject != null)
            {
                Transform t = go.transform;
                Transform old = oldObject.transform;
                t.parent = old.parent;
                t.localPosition = old.localPosition;
                t.localRotation = old.localRotation;
                t.localScale = old.localScale;
                go.layer = oldObject.layer;
            }
            if (onFinish != null)
                onFinish(go);
        });
    }

    /// <summary>
    /// Swaps in the new object from UpdateGameObject: the old one is destroyed. A null new object
    /// keeps the old one.
    /// </summary>
    public static void OnUpdateGameObjectFinish(ref GameObject current, GameObject newObject)
    {
        if (newObject == null)
            return;
        if (current != null && current != newObject)
            Singleton<AssetManager>.Instance.Destroy(current);
        current = newObject;
    }
    #endregion
}
