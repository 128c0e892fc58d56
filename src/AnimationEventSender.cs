/*
 * Installs animation events on the clips of this object's Animator and dispatches them when they
 * fire, and separately replays registered combos by time. Clip events reach
 * InvokeAnimationClipEvent with an EventParameter. VFX, audio and camera shake events are handled
 * here, and every other type goes to receiveEvent subscribers with its combo index. AddCombo
 * registers combos under their first animation ID. FireCombo queues the chosen combo's events, and
 * a coroutine advances a millisecond timer each frame, passing each due event to receiveEvent
 * after the implicit conversion to AnimationEventData.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AnimationEventSender : MonoBehaviour
{
    /// <summary>
    /// Used to enumerate the controller's clips by name; Awake must have run before any clip
    /// lookup.
    /// </summary>
    private AnimatorOverrideController mAOC;
    /// <summary>
    /// Pending events of the current combo in list order; FireComboUpdate only checks the head, so
    /// their eventTime values must not decrease.
    /// </summary>
    Queue<ComboEventBase> mComboEvents = new Queue<ComboEventBase>();
    /// <summary>
    /// Combos keyed by first animation ID; the first registration for an ID wins.
    /// </summary>
    Dictionary<int, Combo> mAllCombo = new Dictionary<int, Combo>();
    public System.Func<bool> hasTarget;
    /// <summary>
    /// Milliseconds since FireCombo last started a combo.
    /// </summary>
    float mTimer;
    public event System.Action<AnimationEventData, int> receiveEvent;
    eAnimationState mNowPlayAnimation;
    /// <summary>
    /// Running combo coroutine, or null when none runs; FireCombo uses it to avoid starting a
    /// second one.
    /// </summary>
    IEnumerator mFireComboUpdate;

    /// <summary>
    /// Combo registered for the animation last passed to FireCombo, or null if none is registered.
    /// </summary>
    Combo nowPlayCombo
    {
        get
        {
            int id = (int)mNowPlayAnimation;
            return mAllCombo.ContainsKey(id) ? mAllCombo[id] : null;
        }
    }

    void Awake()
    {
        Animator animator = GetComponent<Animator>();
        mAOC = new AnimatorOverrideController();
        mAOC.runtimeAnimatorController = animator.runtimeAnimatorController;
    }

    void OnDisable()
    {
        // Deactivating the object stops its coroutines: cleared so the next FireCombo starts one.
        if (!gameObject.activeInHierarchy)
        {
            mFireComboUpdate = null;
        }
    }

    public void AddAnimationEvent(string iMotionName, AnimationEventData iEvent, int iComboIndex = -1)
    {
        AnimationEvent eve = iEvent.ConvertToAnimationEvent(gameObject, iComboIndex);
        AddAnimationEventToClip(iMotionName, eve);
    }

    public void AddAnimationEventToClip(string iMotionName, AnimationEvent iEvent)
    {
        // Events are added to the original clip, so every object playing that clip receives them,
        // and InvokeAnimationClipEvent drops those that name another object. Only the first clip
        // with a matching name changes; an unknown name changes nothing.
        foreach (AnimationClipPair pair in mAOC.clips)
        {
            if (pair.originalClip.name == iMotionName)
            {
                pair.originalClip.AddEvent(iEvent);
                break;
            }
        }
    }

    /// <summary>
    /// Returns the length in seconds of the first clip named iMotionName, or 0 when no clip has
    /// that name.
    /// </summary>
    public float GetAnimationClipLenght(string iMotionName)
    {
        foreach (AnimationClipPair pair in mAOC.clips)
        {
            if (pair.originalClip.name == iMotionName)
            {
                if (pair.originalClip != null)
                {
                    return pair.originalClip.length;
                }
            }
        }

        return 0;
    }

    void InvokeAnimationClipEvent(EventParameter iParameter) //Animation Clip Event 發動事件
    {
        // Events installed by other senders on a shared clip reach this object too; the gameobject
        // check discards them.
        if (iParameter == null ||
            iParameter.gameobject == null ||
            iParameter.gameobject != this.gameObject) return;

        if (iParameter.eventData.eventType == eAnimationEventType.VFX)
        {
            InvokeVFXEvent(iParameter.eventData as EffectEventData);
        }
        else if (iParameter.eventData.eventType == eAnimationEventType.Audio)
        {
            InvokeAudioEvent(iParameter.eventData as AudioEventData);
        }
        else if (iParameter.eventData.eventType == eAnimationEventType.CameraShake)
        {
            InvokeCameraShakeEvent(iParameter.eventData as CameraShakeEventData);
        }
        else
        {
            // Any other event type, such as attack or shift data, is forwarded with the combo
            // index stored in the parameter.
            FireReceiveEvent(iParameter.eventData, iParameter.intParameter);
        }
    }

    void FireReceiveEvent(AnimationEventData iAnimationEventData, int iComboIndex)
    {
        if (receiveEvent != null)
        {
            receiveEvent(iAnimationEventData, iComboIndex);
        }
    }

    void InvokeVFXEvent(EffectEventData iEventData)
    {
        // A hit-only effect is shown only when a hasTarget callback is set and returns true; other
        // effects always show.
        bool send = false;
        if (iEventData.showInHit)
        {
            if (hasTarget != null)
            {
                send = hasTarget();
            }
        }
        else
        {
            send = true;
        }

        if (!send) return;

        // Tries to take an instance from the asset manager first, and only loads and instantiates
        // the resource when that returns null.
        GameObject eventObject = Singleton<AssetManager>.Instance.Acquire(iEventData.vfxAssetID);
        if (eventObject == null)
        {
            Object resource = Singleton<AssetManager>.Instance.LoadAssetFromResourceWithAssetID(iEventData.vfxAssetID);
            if (resource == null)
            {
                Debug.LogWarning("找不到指定的音效素材:" + iEventData.vfxAssetID);
                return;
            }
            eventObject = Object.Instantiate(resource) as GameObject;
        }

        List<string> transformPath = new List<string>();
        transformPath.AddRange(iEventData.transformPath.Split('/'));

        VFXData vd = eventObject.GetComponent<VFXData>();
        AutoDestroy ad = eventObject.GetComponent<AutoDestroy>();

        // A positive lifeTime on the effect's VFXData sets or adds an AutoDestroy with that delay;
        // with neither component the object stays alive and a warning is logged.
        if (vd != null &&
            vd.lifeTime > 0)
        {
            if (ad == null)
            {
                ad = eventObject.AddComponent<AutoDestroy>();
            }

            ad.delayTime = vd.lifeTime;
        }

        if (ad == null)
        {
            Debug.LogWarning("偵測到一個物件可能將不會被消除:" + eventObject.name);
        }

        Transform parentTransform = transform;
        if (iEventData.isChild)
        {
            //有指定到某個transform的情況

            if (transformPath.Count == 0)
            {
                eventObject.transform.parent = transform;
            }
            else
            {
                // Segment 0 of the path is skipped, so 'Root/Spine/Hand' finds Spine under this
                // object and then Hand under Spine. An empty path splits into one empty segment,
                // so the loop does nothing and the effect goes under this object. A missing
                // segment leaves the parent null and logs the path.
                for (int i = 1; i < transformPath.Count; i++)
                {
                    string transformName = transformPath[i];
                    Transform t = parentTransform.Find(transformName);
                    if (t == null)
                    {
                        string log = string.Empty;
                        foreach (string path in transformPath)
                        {
                            log += path + "/";
                        }
                        parentTransform = null;
                        Debug.LogWarning("找不到指定的transform:" + log);
                        break;
                    }

                    parentTransform = t;
                }

                eventObject.transform.parent = parentTransform;
            }
        }

        // Child effects use offset and rotate in the parent's local space. Otherwise the offset is
        // turned by this object's rotation, so (0,0,1) on an object yawed 90 degrees lands one
        // unit along world +x, and the effect copies this object's rotation without using rotate.
        if (iEventData.isChild)
        {
            eventObject.transform.localPosition = iEventData.offset;
            eventObject.transform.localRotation = Quaternion.Euler(iEventData.rotate);
        }
        else
        {
            eventObject.transform.position = parentTransform.position + parentTransform.rotation * iEventData.offset;
            eventObject.transform.rotation = parentTransform.rotation;
        }
    }

    void InvokeAudioEvent(AudioEventData iEventData)
    {
        // The load completes through this callback; any result that is not an AudioClip is
        // ignored.
        AssetManager.ObjectCallback callback = delegate(int id, Object audioClip, object data)
        {
            if (!(audioClip is AudioClip)) return;

            if (iEventData.isBackgroundMusic)
            {
                SoundManager.Instance.PlayBGM(audioClip as AudioClip, 2.0f, null, false);
            }
            else
            {
                SoundManager.Instance.PlaySE(audioClip as AudioClip, 1.0f, null);
            }
        };

        Singleton<AssetManager>.Instance.LoadObject(iEventData.assetID, callback, null);
    }

    void InvokeCameraShakeEvent(CameraShakeEventData iEventData)
    {
        if (Camera.main == null)
        {
            return;
        }

        // A new CameraShake is added to the main camera for every event; without a main camera the
        // event does nothing.
        CameraShake cs = Camera.main.gameObject.AddComponent<CameraShake>();
        cs.shakeGap = iEventData.shakeGap;
        cs.degreeX = iEventData.degreeX;
        cs.degreeY = iEventData.degreeY;
        cs.shaketime = iEventData.shaketime;
        cs.StartShake();
    }

    IEnumerator FireComboUpdate()
    {
        while (mComboEvents.Count != 0)
        {
            // At most one event fires per frame, so two events both due at 100 ms fire on
            // consecutive frames.
            mTimer += Time.deltaTime * 1000.0f;
            if (mTimer >= mComboEvents.Peek().eventTime)
            {
                ComboEventBase _Event = mComboEvents.Dequeue();
                Debug.LogWarning(this.name + " >> FireReceiveEvent:" + _Event.ToString());
                // The ComboEventBase passes through the implicit conversion to AnimationEventData,
                // which yields null for unlisted event types.
                FireReceiveEvent(_Event, _Event.comboIndex);
            }
            yield return null;
        }
        // Cleared when the queue empties so the next FireCombo starts a fresh coroutine.
        mFireComboUpdate = null;
    }

    //按照Combo的內容把事件Invoke出來。
    public void FireCombo(eAnimationState iFirstAnima)
    {
        Debug.LogWarning(this.name + " >> FireCombo:" + iFirstAnima);
        // Timer and queue are reset before the lookup, so an unknown animation still cancels any
        // pending events.
        mNowPlayAnimation = iFirstAnima;
        mTimer = 0;
        mComboEvents.Clear();
        Combo combo = nowPlayCombo;
        if (combo == null)
        {
            Debug.LogWarning("無法播放指定的Combo。 FirstAnima = " + iFirstAnima);
            return;
        }
        foreach (ComboEventBase comboEvent in combo.ComboEventList)
        {
            mComboEvents.Enqueue(comboEvent);
        }
        // A coroutine that is still running picks up the new queue and the reset timer.
        if (mFireComboUpdate == null)
        {
            mFireComboUpdate = FireComboUpdate();
            StartCoroutine(mFireComboUpdate);
        }
    }

    public void AddCombo(Combo iComb)
    {
        if (iComb == null)
        {
            Debug.LogWarning("無法增加一個NULL的Combo");
            return;
        }

        // A duplicate first animation ID is rejected with a warning, keeping the combo already
        // stored.
        int id = iComb.FirstAnimeID;
        if (mAllCombo.ContainsKey(id))
        {
            Debug.LogWarning("已經有其他的AnimaID註冊這個Combo了。 FirstAmimaID = " + id);
            return;
        }
        mAllCombo.Add(id, iComb);
    }
}
