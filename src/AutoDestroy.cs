using UnityEngine;
using System;

/// <summary>
/// Destroys its game object delayTime seconds after it starts, fading it out first when fadout is
/// set.
/// </summary>
public class AutoDestroy : MonoBehaviour
{
    public float delayTime;
    public bool fadout;

    void Start()
    {
        throw new NotImplementedException("[start]");
    }
}
