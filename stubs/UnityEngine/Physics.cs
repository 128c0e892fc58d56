// Stand-in for UnityEngine.Physics and RaycastHit (Unity engine): trigger events between colliders and ray queries.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>One hit of a ray cast.</summary>
    public struct RaycastHit
    {
        public Collider collider;
        public float distance;

        public Transform transform
        {
            get { return collider == null ? null : collider.transform; }
        }
    }

    /// <summary>Scene physics: once a frame (EngineLoop) the trigger pairs are found and their objects get
    /// OnTriggerEnter, OnTriggerStay and OnTriggerExit; as in Unity a pair counts only when one side is a
    /// trigger and one side has a Rigidbody.</summary>
    public static class Physics
    {
        private static HashSet<KeyValuePair<Collider, Collider>> sPairs = new HashSet<KeyValuePair<Collider, Collider>>();

        internal static void Simulate()
        {
            List<Collider> all = new List<Collider>();
            foreach (GameObject go in EngineLoop.SceneObjects())
            {
                if (!go.activeInHierarchy)
                    continue;
                foreach (Collider c in go.GetComponents<Collider>())
                {
                    if (c.enabled)
                        all.Add(c);
                }
            }
            foreach (GameObject go in EngineLoop.SceneObjects())
            {
                Rigidbody r = go.GetComponent<Rigidbody>();
                if (r == null)
                    continue;
                r.mSleeping = r.mLastPosition == go.transform.position;
                r.mLastPosition = go.transform.position;
            }
            HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (!(a.isTrigger || b.isTrigger) || (ra == null && rb == null) || (ra != null && ra == rb) || !Overlap(a, b))
                        continue;
                    KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
                    now.Add(pair);
                    if (!sPairs.Contains(pair))
                        Send(a, b, "OnTriggerEnter");
                    else if (!(ra != null && ra.mSleeping && (rb == null || rb.mSleeping)))
                        Send(a, b, "OnTriggerStay");
                }
            }
            foreach (KeyValuePair<Collider, Collider> pair in sPairs)
            {
                if (!now.Contains(pair))
                    Send(pair.Key, pair.Value, "OnTriggerExit");
            }
            sPairs = now;
        }

        internal static void ResetState()
        {
            sPairs.Clear();
        }

        private static bool Overlap(Collider a, Collider b)
        {
            return Touches(a, b) || Touches(b, a);
        }

        /// <summary>Whether a sample point of a, widened by a's radius, reaches b.</summary>
        private static bool Touches(Collider a, Collider b)
        {
            float r = a.Radius;
            foreach (Vector3 p in a.Samples())
            {
                if ((b.Closest(p) - p).magnitude <= r + 1e-4f)
                    return true;
            }
            return false;
        }

        /// <summary>Each side's object, and its body's object when that is another, hears about the other side.</summary>
        private static void Send(Collider a, Collider b, string message)
        {
            Tell(a, b, message);
            Tell(b, a, message);
        }

        private static void Tell(Collider self, Collider other, string message)
        {
            if (self == null || other == null)
                return;
            self.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
            Rigidbody r = self.attachedRigidbody;
            if (r != null && r.gameObject != self.gameObject)
                r.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>Every enabled collider of the layers in layerMask that the ray meets within distance, nearest first.</summary>
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance, int layerMask)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            Vector3 dir = direction.normalized;
            foreach (GameObject go in EngineLoop.SceneObjects())
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0)
                    continue;
                foreach (Collider c in go.GetComponents<Collider>())
                {
                    if (!c.enabled)
                        continue;
                    // March along the ray in small steps until a point lies inside the shape.
                    for (float t = 0f; t <= distance; t += 0.05f)
                    {
                        Vector3 p = origin + dir * t;
                        if ((c.Closest(p) - p).magnitude <= 1e-3f)
                        {
                            RaycastHit hit = new RaycastHit();
                            hit.collider = c;
                            hit.distance = t;
                            hits.Add(hit);
                            break;
                        }
                    }
                }
            }
            hits.Sort((x, y) => x.distance.CompareTo(y.distance));
            return hits.ToArray();
        }
    }
}
