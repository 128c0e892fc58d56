// Stand-in for UnityEngine.ScriptableObject (Unity engine): data object created by CreateInstance.
namespace UnityEngine
{
    /// <summary>Base of game data assets.</summary>
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            T instance = (T)System.Activator.CreateInstance(typeof(T), true);
            instance.name = "";
            return instance;
        }
    }
}
