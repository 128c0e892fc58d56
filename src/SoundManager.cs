using UnityEngine;
using System;

/// <summary>
/// Plays the background music and sound effects, with fades and mute switches.
/// </summary>
public class SoundManager : Singleton<SoundManager>
{
    public void PlayBGM(AudioClip clip, float fadeTime, Action onFinish, bool loop)
    {
        throw new NotImplementedException("[start]");
    }

    public void StopBGM(float fadeTime, Action onFinish = null)
    {
        throw new NotImplementedException("[start]");
    }

    public void PlaySE(AudioClip clip, float volume, Action onFinish = null)
    {
        throw new NotImplementedException("[start]");
    }

    public void SetBGMMute(bool isMute)
    {
        throw new NotImplementedException("[start]");
    }

    public void SetSEMute(bool isMute)
    {
        throw new NotImplementedException("[start]");
    }
}
