// Stand-in for UnityEngine.TextMesh (Unity engine): 3D text keeps its string.
namespace UnityEngine
{
    /// <summary>Text drawn in the 3D scene.</summary>
    public class TextMesh : Component
    {
        public string text = "";
    }
}
