using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays a role's animation states and the injured (knockback) sequence on its Animator. A state
/// plays only when the role's motion data names it. Triggers are requests (such as the next step
/// of an attack chain) waiting to be taken.
/// </summary>
public class AnimationCtrl : MonoBehaviour
{
    // 移动与倒地、击飞姿势的状态名 (eAnimationState 之外)
    private const string STATE_MOVE = "Move";
    private const string STATE_INJURED_FLYING = "InjuredFlying";
    private const string STATE_INJURED_DOWN_POSE = "InjuredDownPose";
    private const string STATE_INJURED_FLYING_SAFE_POSE = "InjuredFlyingSafePose";

    /// <summary>
    /// Object parameter of a clip event added here: the callback and the object it was added for.
    /// </summary>
    private class EventCallback : ScriptableObject
    {
        public GameObject owner;
        public Action callback;
    }

    private Animator mAnimator;
    private List<string> mNames = new List<string>();
    private HashSet<string> mTriggers = new HashSet<string>();

    /// <summary>
    /// State now playing.
    /// </summary>
    public string currentState { get; private set; }

    void Awake()
    {
        mAnimator = GetComponentInChildren<Animator>();
    }

    /// <summary>
    /// Registers a state name the role's animator knows.
    /// </summary>
    public void AddAnimationName(string stateName)
    {
        if (!mNames.Contains(stateName))
        {
            mNames.Add(stateName);
        }
    }

    /// <summary>
    /// Calls iCallback when the motion reaches iNormalizedTime (0 to 1) of its length.
    /// </summary>
    public void AddAnimationEvent(string motionName, float iNormalizedTime, Action iCallback)
    {
        if (mAnimator == null || mAnimator.runtimeAnimatorController == null)
        {
            return;
        }
        foreach (AnimationClip clip in mAnimator.runtimeAnimatorController.animationClips)
        {
            if (clip.name == motionName)
            {
                EventCallback parameter = ScriptableObject.CreateInstance<EventCallback>();
                parameter.owner = gameObject;
                parameter.callback = iCallback;
                AnimationEvent evt = new AnimationEvent();
                evt.time = iNormalizedTime * clip.length;
                evt.functionName = "InvokeAnimationCtrlEvent";
                evt.objectReferenceParameter = parameter;
                clip.AddEvent(evt);
                return;
            }
        }
    }

    /// <summary>
    /// Called through a clip event; events added for another object sharing the clip are ignored.
    /// </summary>
    void InvokeAnimationCtrlEvent(EventCallback iParameter)
    {
        if (iParameter != null && iParameter.owner == gameObject && iParameter.callback != null)
        {
            iParameter.callback();
        }
    }

    public void Play(eAnimationState iState, float iFadeTime)
    {
        Play(iState.ToString(), iFadeTime);
    }

    public void Play(int animeID, float fadeTime)
    {
        Play((eAnimationState)animeID, fadeTime);
    }

    private void Play(string iState, float iFadeTime)
    {
        if (!mNames.Contains(iState) || mAnimator == null)
        {
            Debug.LogWarning(name + " has no animation state " + iState);
            return;
        }
        currentState = iState;
        mAnimator.CrossFade(iState, iFadeTime, 0, 0);
    }

    public void Standby(float iFadeTime)
    {
        Play(eAnimationState.Standby_1, iFadeTime);
    }

    public void Move()
    {
        Play(STATE_MOVE, 0.1f);
    }

    /// <summary>
    /// Stops the move animation: back to standby.
    /// </summary>
    public void Stop()
    {
        Standby(0.2f);
    }

    public void SetTrigger(string iTrigger)
    {
        mTriggers.Add(iTrigger);
    }

    /// <summary>
    /// Takes a waiting trigger; false when it was not set.
    /// </summary>
    public bool TakeTrigger(string iTrigger)
    {
        return mTriggers.Remove(iTrigger);
    }

    public void ResetAllTrigger()
    {
        mTriggers.Clear();
    }

    /// <summary>
    /// A new turn starts its turn animation from the beginning.
    /// </summary>
    public void ResetRotate()
    {
        if (IsTurning)
        {
            mAnimator.CrossFade(currentState, 0, 0, 0);
        }
    }

    /// <summary>
    /// A turn is over: a turn animation goes back to standby.
    /// </summary>
    public void EndRotate()
    {
        if (IsTurning)
        {
            Standby(0.1f);
        }
    }

    private bool IsTurning
    {
        get { return currentState == eAnimationState.TurnLeft.ToString() || currentState == eAnimationState.TurnRight.ToString(); }
    }

    /// <summary>
    /// The model vanishes: its animation holds until EndDisappear.
    /// </summary>
    public void StartDisappear()
    {
        if (mAnimator != null)
        {
            mAnimator.speed = 0;
        }
    }

    public void EndDisappear()
    {
        if (mAnimator != null)
        {
            mAnimator.speed = 1;
        }
    }

    public void InjuredFlying()
    {
        Play(STATE_INJURED_FLYING, 0.1f);
    }

    public void InjuredFlyingDown()
    {
        Play(eAnimationState.InjuredFlyingDown, 0.1f);
    }

    public void InjuredFlyingColliding()
    {
        Play(eAnimationState.InjuredFlyingColliding, 0.1f);
    }

    public void InjuredFlyingSafe()
    {
        Play(eAnimationState.InjuredFlyingSafe, 0.1f);
    }

    public void InjuredFlyingSafePose()
    {
        Play(STATE_INJURED_FLYING_SAFE_POSE, 0.1f);
    }

    public void InjuredFlyingSafeUp()
    {
        Play(eAnimationState.InjuredFlyingSafePoseUp, 0.1f);
    }

    public void InjuredDownPose()
    {
        Play(STATE_INJURED_DOWN_POSE, 0.1f);
    }

    public void InjuredUp()
    {
        Play(eAnimationState.InjuredUp, 0.1f);
    }
}
