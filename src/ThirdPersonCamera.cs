using UnityEngine;

/// <summary>
/// Makes the main camera follow the role it is added to; enabled on one role at a time.
/// </summary>
public class ThirdPersonCamera : MonoBehaviour
{
}
