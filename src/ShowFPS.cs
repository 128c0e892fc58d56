using UnityEngine;

/// <summary>
/// Measures the frame rate over each second and shows it in the screen's top left corner.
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

    void OnGUI()
    {
        GUI.Label(new Rect(10, 10, 100, 20), "FPS: " + fps.ToString("F1"));
    }
}
