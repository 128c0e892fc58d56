// Stand-in for UnityEngine.Rigidbody (Unity engine): a physics body as plain state.
using System;

namespace UnityEngine
{
    /// <summary>A physics body; kinematic bodies are moved by scripts only.</summary>
    public class Rigidbody : Component
    {
        public bool isKinematic;

        public void WakeUp()
        {
            throw new NotImplementedException("[battle]");
        }
    }
}
