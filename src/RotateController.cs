using System;
using UnityEngine;

/// <summary>
/// Turns a role toward a rotation at a given speed; enabled while a turn runs.
/// </summary>
public class RotateController : MonoBehaviour
{
    /// <summary>
    /// Raised when a turn starts.
    /// </summary>
    public event Action startRotate;

    /// <summary>
    /// Raised when a turn ends.
    /// </summary>
    public event Action endRotate;

    private Quaternion mFrom;
    private Quaternion mTo;
    private float mSpeed;
    private float mProgress;

    void Awake()
    {
        enabled = false;
    }

    /// <summary>
    /// speed is the share of the turn done each second (ServerAngle.TransformRotateSpeed); 0 turns
    /// at once.
    /// </summary>
    public void Run(Quaternion iTo, float speed)
    {
        mFrom = transform.rotation;
        mTo = iTo;
        mSpeed = speed;
        mProgress = 0;
        enabled = true;
        if (startRotate != null)
        {
            startRotate();
        }
        if (speed <= 0)
        {
            transform.rotation = iTo;
            Stop();
        }
    }

    void Update()
    {
        mProgress = Mathf.Min(1f, mProgress + mSpeed * Time.deltaTime);
        float from = mFrom.eulerAngles.y;
        transform.rotation = Quaternion.Euler(0, from + Mathf.DeltaAngle(from, mTo.eulerAngles.y) * mProgress, 0);
        if (mProgress >= 1f)
        {
            Stop();
        }
    }

    public void Stop()
    {
        if (!enabled)
        {
            return;
        }
        enabled = false;
        if (endRotate != null)
        {
            endRotate();
        }
    }
}
