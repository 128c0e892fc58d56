using System;
using UnityEngine;

/// <summary>
/// Trigger volume of a role's first normal attack, shaped from a ModelCollider.
/// </summary>
public class AttackCollider : MonoBehaviour
{
    public void SetColliderData(ModelCollider modelCollider)
    {
        throw new NotImplementedException("[roles]");
    }
}
