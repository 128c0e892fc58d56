// Stand-in for UnityEngine.MonoBehaviour (Unity engine): script component with reflected callbacks and coroutines.
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// Base of game scripts. EngineLoop finds the private callbacks (Awake, OnEnable, Start,
    /// FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy, OnLevelWasLoaded, OnApplicationQuit)
    /// by reflection and calls them in Unity's order.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool mAwoken;
        internal bool mStarted;

        /// <summary>Runs the routine now up to its first yield; it goes on in later frames.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Coroutine.Start(this, routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Coroutine.Stop(this, c => c.mRoutine == routine);
        }

        public void StopAllCoroutines()
        {
            Coroutine.Stop(this, c => true);
        }
    }
}
