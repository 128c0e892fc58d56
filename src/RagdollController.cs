using System;
using UnityEngine;

/// <summary>
/// Switches a model between animation and ragdoll physics.
/// </summary>
public class RagdollController : MonoBehaviour
{
    public bool enableRagdoll
    {
        get { throw new NotImplementedException("[roles]"); }
        set { throw new NotImplementedException("[roles]"); }
    }
}
