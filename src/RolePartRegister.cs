using System.Collections;
using UnityEngine;

/// <summary>
/// Marks one body part of a role: its part IDs, its hit box flag and the server part it shows.
/// </summary>
public class RolePartRegister : MonoBehaviour
{
    // 受击震动的幅度与时间
    private const float SHOCK_RANGE = 0.05f;
    private const float SHOCK_TIME = 0.2f;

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

    private IEnumerator mShock;
    private Vector3 mShockFrom;

    /// <summary>
    /// Controller of the role that owns the part: the nearest one up the hierarchy.
    /// </summary>
    public RoleController roleController
    {
        get
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                RoleController role = t.GetComponent<RoleController>();
                if (role != null)
                {
                    return role;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Makes the part's rigidbodies follow physics.
    /// </summary>
    public void EnableAllRigidbody()
    {
        foreach (Rigidbody body in GetComponentsInChildren<Rigidbody>())
        {
            body.isKinematic = false;
        }
    }

    /// <summary>
    /// Makes the part's rigidbodies follow the animation.
    /// </summary>
    public void DisableAllRigidbody()
    {
        foreach (Rigidbody body in GetComponentsInChildren<Rigidbody>())
        {
            body.isKinematic = true;
        }
    }

    /// <summary>
    /// Plays the part's hit reaction: its renderers flash.
    /// </summary>
    public void Hit()
    {
        foreach (HitEffect effect in GetComponentsInChildren<HitEffect>())
        {
            effect.Hit();
        }
    }

    /// <summary>
    /// Shakes the part after a hit.
    /// </summary>
    public void Shock()
    {
        if (mShock != null)
        {
            StopCoroutine(mShock);
            transform.localPosition = mShockFrom;
        }
        mShock = ShockWorker();
        StartCoroutine(mShock);
    }

    private IEnumerator ShockWorker()
    {
        mShockFrom = transform.localPosition;
        float time = 0;
        while (time < SHOCK_TIME)
        {
            time += Time.deltaTime;
            transform.localPosition = mShockFrom + new Vector3(Random.Range(-SHOCK_RANGE, SHOCK_RANGE), 0, Random.Range(-SHOCK_RANGE, SHOCK_RANGE));
            yield return null;
        }
        transform.localPosition = mShockFrom;
        mShock = null;
    }
}
