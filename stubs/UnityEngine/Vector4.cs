// Stand-in for UnityEngine.Vector4 (Unity engine): four floats (the UI panel's clip region).
namespace UnityEngine
{
    /// <summary>Four floats.</summary>
    public struct Vector4
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Vector4(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }
    }
}
