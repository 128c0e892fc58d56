using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Effect, sound and camera-shake events of one motion (animation clip) of a model.
/// </summary>
[Serializable]
public class MotionEventCollection
{
    [SerializeField]
    public string motionName;

    [SerializeField]
    public List<EffectEventData> effectEventDatas;

    [SerializeField]
    public List<AudioEventData> audioEventDatas;

    [SerializeField]
    public List<CameraShakeEventData> cameraShakeEventDatas;
}
