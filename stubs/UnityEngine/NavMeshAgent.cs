// Stand-in for UnityEngine.NavMeshAgent (Unity engine, 4.x namespace): moves straight toward its destination.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A path-following mover without a navigation mesh: each frame after Update it walks straight
    /// toward its destination at its speed, facing where it goes, until within the stopping distance.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        private static readonly List<NavMeshAgent> sMoving = new List<NavMeshAgent>();
        private bool mHasDestination;
        private bool mStopped;

        public Vector3 destination;
        public float stoppingDistance;
        public float speed = 3.5f;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            mHasDestination = true;
            mStopped = false;
            if (!sMoving.Contains(this))
                sMoving.Add(this);
            return true;
        }

        /// <summary>Stops moving; a new destination moves it again.</summary>
        public void Stop()
        {
            mStopped = true;
        }

        /// <summary>Whether a path is still being computed: never here, the straight path is known at once.</summary>
        public bool pathPending
        {
            get { return false; }
        }

        /// <summary>Straight-line distance to the destination; infinite before one is set.</summary>
        public float remainingDistance
        {
            get { return mHasDestination ? Vector3.Distance(transform.position, destination) : float.PositiveInfinity; }
        }

        internal static void StepAll(float deltaTime)
        {
            sMoving.RemoveAll(a => a == null);
            foreach (NavMeshAgent a in sMoving.ToArray())
            {
                if (a.enabled && !a.mStopped && a.gameObject.activeInHierarchy)
                    a.Step(deltaTime);
            }
        }

        internal static void ResetState()
        {
            sMoving.Clear();
        }

        private void Step(float deltaTime)
        {
            Vector3 to = destination - transform.position;
            to.y = 0f;
            float distance = to.magnitude;
            if (distance <= stoppingDistance)
                return;
            float step = Mathf.Min(speed * deltaTime, distance);
            transform.position = transform.position + to / distance * step;
            transform.rotation = Quaternion.LookRotation(to);
        }
    }
}
