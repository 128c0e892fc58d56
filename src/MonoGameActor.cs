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
        get { return gameActor != null && gameActor.IsDie; }
    }

    /// <summary>
    /// World position of the actor.
    /// </summary>
    public Vector3 Position
    {
        get { return transform.position; }
    }

    /// <summary>
    /// Adds a component of type T unless the object already has one, and returns it.
    /// </summary>
    public T AddComponentOne<T>() where T : Component
    {
        T component = GetComponent<T>();
        return component != null ? component : gameObject.AddComponent<T>();
    }

    /// <summary>
    /// Removes the component of type T from the object.
    /// </summary>
    public void RemoceComponent<T>() where T : Component
    {
        T component = GetComponent<T>();
        if (component != null)
        {
            Destroy(component);
        }
    }

    /// <summary>
    /// First part of the given part group.
    /// </summary>
    public virtual RolePartRegister GetFirstPart(int iPartGroupID)
    {
        foreach (RolePartRegister part in GetComponentsInChildren<RolePartRegister>())
        {
            if (part.partGroupID == iPartGroupID)
            {
                return part;
            }
        }
        return null;
    }

    /// <summary>
    /// Flashes the model after a hit.
    /// </summary>
    public void HitEffect()
    {
        if (mHitEffects == null)
        {
            return;
        }
        foreach (HitEffect effect in mHitEffects)
        {
            effect.Hit();
        }
    }

    /// <summary>
    /// Tells the actor's listeners that it was hurt.
    /// </summary>
    public void NotifyActorHurt()
    {
        OnActorHurt();
    }

    protected virtual void OnActorHurt()
    {
    }

    /// <summary>
    /// Puts the actor back in its starting state: shown, its model visible and running.
    /// </summary>
    protected void ResetRole()
    {
        gameObject.SetActive(true);
        foreach (Renderer render in GetComponentsInChildren<Renderer>(true))
        {
            render.enabled = true;
        }
        enabled = true;
    }

    /// <summary>
    /// Prepares the object to go back to the pool and returns it.
    /// </summary>
    protected virtual GameObject OnReleaseGameObject()
    {
        StopAllCoroutines();
        return gameObject;
    }
}
