using System;
using UnityEngine;

/// <summary>
/// Turns a role toward a rotation at a given speed; enabled while a turn runs.
/// </summary>
public class RotateController : MonoBehaviour
{
    /// <summary>
    /// Raised when a turn starts.
    /// </summary>
    public event Action startRotate;

    /// <summary>
    /// Raised when a turn ends.
    /// </summary>
    public event Action endRotate;

    public void Run(Quaternion iTo, float speed)
    {
        throw new NotImplementedException("[roles]");
    }

    public void Stop()
    {
        throw new NotImplementedException("[roles]");
    }
}
