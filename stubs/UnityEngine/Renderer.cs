// Stand-in for UnityEngine.Renderer, MeshRenderer, SkinnedMeshRenderer and MeshFilter (Unity engine): render state only.
namespace UnityEngine
{
    /// <summary>Draws its object; only its state is kept.</summary>
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        public Bounds bounds;
    }

    /// <summary>Renders a mesh.</summary>
    public class MeshRenderer : Renderer
    {
    }

    /// <summary>Renders a skinned mesh.</summary>
    public class SkinnedMeshRenderer : Renderer
    {
    }

    /// <summary>Holds the object's mesh.</summary>
    public class MeshFilter : Component
    {
    }
}
