using UnityEngine;
using System;

/// <summary>
/// Plays the UI tweens on its object and below it together, forward or in reverse, and reports
/// when they have all finished. Playing forward shows the tweens' objects; they are hidden again
/// once a reverse play has finished.
/// </summary>
public class UIAnimationGroup : MonoBehaviour
{
    public event Action onFinish;

    UITweener[] mTweens = new UITweener[0];
    bool mPlaying;
    bool mForward;

    void Awake()
    {
        Singleton<UIAnimationManager>.Instance.Register(this);
    }

    void OnDestroy()
    {
        Singleton<UIAnimationManager>.Instance.Unregister(this);
    }

    public void PlayForward()
    {
        Play(true);
    }

    public void PlayReverse()
    {
        Play(false);
    }

    /// <summary>
    /// Plays in the direction opposite to the last one (forward the first time).
    /// </summary>
    public void Toggle()
    {
        Play(!mForward);
    }

    void Play(bool forward)
    {
        mForward = forward;
        mPlaying = true;
        mTweens = GetComponentsInChildren<UITweener>(true);
        foreach (UITweener tween in mTweens)
        {
            if (forward)
            {
                tween.gameObject.SetActive(true);
            }
            tween.Play(forward);
        }
        // The group's own object must run to notice the end.
        gameObject.SetActive(true);
    }

    void Update()
    {
        if (!mPlaying)
        {
            return;
        }
        foreach (UITweener tween in mTweens)
        {
            if (tween != null && tween.enabled && tween.gameObject.activeInHierarchy)
            {
                return;
            }
        }

        mPlaying = false;
        if (!mForward)
        {
            foreach (UITweener tween in mTweens)
            {
                if (tween != null && tween.gameObject != gameObject)
                {
                    tween.gameObject.SetActive(false);
                }
            }
        }
        if (onFinish != null)
        {
            onFinish();
        }
    }
}
