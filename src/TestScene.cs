using UnityEngine;
using System;

/// <summary>
/// Test helper added to the main object when the city test setting is on.
/// </summary>
public class TestScene : MonoBehaviour
{
    void Start()
    {
        throw new NotImplementedException("[start]");
    }
}
