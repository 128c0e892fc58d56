using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene object that stands for a GameActor: roles and breakable map objects.
/// </summary>
public class MonoGameActor : MonoBehaviour
{
    /// <summary>
    /// The battle actor this object shows.
    /// </summary>
    public GameActor gameActor;

    /// <summary>
    /// Hit flash effects on the model's renderers.
    /// </summary>
    protected List<HitEffect> mHitEffects;

    /// <summary>
    /// Set once the object has finished loading and can join the battle.
    /// </summary>
    public bool isInitFinish { get; protected set; }

    /// <summary>
    /// Whether the actor is dead.
    /// </summary>
    public bool isDeath
    {
        get { throw new NotImplementedException("[roles]"); }
    }

    /// <summary>
    /// World position of the actor.
    /// </summary>
    public Vector3 Position
    {
        get { throw new NotImplementedException("[roles]"); }
    }

    /// <summary>
    /// Adds a component of type T unless the object already has one, and returns it.
    /// </summary>
    public T AddComponentOne<T>() where T : Component
    {
        throw new NotImplementedException("[roles]");
    }

    /// <summary>
    /// Removes the component of type T from the object.
    /// </summary>
    public void RemoceComponent<T>() where T : Component
    {
        throw new NotImplementedException("[roles]");
    }

    /// <summary>
    /// First part of the given part group.
    /// </summary>
    public virtual RolePartRegister GetFirstPart(int iPartGroupID)
    {
        throw new NotImplementedException("[roles]");
    }

    /// <summary>
    /// Flashes the model after a hit.
    /// </summary>
    public void HitEffect()
    {
        throw new NotImplementedException("[roles]");
    }

    /// <summary>
    /// Tells the actor's listeners that it was hurt.
    /// </summary>
    public void NotifyActorHurt()
    {
        throw new NotImplementedException("[roles]");
    }

    /// <summary>
    /// Puts the actor back in its starting state.
    /// </summary>
    protected void ResetRole()
    {
        throw new NotImplementedException("[roles]");
    }

    /// <summary>
    /// Prepares the object to go back to the pool and returns it.
    /// </summary>
    protected virtual GameObject OnReleaseGameObject()
    {
        throw new NotImplementedException("[roles]");
    }
}
