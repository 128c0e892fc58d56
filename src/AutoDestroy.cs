using UnityEngine;
using System.Collections;

/// <summary>
/// Destroys its game object delayTime seconds after it starts. With fadout the object's particle
/// effects stop at that time and the object goes FADE_TIME later, once they have faded.
/// </summary>
public class AutoDestroy : MonoBehaviour
{
    const float FADE_TIME = 1.0f;

    public float delayTime;
    public bool fadout;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(delayTime);

        if (fadout)
        {
            foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true))
            {
                ps.isPlaying = false;
            }
            yield return new WaitForSeconds(FADE_TIME);
        }

        Destroy(gameObject);
    }
}
