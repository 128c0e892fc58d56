using UnityEngine;

/// <summary>
/// Makes the main camera follow the role it is added to; enabled on one role at a time. The
/// camera stays OFFSET behind and above the role and looks at it.
/// </summary>
public class ThirdPersonCamera : MonoBehaviour
{
    public static readonly Vector3 OFFSET = new Vector3(0f, 8f, -8f);

    void LateUpdate()
    {
        Camera camera = Camera.main;
        if (camera == null)
        {
            return;
        }
        camera.transform.position = transform.position + OFFSET;
        camera.transform.LookAt(transform);
    }
}
