using UnityEngine;
using System;

/// <summary>
/// Plays the background music and sound effects, with fades and mute switches. No sound is
/// made here: it keeps what would be playing, and a fade takes no time.
/// </summary>
public class SoundManager : Singleton<SoundManager>
{
    public bool isBGMMute { get; private set; }
    public bool isSEMute { get; private set; }

    /// <summary>
    /// The music playing now; null when stopped.
    /// </summary>
    public AudioClip currentBGM { get; private set; }
    public bool isBGMLoop { get; private set; }

    /// <summary>
    /// The last sound effect played (not kept while effects are muted).
    /// </summary>
    public AudioClip lastSE { get; private set; }

    /// <summary>
    /// Fades the current music out and clip in; onFinish runs when the fade is over.
    /// </summary>
    public void PlayBGM(AudioClip clip, float fadeTime, Action onFinish, bool loop)
    {
        currentBGM = clip;
        isBGMLoop = loop;
        if (onFinish != null)
        {
            onFinish();
        }
    }

    public void StopBGM(float fadeTime, Action onFinish = null)
    {
        currentBGM = null;
        if (onFinish != null)
        {
            onFinish();
        }
    }

    /// <summary>
    /// Plays a sound effect once at volume (0..1); onFinish runs when it is over.
    /// </summary>
    public void PlaySE(AudioClip clip, float volume, Action onFinish = null)
    {
        if (!isSEMute && clip != null && volume > 0)
        {
            lastSE = clip;
        }
        if (onFinish != null)
        {
            onFinish();
        }
    }

    public void SetBGMMute(bool isMute)
    {
        isBGMMute = isMute;
    }

    public void SetSEMute(bool isMute)
    {
        isSEMute = isMute;
    }
}
