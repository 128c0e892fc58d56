using UnityEngine;

/// <summary>
/// Camera rig of an effect that takes over the view while it plays.
/// </summary>
public class Lookat : MonoBehaviour
{
}
