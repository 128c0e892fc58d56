using UnityEngine;

/// <summary>
/// Switches a model between animation and ragdoll physics: with the ragdoll on, the bodies under
/// it follow physics and the animator stops.
/// </summary>
public class RagdollController : MonoBehaviour
{
    private bool mEnableRagdoll;

    public bool enableRagdoll
    {
        get { return mEnableRagdoll; }
        set
        {
            mEnableRagdoll = value;
            foreach (Rigidbody body in GetComponentsInChildren<Rigidbody>())
            {
                body.isKinematic = !value;
            }
            Animator animator = GetComponentInChildren<Animator>();
            if (animator != null)
            {
                animator.enabled = !value;
            }
        }
    }
}
