/*
 * Installs the animation events listed in eventDataCollection onto this object's clips through its
 * AnimationEventSender, spread over frames. Awake starts the installer through ScriptThread. The
 * installer registers with the battle manager, installs the events, sets isInitFinish and then
 * reports back. OnDestroy stops the installer.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

//Object Link to AnimationEventSender for AnimationController
[RequireComponent(typeof(AnimationEventSender))]
public class ScriptableObjectCollect : MonoBehaviour {

    //MotionName collect
    public MotionNamePair modelMotionNameData = null;

    //Animation events
    public EventDataCollection eventDataCollection = null;

    //Model collider from game server
    public BodyColliderCollect bodyColliderCollect = null;

    //Camera event
    public List<CameraSettings> cameraSettings = null;

    //Is the new animation event collection initial done?
    public bool isInitFinish = false;

    //Initial worker
    IEnumerator InitWorker = null;

	void Awake()
    {
        //Load event collect async
        InitWorker = InstallAnimationClipEvent();
        ScriptThread.Start(InitWorker);
	}

    public IEnumerator InstallAnimationClipEvent()
    {
        // Without a battle manager nothing is installed and isInitFinish stays false.
        if (GameWorld.GlobalBattleManager == null)
            yield break;
        
        if(GameWorld.GlobalBattleManager != null)
            GameWorld.GlobalBattleManager.WaitForFinishedLoading(this);
        
        isInitFinish = false;
        // RequireComponent normally supplies the sender; adding one here covers the case where it
        // is missing.
        AnimationEventSender _AnimationEventSender = GetComponent<AnimationEventSender>();
        if (_AnimationEventSender == null)
        {
            _AnimationEventSender = gameObject.AddComponent<AnimationEventSender>();
        }

        //Load event async
        yield return ScriptThread.Start(InstallAnimationClipEvent(_AnimationEventSender));

        // Set only after every event has been added, and followed by the FinishedLoading report
        // that matches the WaitForFinishedLoading call above.
        isInitFinish = true;
        if(GameWorld.GlobalBattleManager != null)
            GameWorld.GlobalBattleManager.FinishedLoading(this);
    }

    //Load event and skill list to skill manager
    private IEnumerator InstallAnimationClipEvent(AnimationEventSender iSender)
    {
        // eventDataCollection must be assigned. Each motion's events go in as audio, then effect,
        // then camera shake, all with combo index -1. The loop yields one frame after each event,
        // so 30 events take 30 frames.
        foreach (MotionEventCollection _Collection in eventDataCollection.motionEvents)
        {
            if (_Collection.audioEventDatas != null)
            {
                foreach (AudioEventData _AudioEvent in _Collection.audioEventDatas)
                {
                    iSender.AddAnimationEvent(_Collection.motionName, _AudioEvent);
                    yield return null;
                }
            }

            if (_Collection.effectEventDatas != null)
            {
                foreach (EffectEventData _EffectEvent in _Collection.effectEventDatas)
                {
                    iSender.AddAnimationEvent(_Collection.motionName, _EffectEvent);
                    yield return null;
                }
            }

            if (_Collection.cameraShakeEventDatas != null)
            {
                foreach (CameraShakeEventData _CameraShakeEvent in _Collection.cameraShakeEventDatas)
                {
                    iSender.AddAnimationEvent(_Collection.motionName, _CameraShakeEvent);
                    yield return null;
                }
            }
        }
    }

    void OnDestroy()
    {
        // Stops the installer so it does not keep running after this object is destroyed.
        if(InitWorker != null)
            ScriptThread.Stop(InitWorker);
    }
}
