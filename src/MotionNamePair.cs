/*
 * Asset holding a model's hurt, hit and blood effect IDs and its list of state name pairs.
 */
using System.Collections.Generic;

using UnityEngine;

public class MotionNamePair : ScriptableObject
{
    [SerializeField]
    public int hurtEffectID;

    [SerializeField]
    public int hitEffectID;

    [SerializeField]
    public int bloodEffectID;

    [SerializeField]
    public List<StateNamePair> pairs = new List<StateNamePair>();

}
