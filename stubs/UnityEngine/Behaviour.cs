// Stand-in for UnityEngine.Behaviour (Unity engine): a component that can be enabled and disabled.
namespace UnityEngine
{
    /// <summary>
    /// A component with an enabled switch; a MonoBehaviour gets OnEnable/OnDisable when it flips.
    /// </summary>
    public class Behaviour : Component
    {
        internal bool mEnabled = true;

        public bool enabled
        {
            get { return mEnabled; }
            set
            {
                if (mEnabled == value)
                    return;
                mEnabled = value;
                EngineLoop.EnabledChanged(this);
            }
        }
    }
}
