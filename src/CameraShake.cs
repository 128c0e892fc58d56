using System;
using UnityEngine;

/// <summary>
/// Shakes the camera it is added to.
/// </summary>
public class CameraShake : MonoBehaviour
{
    /// <summary>
    /// Shake time.
    /// </summary>
    public float shaketime;
    /// <summary>
    /// Shake amplitude on x.
    /// </summary>
    public float degreeX;
    /// <summary>
    /// Shake amplitude on y.
    /// </summary>
    public float degreeY;
    /// <summary>
    /// Gap between shakes.
    /// </summary>
    public int shakeGap;

    public void StartShake()
    {
        throw new NotImplementedException("[roles]");
    }
}
