/*
 * Asset holding per-motion lists of audio, effect and camera shake events.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class EventDataCollection : ScriptableObject
{
    [SerializeField]
    public List<MotionEventCollection> motionEvents;
}
