// Stand-in for UnityEngine.Collider and its Box, Sphere and Capsule kinds (Unity engine): shapes as plain state.
using System;

namespace UnityEngine
{
    /// <summary>A collision shape. Trigger events are delivered by the battle issue's physics.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public Vector3 ClosestPointOnBounds(Vector3 position)
        {
            throw new NotImplementedException("[battle]");
        }
    }

    /// <summary>A box given by its local center and size.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    /// <summary>A sphere given by its local center and radius.</summary>
    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
    }

    /// <summary>A capsule along the local Y axis given by its center, radius and height.</summary>
    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;
    }
}
