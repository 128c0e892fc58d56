using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns the chosen effect at random points on the body every GAP seconds while a status is
/// active.
/// </summary>
public class StatusEffectController : MonoBehaviour
{
    public int effectID = 4100260;
    public float GAP = 0.25f;
    float timer = 0;

    IEnumerator mUpdateTask;

    Vector3 mBodySize;
    Vector3 mEffectRange;
    public float volume = 0;

    public enum BodySize
    {
        Small = 0,
        Medium = 1,
        Large = 2,
    }

    /// <summary>
    /// Thresholds on volume: above 100 is Large, above 40 is Medium, else Small.
    /// </summary>
    public BodySize bodySize
    {
        get
        {
            if (volume > 100)
                return BodySize.Large;
            else if (volume > 40)
                return BodySize.Medium;
            return BodySize.Small;
        }
    }

    void Start()
    {
        SkinnedMeshRenderer _BodyRenderer = GetComponentInChildren<SkinnedMeshRenderer>();
        // Requires a SkinnedMeshRenderer in the children; extents are half sizes of the world
        // bounds.
        mBodySize = _BodyRenderer.bounds.extents;
        // With extents 1, 2, 3 the volume is 1 × 2 × 3 = 6.
        volume = mBodySize.x * mBodySize.y * mBodySize.z;
        mEffectRange = mBodySize * 0.5f;
    }

    /// <summary>
    /// Stops a running task first, so only one coroutine spawns effects.
    /// </summary>
    public void EnableStatus(int iEffectID)
    {
        StopStatus();
        effectID = iEffectID;
        mUpdateTask = UpdateTask();
        StartCoroutine(mUpdateTask);
    }

    public void StopStatus()
    {
        if (mUpdateTask != null)
        {
            StopCoroutine(mUpdateTask);
            mUpdateTask = null;
        }
    }

    IEnumerator UpdateTask()
    {
        while( mUpdateTask != null )
        {
            timer += Time.deltaTime;
            if (timer > GAP)
            {
                FireEffect();
                timer = 0;
            }
            yield return null;
        }
    }

    void FireEffect()
    {
        // Across, offsets run either way from the pivot within mEffectRange; up, they run over the
        // height extent and are lifted by half of it, so effects land around the body's middle.
        float _DeltaX = UnityEngine.Random.Range(-mEffectRange.x, mEffectRange.x);
        float _DeltaY = UnityEngine.Random.Range(0, mBodySize.y);
        float _DeltaZ = UnityEngine.Random.Range(-mEffectRange.z, mEffectRange.z);
        Vector3 _Pos = transform.position + new Vector3(_DeltaX, _DeltaY, _DeltaZ);
        _Pos.y += mBodySize.y * 0.5f;
        Singleton<EffectManager>.Instance.CreateEffect(effectID, _Pos, transform);
    }
}
