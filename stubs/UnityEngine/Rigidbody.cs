// Stand-in for UnityEngine.Rigidbody (Unity engine): a physics body; its colliders take part in trigger events.
namespace UnityEngine
{
    /// <summary>A physics body; kinematic bodies are moved by scripts only. A body that has not moved
    /// since the last physics step sleeps: its triggers get no OnTriggerStay until it moves or wakes.</summary>
    public class Rigidbody : Component
    {
        public bool isKinematic;
        internal bool mSleeping;
        internal Vector3 mLastPosition;

        public void WakeUp()
        {
            mSleeping = false;
        }
    }
}
