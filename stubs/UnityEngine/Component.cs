// Stand-in for UnityEngine.Component (Unity engine): something attached to a GameObject, with Unity 4 shortcuts.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A part of a game object. Its name and tag are the object's.
    /// </summary>
    public class Component : Object
    {
        internal GameObject mGameObject;

        /// <summary>
        /// Nothing here checks mDestroyed. In Unity, reading gameObject on a destroyed component
        /// throws MissingReferenceException.
        /// </summary>
        public GameObject gameObject
        {
            get { return mGameObject; }
        }

        public Transform transform
        {
            get { return mGameObject.transform; }
        }

        public override string name
        {
            get { return mGameObject.name; }
            set { mGameObject.name = value; }
        }

        public string tag
        {
            get { return mGameObject.tag; }
            set { mGameObject.tag = value; }
        }

        public bool CompareTag(string tag)
        {
            return mGameObject.CompareTag(tag);
        }

        // Unity 4 shortcuts.
        public Collider collider { get { return mGameObject.collider; } }
        public Rigidbody rigidbody { get { return mGameObject.rigidbody; } }
        public Renderer renderer { get { return mGameObject.renderer; } }
        public ParticleSystem particleSystem { get { return mGameObject.particleSystem; } }

        public T GetComponent<T>()
        {
            return mGameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return mGameObject.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return mGameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return mGameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return mGameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public void SendMessage(string methodName)
        {
            mGameObject.SendMessage(methodName);
        }

        public void SendMessage(string methodName, object value)
        {
            mGameObject.SendMessage(methodName, value);
        }
    }
}
