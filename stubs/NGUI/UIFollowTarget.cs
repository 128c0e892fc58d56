// Stand-in for the project's UIFollowTarget (UI library add-on): which object a HUD widget follows, and the offset.
using UnityEngine;

/// <summary>Keeps the target a HUD widget follows and the offset above it (following on screen is the battle HUD's).</summary>
public class UIFollowTarget : MonoBehaviour
{
    public Transform target;
    public Vector3 offset;
}
