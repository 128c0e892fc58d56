/*
 * Camera shake event data whose duration, x and y amplitude and gap AnimationEventSender copies
 * onto a CameraShake component when the event fires.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraShakeEventData : AnimationEventData
{
    public float shaketime = 1.0f;       //震動時間
    public float degreeX = 1.0f;         //x軸震動幅度
    public float degreeY = 1.0f;         //y軸震動幅度
    public int shakeGap = 1;            //震動顧及

	public CameraShakeEventData() {}

    public CameraShakeEventData(int iAnimationID)  : base(iAnimationID)
    {
        eventType = eAnimationEventType.CameraShake;
    }

    public override string ToString()
    {
        // With the defaults this yields 'CameraShake:1:1:1:1'.
        return "CameraShake:" + shaketime + ":" + degreeX + ":" + degreeY + ":" + shakeGap;
    }

    public override object Clone()
    {
        // Copies every field except the combo event, which the ID constructor leaves null.
        CameraShakeEventData myClone = new CameraShakeEventData(animationID);
        myClone.comboTime = comboTime;
        myClone.time = time;
        myClone.shaketime = shaketime;
        myClone.degreeX = degreeX;
        myClone.degreeY = degreeY;
        myClone.shakeGap = shakeGap;
        return myClone;
    }

}
