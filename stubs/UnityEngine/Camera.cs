// Stand-in for UnityEngine.Camera (Unity engine): cameras keep only their state; Camera.main is found in the scene.
namespace UnityEngine
{
    /// <summary>A camera. Rendering is not done; the main camera is the first enabled one tagged MainCamera.</summary>
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject go in EngineLoop.SceneObjects())
                {
                    if (go.tag != "MainCamera" || !go.activeInHierarchy)
                        continue;
                    Camera camera = go.GetComponent<Camera>();
                    if (camera != null && camera.enabled)
                        return camera;
                }
                return null;
            }
        }
    }
}
