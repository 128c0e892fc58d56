using System;
using UnityEngine;

/// <summary>
/// Marks one body part of a role: its part IDs, its hit box flag and the server part it shows.
/// </summary>
public class RolePartRegister : MonoBehaviour
{
    /// <summary>
    /// ID of the part.
    /// </summary>
    public int partID;

    /// <summary>
    /// ID of the group the part belongs to; parts of a group break together.
    /// </summary>
    public int partGroupID;

    /// <summary>
    /// Whether attacks can hit this part.
    /// </summary>
    public bool isHitCollider;

    /// <summary>
    /// The server part this object shows.
    /// </summary>
    public GameNpcPart partGameActor;

    /// <summary>
    /// Controller of the role that owns the part.
    /// </summary>
    public RoleController roleController
    {
        get { throw new NotImplementedException("[roles]"); }
    }

    /// <summary>
    /// Makes the part's rigidbodies follow physics.
    /// </summary>
    public void EnableAllRigidbody()
    {
        throw new NotImplementedException("[roles]");
    }

    /// <summary>
    /// Makes the part's rigidbodies follow the animation.
    /// </summary>
    public void DisableAllRigidbody()
    {
        throw new NotImplementedException("[roles]");
    }

    /// <summary>
    /// Plays the part's hit reaction.
    /// </summary>
    public void Hit()
    {
        throw new NotImplementedException("[roles]");
    }

    /// <summary>
    /// Shakes the part after a hit.
    /// </summary>
    public void Shock()
    {
        throw new NotImplementedException("[roles]");
    }
}
