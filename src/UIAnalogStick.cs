using System;
using UnityEngine;

/// <summary>
/// On-screen analog stick of the battle HUD.
/// </summary>
public class UIAnalogStick : MonoBehaviour
{
    /// <summary>
    /// Whether the stick is in use.
    /// </summary>
    public bool enableAnalogStick;

    /// <summary>
    /// Direction the stick is pushed (x right, y up).
    /// </summary>
    public Vector2 headShift
    {
        get { throw new NotImplementedException("[battle]"); }
    }
}
