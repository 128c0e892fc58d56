using UnityEngine;
using System;

/// <summary>
/// Maps an animation state name (eAnimationState) to the motion name of a model's clip.
/// </summary>
[Serializable]
public class StateNamePair
{
    [SerializeField]
    public string stateName;

    [SerializeField]
    public string motionName;
}
