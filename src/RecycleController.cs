using UnityEngine;

/// <summary>
/// Marks a pooled clone with the asset id of its pool and prepares it for reuse: a clone waiting
/// in the pool is inactive, a clone in use is active.
/// </summary>
public class RecycleController : MonoBehaviour
{
    public int iAssetID;

    /// <summary>
    /// Prepares a freshly created clone for the pool.
    /// </summary>
    public void Init()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Readies the clone when it is taken from the pool.
    /// </summary>
    public void Reset()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Puts the clone away when it goes back to the pool.
    /// </summary>
    public void Destroy()
    {
        StopAllCoroutines();
        gameObject.SetActive(false);
    }
}
