using System.Collections;
using UnityEngine;

/// <summary>
/// Shakes the camera it is added to, then puts it back and removes itself.
/// </summary>
public class CameraShake : MonoBehaviour
{
    /// <summary>
    /// Shake time in seconds.
    /// </summary>
    public float shaketime;
    /// <summary>
    /// Shake amplitude on x.
    /// </summary>
    public float degreeX;
    /// <summary>
    /// Shake amplitude on y.
    /// </summary>
    public float degreeY;
    /// <summary>
    /// Frames between shakes.
    /// </summary>
    public int shakeGap;

    public void StartShake()
    {
        StartCoroutine(Shake());
    }

    private IEnumerator Shake()
    {
        Vector3 from = transform.localPosition;
        float time = 0;
        int frame = 0;
        while (time < shaketime)
        {
            if (frame++ % Mathf.Max(shakeGap, 1) == 0)
            {
                transform.localPosition = from + new Vector3(Random.Range(-degreeX, degreeX), Random.Range(-degreeY, degreeY), 0);
            }
            time += Time.deltaTime;
            yield return null;
        }
        transform.localPosition = from;
        Destroy(this);
    }
}
