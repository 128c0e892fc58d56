/*
 * Audio event installed on clips by ScriptableObjectCollect and played by AnimationEventSender,
 * which loads assetID and plays it as background music or as a sound effect.
 */
using UnityEngine;
using System;

[Serializable]
public class AudioEventData : AnimationEventData
{
    public int assetID;

    //是否為背景音樂(是的話會覆蓋目前的背景音樂)
    public bool isBackgroundMusic;

	public AudioEventData() {}

    public AudioEventData(int iAnimationID)
        : base(iAnimationID)
    {
        assetID = 0;
        isBackgroundMusic = false;
        eventType = eAnimationEventType.Audio;
    }

    public override string ToString()
    {
        // Produces, for example, 'Audio:12' for asset 12.
        return "Audio:" + assetID;
    }

    public override object Clone()
    {
        // The clone carries no combo event.
        AudioEventData myClone = new AudioEventData(animationID);
        myClone.comboTime = comboTime;
        myClone.time = time;
        myClone.assetID = assetID;
        myClone.isBackgroundMusic = isBackgroundMusic;

        return myClone;
    }
}
