using UnityEngine;

/// <summary>
/// Measures the frame rate over each second for the on-screen counter (fps).
/// </summary>
public class ShowFPS : MonoBehaviour
{
    const float UPDATE_INTERVAL = 1.0f;

    public float fps { get; private set; }

    float mTime;
    int mFrames;

    void Update()
    {
        mTime += Time.deltaTime;
        mFrames++;
        if (mTime >= UPDATE_INTERVAL)
        {
            fps = mFrames / mTime;
            mTime = 0;
            mFrames = 0;
        }
    }
}
