// Stand-in for UnityEngine.NavMeshAgent (Unity engine, 4.x namespace): destination and distances; moving is the battle issue's.
namespace UnityEngine
{
    /// <summary>A path-following mover. It keeps its destination; the battle issue moves it.</summary>
    public class NavMeshAgent : Behaviour
    {
        private bool mHasDestination;

        public Vector3 destination;
        public float stoppingDistance;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            mHasDestination = true;
            return true;
        }

        /// <summary>Straight-line distance to the destination; infinite before one is set.</summary>
        public float remainingDistance
        {
            get { return mHasDestination ? Vector3.Distance(transform.position, destination) : float.PositiveInfinity; }
        }
    }
}
