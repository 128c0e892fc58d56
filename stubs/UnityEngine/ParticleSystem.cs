// Stand-in for UnityEngine.ParticleSystem (Unity engine): particles keep only their playing state.
namespace UnityEngine
{
    /// <summary>A particle effect; only whether it plays is kept.</summary>
    public class ParticleSystem : Component
    {
        public bool isPlaying;

        /// <summary>Starts this effect and, with withChildren, the effects below it.</summary>
        public void Play(bool withChildren)
        {
            foreach (ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this })
                p.isPlaying = true;
        }
    }
}
