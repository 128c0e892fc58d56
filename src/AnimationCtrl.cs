using System;
using UnityEngine;

/// <summary>
/// Plays a role's animation states and the injured (knockback) sequence.
/// </summary>
public class AnimationCtrl : MonoBehaviour
{
    /// <summary>
    /// Registers a state name the role's animator knows.
    /// </summary>
    public void AddAnimationName(string stateName)
    {
        throw new NotImplementedException("[roles]");
    }

    /// <summary>
    /// Calls iCallback when the motion reaches iNormalizedTime (0 to 1) of its length.
    /// </summary>
    public void AddAnimationEvent(string motionName, float iNormalizedTime, Action iCallback)
    {
        throw new NotImplementedException("[roles]");
    }

    public void Play(eAnimationState iState, float iFadeTime)
    {
        throw new NotImplementedException("[roles]");
    }

    public void Play(int animeID, float fadeTime)
    {
        throw new NotImplementedException("[roles]");
    }

    public void Standby(float iFadeTime)
    {
        throw new NotImplementedException("[roles]");
    }

    public void Move()
    {
        throw new NotImplementedException("[roles]");
    }

    public void Stop()
    {
        throw new NotImplementedException("[roles]");
    }

    public void ResetAllTrigger()
    {
        throw new NotImplementedException("[roles]");
    }

    public void ResetRotate()
    {
        throw new NotImplementedException("[roles]");
    }

    public void EndRotate()
    {
        throw new NotImplementedException("[roles]");
    }

    public void EndDisappear()
    {
        throw new NotImplementedException("[roles]");
    }

    public void InjuredFlying()
    {
        throw new NotImplementedException("[roles]");
    }

    public void InjuredFlyingDown()
    {
        throw new NotImplementedException("[roles]");
    }

    public void InjuredFlyingColliding()
    {
        throw new NotImplementedException("[roles]");
    }

    public void InjuredFlyingSafe()
    {
        throw new NotImplementedException("[roles]");
    }

    public void InjuredFlyingSafePose()
    {
        throw new NotImplementedException("[roles]");
    }

    public void InjuredFlyingSafeUp()
    {
        throw new NotImplementedException("[roles]");
    }

    public void InjuredDownPose()
    {
        throw new NotImplementedException("[roles]");
    }

    public void InjuredUp()
    {
        throw new NotImplementedException("[roles]");
    }
}
