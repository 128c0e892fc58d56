// Stand-in for UnityEngine.ScriptableObject (Unity engine): data object created by CreateInstance.
namespace UnityEngine
{
    /// <summary>Base of game data assets.</summary>
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        internal static ScriptableObject CreateInstance(System.Type type)
        {
            ScriptableObject instance = (ScriptableObject)System.Activator.CreateInstance(type, true);
            instance.name = "";
            return instance;
        }
    }
}
