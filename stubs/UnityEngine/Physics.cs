// Stand-in for UnityEngine.Physics and RaycastHit (Unity engine): ray queries (the battle issue writes them).
using System;

namespace UnityEngine
{
    /// <summary>One hit of a ray cast.</summary>
    public struct RaycastHit
    {
        public Collider collider;

        public Transform transform
        {
            get { return collider == null ? null : collider.transform; }
        }
    }

    /// <summary>Scene physics queries.</summary>
    public static class Physics
    {
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance, int layerMask)
        {
            throw new NotImplementedException("[battle]");
        }
    }
}
