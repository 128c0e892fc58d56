using UnityEngine;

/// <summary>
/// Shakes its object (the battle HUD when the player is hurt): for SHAKE_TIME seconds it moves
/// up to SHAKE_RANGE around where it was, then goes back.
/// </summary>
public class ShakeObject : MonoBehaviour
{
    public const float SHAKE_TIME = 0.3f;
    public const float SHAKE_RANGE = 5f;

    private float mTimer;
    private Vector3 mOrigin;

    public void CallShake()
    {
        if (mTimer <= 0)
        {
            mOrigin = transform.localPosition;
        }
        mTimer = SHAKE_TIME;
    }

    void Update()
    {
        if (mTimer <= 0)
        {
            return;
        }
        mTimer -= Time.deltaTime;
        transform.localPosition = mTimer > 0 ? mOrigin + new Vector3(Random.Range(-SHAKE_RANGE, SHAKE_RANGE), Random.Range(-SHAKE_RANGE, SHAKE_RANGE), 0) : mOrigin;
    }
}
