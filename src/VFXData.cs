using UnityEngine;

/// <summary>
/// Settings carried by an effect object: how many seconds it lives (0 or less: until removed).
/// </summary>
public class VFXData : MonoBehaviour
{
    public float lifeTime;

    /// <summary>
    /// Destroys the effect object lifeTime seconds from now; works while the object is inactive.
    /// </summary>
    public void AutoDestroy()
    {
        if (lifeTime > 0)
        {
            Destroy(gameObject, lifeTime);
        }
    }
}
