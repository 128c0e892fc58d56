using UnityEngine;
using System;

/// <summary>
/// Marks a pooled clone with the asset id of its pool and prepares it for reuse.
/// </summary>
public class RecycleController : MonoBehaviour
{
    public int iAssetID;

    /// <summary>
    /// Prepares a freshly created clone for the pool.
    /// </summary>
    public void Init()
    {
        throw new NotImplementedException("[start]");
    }

    /// <summary>
    /// Readies the clone when it is taken from the pool.
    /// </summary>
    public void Reset()
    {
        throw new NotImplementedException("[start]");
    }

    /// <summary>
    /// Puts the clone away when it goes back to the pool.
    /// </summary>
    public void Destroy()
    {
        throw new NotImplementedException("[start]");
    }
}
