// Stand-in for NGUI's UITweener (UI library): a timed 0..1 factor that runs forward or back and then calls onFinished.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// While enabled, moves tweenFactor from 0 to 1 (or back) over duration seconds; at the end it
/// disables itself and runs onFinished. What the factor animates is not drawn.
/// </summary>
public class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private float mFactor;
    private bool mForward = true;

    public float tweenFactor
    {
        get { return mFactor; }
        set { mFactor = Mathf.Clamp01(value); }
    }

    public void Play(bool forward)
    {
        mForward = forward;
        enabled = true;
    }

    public void PlayForward()
    {
        Play(true);
    }

    public void PlayReverse()
    {
        Play(false);
    }

    /// <summary>Puts the factor at the start of the current direction.</summary>
    public void ResetToBeginning()
    {
        mFactor = mForward ? 0f : 1f;
    }

    private void Update()
    {
        float step = duration > 0f ? Time.deltaTime / duration : 1f;
        mFactor += mForward ? step : -step;
        if (mFactor >= 1f || mFactor <= 0f)
        {
            mFactor = Mathf.Clamp01(mFactor);
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }
}
