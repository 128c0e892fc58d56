// Stand-in for UnityEngine.Collider and its Box, Sphere and Capsule kinds (Unity engine): shapes that Physics tests for overlap.
using System;

namespace UnityEngine
{
    /// <summary>A collision shape; Physics sends the trigger messages.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        /// <summary>The body moving this collider: a Rigidbody on its object or a parent.</summary>
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody r = t.GetComponent<Rigidbody>();
                    if (r != null)
                        return r;
                }
                return null;
            }
        }

        public Vector3 ClosestPointOnBounds(Vector3 position)
        {
            return Closest(position);
        }

        /// <summary>The point of the shape nearest to p (p itself when inside).</summary>
        internal virtual Vector3 Closest(Vector3 p)
        {
            return transform.position;
        }

        /// <summary>Points that stand for the shape when another shape tests it.</summary>
        internal virtual Vector3[] Samples()
        {
            return new Vector3[] { transform.position };
        }

        /// <summary>How far the shape reaches around its samples.</summary>
        internal virtual float Radius
        {
            get { return 0f; }
        }

        internal static float Scale(Transform t)
        {
            Vector3 s = t.lossyScale;
            return Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
        }
    }

    /// <summary>A box given by its local center and size.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override Vector3 Closest(Vector3 p)
        {
            Vector3 l = transform.InverseTransformPoint(p) - center;
            Vector3 h = size * 0.5f;
            l = new Vector3(Mathf.Clamp(l.x, -h.x, h.x), Mathf.Clamp(l.y, -h.y, h.y), Mathf.Clamp(l.z, -h.z, h.z));
            return transform.TransformPoint(l + center);
        }

        internal override Vector3[] Samples()
        {
            Vector3 h = size * 0.5f;
            Vector3[] s = new Vector3[9];
            s[8] = transform.TransformPoint(center);
            for (int i = 0; i < 8; i++)
                s[i] = transform.TransformPoint(center + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
            return s;
        }
    }

    /// <summary>A sphere given by its local center and radius.</summary>
    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal override Vector3 Closest(Vector3 p)
        {
            Vector3 c = transform.TransformPoint(center);
            Vector3 d = p - c;
            float r = Radius;
            return d.magnitude <= r ? p : c + d.normalized * r;
        }

        internal override Vector3[] Samples()
        {
            return new Vector3[] { transform.TransformPoint(center) };
        }

        internal override float Radius
        {
            get { return radius * Scale(transform); }
        }
    }

    /// <summary>A capsule along the local Y axis given by its center, radius and height.</summary>
    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;

        internal override Vector3 Closest(Vector3 p)
        {
            Vector3[] s = Samples();
            Vector3 a = s[0], ab = s[s.Length - 1] - a;
            float t = ab.sqrMagnitude > 0f ? Mathf.Clamp01(Vector3.Dot(p - a, ab) / ab.sqrMagnitude) : 0f;
            Vector3 c = a + ab * t, d = p - c;
            float r = Radius;
            return d.magnitude <= r ? p : c + d.normalized * r;
        }

        internal override Vector3[] Samples()
        {
            float half = Mathf.Max(0f, height * 0.5f - radius);
            Vector3[] s = new Vector3[5];
            for (int i = 0; i < 5; i++)
                s[i] = transform.TransformPoint(center + new Vector3(0f, -half + half * i / 2f, 0f));
            return s;
        }

        internal override float Radius
        {
            get { return radius * Scale(transform); }
        }
    }
}
