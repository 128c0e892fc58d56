// Stand-in for UnityEngine.Bounds (Unity engine): axis-aligned box.
namespace UnityEngine
{
    /// <summary>An axis-aligned box given by its center and size.</summary>
    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 extents
        {
            get { return size * 0.5f; }
        }
    }
}
