// Stand-in for the Unity engine's player loop (not a Unity API): the frame driver the player and tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs the scene the way Unity's player loop does. Public API:
    ///   RunFrame(float deltaTime)  advances Time by deltaTime and runs one frame: Start for behaviours
    ///                              that have not started, FixedUpdate for each whole fixed step, the
    ///                              trigger messages (Physics), Update, coroutines, NavMeshAgent
    ///                              moves and Animator clips (their events), LateUpdate,
    ///                              end-of-frame coroutines, then the destruction that Destroy queued
    ///                              and a level that Application.LoadLevel asked for.
    ///   PressKey(KeyCode key)      Input.GetKeyDown(key) is true during the next RunFrame only.
    ///   LoadLevel(int level)       destroys the root objects not kept by DontDestroyOnLoad and sends
    ///                              OnLevelWasLoaded(level) to the live behaviours.
    ///   LoadLevel(string name)     the same for the scene file Resources/Scenes/<name> (a prefab file
    ///                              whose root object holds the scene's objects), which is placed in
    ///                              the scene first; its level is 1 for the first scene so loaded, 2
    ///                              for the next new name... Application.LoadLevel asks for it at the
    ///                              end of the frame, as Unity does.
    ///   QuitRequested              set by Application.Quit (which also sends OnApplicationQuit).
    ///   SceneObjects()             the live scene objects in creation order (not prefab assets).
    ///   DrawGUI()                  calls OnGUI on the running behaviours and returns the texts they drew.
    ///   Reset()                    forgets every object, coroutine and static engine state, without
    ///                              callbacks (between tests).
    /// Exceptions thrown by callbacks and coroutines are logged, as Unity does, and the frame goes on.
    /// </summary>
    public static class EngineLoop
    {
        private static readonly List<GameObject> sObjects = new List<GameObject>();
        private static readonly List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
        private static readonly List<KeyValuePair<Object, float>> sDestroyQueue = new List<KeyValuePair<Object, float>>();
        private static readonly HashSet<Object> sDestroying = new HashSet<Object>(ReferenceEqualityComparer.Instance);
        private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> sCallbacks = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        private static readonly List<string> sLevels = new List<string>();
        private static string sPendingLevel;
        private static float sFixedTime;

        public static bool QuitRequested { get; private set; }

        public static void RunFrame(float deltaTime)
        {
            Time.BeginFrame(Math.Max(0f, deltaTime));
            Input.BeginFrame();

            foreach (MonoBehaviour b in sBehaviours.ToArray())
            {
                if (!b.mStarted && IsRunning(b))
                {
                    b.mStarted = true;
                    IEnumerator routine = Call(b, "Start") as IEnumerator;
                    if (routine != null)
                        b.StartCoroutine(routine);
                }
            }

            sFixedTime += Time.deltaTime;
            while (sFixedTime >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f)
            {
                sFixedTime -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                CallStarted("FixedUpdate");
            }
            Time.deltaTime = Math.Max(0f, deltaTime);

            // Physics.Simulate runs once per frame, after all the fixed steps, so trigger messages
            // come once per frame even when no fixed step ran. Unity instead runs its physics step
            // and sends trigger messages right after each FixedUpdate step.
            Physics.Simulate();
            CallStarted("Update");
            Coroutine.RunPhase(false);
            NavMeshAgent.StepAll(Time.deltaTime);
            Animator.StepAll(Time.deltaTime);
            CallStarted("LateUpdate");
            Coroutine.RunPhase(true);

            foreach (KeyValuePair<Object, float> entry in sDestroyQueue.ToArray())
            {
                if (entry.Value <= Time.time)
                {
                    sDestroyQueue.Remove(entry);
                    DestroyNow(entry.Key);
                }
            }
            Input.EndFrame();
            if (sPendingLevel != null)
            {
                string level = sPendingLevel;
                sPendingLevel = null;
                LoadLevel(level);
            }
        }

        internal static void RequestLevel(string name)
        {
            sPendingLevel = name;
        }

        public static void LoadLevel(string name)
        {
            GameObject scene = Resources.Load("Scenes/" + name) as GameObject;
            if (scene == null)
            {
                Debug.LogError("Level '" + name + "' could not be loaded");
                return;
            }
            if (!sLevels.Contains(name))
                sLevels.Add(name);
            LoadLevel(sLevels.IndexOf(name) + 1, scene);
        }

        public static void PressKey(KeyCode key)
        {
            Input.Press(key);
        }

        public static void LoadLevel(int level)
        {
            LoadLevel(level, null);
        }

        private static void LoadLevel(int level, GameObject scene)
        {
            foreach (GameObject go in sObjects.ToArray())
            {
                if (go.transform.parent == null && !go.mDontDestroyOnLoad)
                    DestroyNow(go);
            }
            if (scene != null)
                Object.Instantiate(scene).name = scene.name;
            foreach (MonoBehaviour b in sBehaviours.ToArray())
            {
                if (b.mAwoken && !b.mDestroyed)
                    Call(b, "OnLevelWasLoaded", level);
            }
        }

        public static void Reset()
        {
            foreach (GameObject go in sObjects)
            {
                go.mDestroyed = true;
                foreach (Component c in go.mComponents)
                    c.mDestroyed = true;
            }
            sObjects.Clear();
            sBehaviours.Clear();
            sDestroyQueue.Clear();
            sDestroying.Clear();
            sFixedTime = 0f;
            sPendingLevel = null;
            sLevels.Clear();
            Physics.ResetState();
            QuitRequested = false;
            Coroutine.ResetAll();
            Time.ResetState();
            Input.ResetState();
            Application.ResetState();
            PlayerPrefs.ResetState();
            Resources.ResetState();
            Screen.ResetState();
            QualitySettings.ResetState();
            RenderSettings.fog = false;
            LayerMask.ResetState();
            NavMeshAgent.ResetState();
            Animator.ResetState();
        }

        internal static void RequestQuit()
        {
            if (QuitRequested)
                return;
            QuitRequested = true;
            foreach (MonoBehaviour b in sBehaviours.ToArray())
            {
                if (b.mAwoken && !b.mDestroyed)
                    Call(b, "OnApplicationQuit");
            }
            PlayerPrefs.Save();
        }

        internal static void Register(GameObject go)
        {
            sObjects.Add(go);
        }

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour)
                sBehaviours.Add((MonoBehaviour)c);
        }

        public static GameObject[] SceneObjects()
        {
            return sObjects.ToArray();
        }

        public static List<string> DrawGUI()
        {
            GUI.sDrawn = new List<string>();
            // OnGUI is called once per DrawGUI here, unlike Unity, which calls it several times
            // per frame, once for each GUI event such as layout and repaint.
            CallStarted("OnGUI");
            List<string> drawn = GUI.sDrawn;
            GUI.sDrawn = null;
            return drawn;
        }

        /// <summary>Awake (once) and OnEnable for a component whose object is active.</summary>
        internal static void Activate(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if ((object)b == null || b.mDestroyed)
                return;
            if (!b.mAwoken)
            {
                b.mAwoken = true;
                Call(b, "Awake");
            }
            if (b.mEnabled && !b.mDestroyed && b.gameObject.activeInHierarchy)
                Call(b, "OnEnable");
        }

        /// <summary>The object's active-in-hierarchy state flipped: wake/enable or disable its subtree.</summary>
        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            List<GameObject> tree = new List<GameObject>();
            CollectTree(go, tree, true);
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.mComponents.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if ((object)b == null || b.mDestroyed)
                        continue;
                    if (nowActive)
                    {
                        Activate(b);
                    }
                    else
                    {
                        if (b.mAwoken && b.mEnabled)
                            Call(b, "OnDisable");
                        b.StopAllCoroutines();
                    }
                }
            }
        }

        internal static void EnabledChanged(Behaviour behaviour)
        {
            MonoBehaviour b = behaviour as MonoBehaviour;
            if ((object)b == null || !b.mAwoken || b.mDestroyed || !b.gameObject.activeInHierarchy)
                return;
            Call(b, b.mEnabled ? "OnEnable" : "OnDisable");
        }

        internal static void ScheduleDestroy(Object obj, float when)
        {
            sDestroyQueue.Add(new KeyValuePair<Object, float>(obj, when));
        }

        /// <summary>Destroys at once: OnDisable and OnDestroy, then the object and its subtree are gone.</summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj == null || sDestroying.Contains(obj))
                return;
            sDestroying.Add(obj);
            try
            {
                if (obj is GameObject)
                    DestroyGameObject((GameObject)obj);
                else if (obj is Transform)
                    Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                else if (obj is Component)
                    DestroyComponent((Component)obj);
                else
                    obj.mDestroyed = true;
            }
            finally
            {
                sDestroying.Remove(obj);
            }
        }

        private static void DestroyGameObject(GameObject go)
        {
            List<GameObject> tree = new List<GameObject>();
            CollectTree(go, tree, false);
            foreach (GameObject g in tree)
            {
                bool active = g.activeInHierarchy;
                foreach (Component c in g.mComponents.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if ((object)b != null && active && b.mAwoken && b.mEnabled && !b.mDestroyed)
                        Call(b, "OnDisable");
                }
            }
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.mComponents.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if ((object)b != null && b.mAwoken && !b.mDestroyed)
                        Call(b, "OnDestroy");
                }
            }
            go.transform.DetachFromParent();
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.mComponents)
                    Forget(c);
                g.mDestroyed = true;
                sObjects.Remove(g);
            }
        }

        private static void DestroyComponent(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if ((object)b != null)
            {
                if (b.mAwoken && b.mEnabled && b.gameObject.activeInHierarchy)
                    Call(b, "OnDisable");
                if (b.mAwoken)
                    Call(b, "OnDestroy");
            }
            Forget(c);
            c.gameObject.mComponents.Remove(c);
        }

        private static void Forget(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if ((object)b != null)
            {
                b.StopAllCoroutines();
                sBehaviours.Remove(b);
            }
            c.mDestroyed = true;
        }

        private static void CollectTree(GameObject go, List<GameObject> tree, bool activeOnly)
        {
            tree.Add(go);
            foreach (Transform child in go.transform.mChildren)
            {
                if (!activeOnly || child.gameObject.mActiveSelf)
                    CollectTree(child.gameObject, tree, activeOnly);
            }
        }

        private static bool IsRunning(MonoBehaviour b)
        {
            return !b.mDestroyed && b.mAwoken && b.mEnabled && b.gameObject.activeInHierarchy;
        }

        private static void CallStarted(string callback)
        {
            foreach (MonoBehaviour b in sBehaviours.ToArray())
            {
                if (b.mStarted && IsRunning(b))
                    Call(b, callback);
            }
        }

        /// <summary>Calls the behaviour's callback of that name if its class (or a base) declares one.</summary>
        private static object Call(MonoBehaviour b, string callback, params object[] args)
        {
            MethodInfo m = FindCallback(b.GetType(), callback, args.Length);
            return m == null ? null : Invoke(b, m, args.Length == 0 ? null : args);
        }

        private static MethodInfo FindCallback(Type type, string callback, int parameterCount)
        {
            Dictionary<string, MethodInfo> methods;
            if (!sCallbacks.TryGetValue(type, out methods))
            {
                methods = new Dictionary<string, MethodInfo>();
                sCallbacks[type] = methods;
            }
            MethodInfo found;
            if (methods.TryGetValue(callback, out found))
                return found;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(flags))
                {
                    if (m.Name == callback && m.GetParameters().Length == parameterCount)
                    {
                        found = m;
                        break;
                    }
                }
            }
            methods[callback] = found;
            return found;
        }

        internal static object Invoke(object target, MethodInfo method, object[] args)
        {
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }
    }
}
