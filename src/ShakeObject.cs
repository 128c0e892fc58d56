using System;
using UnityEngine;

/// <summary>
/// Shakes its object (the battle HUD when the player is hurt).
/// </summary>
public class ShakeObject : MonoBehaviour
{
    public void CallShake()
    {
        throw new NotImplementedException("[battle]");
    }
}
