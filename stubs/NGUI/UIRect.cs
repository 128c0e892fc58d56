// Stand-in for NGUI's UIRect (UI library): base of widgets and panels, with cached object and anchor state.
using UnityEngine;

/// <summary>
/// A rectangle of the UI. Anchoring keeps its target and side offsets as state; layout from
/// anchors is not computed.
/// </summary>
public abstract class UIRect : MonoBehaviour
{
    public Transform anchorTarget;
    public int anchorLeft;
    public int anchorBottom;
    public int anchorRight;
    public int anchorTop;

    public GameObject cachedGameObject
    {
        get { return gameObject; }
    }

    public Transform cachedTransform
    {
        get { return transform; }
    }

    public void SetAnchor(GameObject go)
    {
        SetAnchor(go, 0, 0, 0, 0);
    }

    /// <summary>Anchors every side to the target's matching side with these pixel offsets.</summary>
    public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
    {
        anchorTarget = go == null ? null : go.transform;
        anchorLeft = left;
        anchorBottom = bottom;
        anchorRight = right;
        anchorTop = top;
    }
}
