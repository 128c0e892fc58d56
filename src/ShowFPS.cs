using UnityEngine;
using System;

/// <summary>
/// Shows the frame rate on screen.
/// </summary>
public class ShowFPS : MonoBehaviour
{
    void Update()
    {
        throw new NotImplementedException("[start]");
    }
}
