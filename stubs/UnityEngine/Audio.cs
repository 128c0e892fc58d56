// Stand-in for UnityEngine.AudioClip and AudioListener (Unity engine): sound keeps only its objects.
namespace UnityEngine
{
    /// <summary>A sound asset.</summary>
    public class AudioClip : Object
    {
    }

    /// <summary>The ears of the scene.</summary>
    public class AudioListener : Behaviour
    {
    }
}
