// Stand-in for the Unity player (Unity engine): loads the first scene, runs the frame loop and reads commands from standard input.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Threading;
using UnityEngine;

/// <summary>
/// Builds the first scene as the project's scene holds it: the object "Main" with the Main
/// component, whose debug buttons H, N, L, Auto and Back are its children (each a BoxCollider and a
/// UILabel with its name), wired before Main wakes. Then runs frames at Application.targetFrameRate
/// (30 when unset) until Application.Quit or the end of standard input (after a pending wait).
/// Commands, one a line, run between frames, the first after the first frame (Start has run):
///   key &lt;KeyCode&gt;     the key is down for the next frame
///   click &lt;x&gt;         clicks (UICamera.Click) the first active clickable object named x, or at path x
///                   from a root, or whose path ends with /x; prints "clicked &lt;path&gt;" or
///                   "click: no active clickable object &lt;x&gt;"
///   press &lt;x&gt;         a touch goes down on x (UICamera.Press), found as click finds it
///   drag &lt;x&gt; &lt;dx&gt; &lt;dy&gt;  the pressed touch moves dx, dy pixels (x right, y up) over x (UICamera.Drag)
///   release &lt;x&gt;       the touch comes up from x
///   wait &lt;seconds&gt;    runs that much game time before the next command
///   screen          prints "screen:", then a line for each active object with a UIWidget, a bar or an
///                   enabled collider, in hierarchy order: two spaces, its path, then two spaces and
///                   the UILabel text in quotes (newlines as \n) if it has one, "  value=<v>" for a
///                   bar (UIProgressBar, UISlider), then "  [click]" when it can be clicked; then
///                   "  gui: <text>" for each text the behaviours' OnGUI draws
///   add &lt;o&gt; &lt;x&gt; [p]   as the editor's drag onto the first active object o (name or path): adds the
///                   game's component of type x (with the field values of that component on the root of the
///                   prefab at Resources path p, as the editor's paste of component values), else puts a
///                   copy of the prefab at Resources path x under o
///   menu &lt;o&gt; &lt;c&gt; &lt;m&gt;  runs the method of o's component c whose [ContextMenu] text or name is m (as the
///                   inspector's context menu; a method without one by its name, when it takes no arguments);
///                   prints "returned <value>" for a method that returns one
///   quit            Application.Quit
/// </summary>
public static class Program
{
    private static int Main()
    {
        BlockingCollection<string> commands = new BlockingCollection<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
                commands.Add(line);
            commands.CompleteAdding();
        });
        reader.IsBackground = true;
        reader.Start();

        LoadFirstScene();
        float waitUntil = 0f;
        while (!EngineLoop.QuitRequested)
        {
            long frameStart = Stopwatch.GetTimestamp();
            float delta = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
            EngineLoop.RunFrame(delta);
            string command;
            while (!EngineLoop.QuitRequested && Time.time >= waitUntil && commands.TryTake(out command))
                Execute(command.Trim(), ref waitUntil);
            if (!EngineLoop.QuitRequested && Time.time >= waitUntil && commands.IsCompleted)
                Application.Quit();
            TimeSpan left = TimeSpan.FromSeconds(delta) - Stopwatch.GetElapsedTime(frameStart);
            if (!EngineLoop.QuitRequested && left > TimeSpan.Zero)
                Thread.Sleep(left);
        }
        return 0;
    }

    /// <summary>Like scene loading: the components get their serialized references before Awake.</summary>
    public static global::Main LoadFirstScene()
    {
        GameObject go = new GameObject("Main");
        go.SetActive(false);
        global::Main main = go.AddComponent<global::Main>();
        main.H = Button(go, "H");
        main.N = Button(go, "N");
        main.L = Button(go, "L");
        main.Auto = Button(go, "Auto");
        main.Back = Button(go, "Back");
        go.SetActive(true);
        return main;
    }

    private static GameObject Button(GameObject parent, string name)
    {
        GameObject button = new GameObject(name);
        button.transform.parent = parent.transform;
        button.AddComponent<BoxCollider>();
        button.AddComponent<UILabel>().text = name;
        return button;
    }

    private static void Execute(string command, ref float waitUntil)
    {
        string[] parts = command.Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0)
            return;
        string argument = parts.Length > 1 ? parts[1].Trim() : "";
        KeyCode key;
        float seconds;
        switch (parts[0])
        {
            case "quit":
                Application.Quit();
                break;
            case "wait":
                if (float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                    waitUntil = Time.time + seconds;
                else
                    Console.WriteLine("Bad wait: " + command);
                break;
            case "key":
                if (Enum.TryParse(argument, true, out key))
                    EngineLoop.PressKey(key);
                else
                    Console.WriteLine("Unknown key: " + argument);
                break;
            case "click":
                Click(argument);
                break;
            case "screen":
                PrintScreen();
                break;
            case "add":
                Add(argument.Split((char[])null, 3, StringSplitOptions.RemoveEmptyEntries));
                break;
            case "menu":
                Menu(argument.Split((char[])null, 3, StringSplitOptions.RemoveEmptyEntries));
                break;
            case "press":
            case "release":
                Touch(argument, t => UICamera.Press(t.gameObject, parts[0] == "press"), parts[0], parts[0] == "press" ? "pressed" : "released");
                break;
            case "drag":
                string[] args = argument.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                float dx, dy;
                if (args.Length == 3 && float.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out dx)
                    && float.TryParse(args[2], NumberStyles.Float, CultureInfo.InvariantCulture, out dy))
                    Touch(args[0], t => UICamera.Drag(t.gameObject, new Vector2(dx, dy)), "drag", "dragged");
                else
                    Console.WriteLine("Bad drag: " + command);
                break;
            default:
                Console.WriteLine("Unknown command: " + command);
                break;
        }
    }

    private static void Click(string target)
    {
        Touch(target, t => UICamera.Click(t.gameObject), "click", "clicked");
    }

    /// <summary>Does the touch on the first active clickable object named target, at path target or whose path ends with /target.</summary>
    private static void Touch(string target, Action<Transform> touch, string what, string done)
    {
        foreach (Transform t in SceneTree())
        {
            string path = PathOf(t);
            if ((t.name == target || path == target || path.EndsWith("/" + target)) && UICamera.IsClickable(t.gameObject))
            {
                Console.WriteLine(done + " " + path);
                touch(t);
                return;
            }
        }
        Console.WriteLine(what + ": no active clickable object " + target);
    }

    private static void PrintScreen()
    {
        Console.WriteLine("screen:");
        foreach (Transform t in SceneTree())
        {
            bool clickable = UICamera.IsClickable(t.gameObject);
            UIProgressBar bar = t.GetComponent<UIProgressBar>();
            if (!clickable && t.GetComponent<UIWidget>() == null && bar == null)
                continue;
            UILabel label = t.GetComponent<UILabel>();
            Console.WriteLine("  " + PathOf(t)
                + (label != null ? "  \"" + label.text.Replace("\n", "\\n") + "\"" : "")
                + (bar != null ? "  value=" + bar.value.ToString("0.00", CultureInfo.InvariantCulture) : "")
                + (clickable ? "  [click]" : ""));
        }
        foreach (string text in EngineLoop.DrawGUI())
            Console.WriteLine("  gui: " + text);
    }

    private static GameObject Find(string target)
    {
        foreach (Transform t in SceneTree())
        {
            string path = PathOf(t);
            if (t.name == target || path == target || path.EndsWith("/" + target))
                return t.gameObject;
        }
        Console.WriteLine("no active object " + target);
        return null;
    }

    /// <summary>A component type of the game's scripts.</summary>
    private static Type ComponentType(string name)
    {
        Type type = typeof(global::Main).Assembly.GetType(name);
        return type != null && typeof(Component).IsAssignableFrom(type) ? type : null;
    }

    private static void Add(string[] args)
    {
        GameObject go = args.Length >= 2 ? Find(args[0]) : null;
        if (go == null)
            return;
        Type type = ComponentType(args[1]);
        if (type != null)
        {
            Component c = go.AddComponent(type);
            GameObject values = args.Length == 3 ? Resources.Load(args[2]) as GameObject : null;
            Component source = values == null ? null : values.GetComponent(type);
            for (Type t = type; source != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                        f.SetValue(c, f.GetValue(source));
                }
            }
            Console.WriteLine("added " + type.Name + " to " + PathOf(go.transform)
                + (args.Length < 3 ? "" : source != null ? " with the values of " + args[2] : ", no " + type.Name + " in " + args[2]));
            return;
        }
        GameObject prefab = Resources.Load(args[1]) as GameObject;
        if (prefab == null)
        {
            Console.WriteLine("add: no component or prefab " + args[1]);
            return;
        }
        GameObject copy = NGUITools.AddChild(go, prefab);
        copy.name = prefab.name;
        Console.WriteLine("added " + PathOf(copy.transform));
    }

    private static void Menu(string[] args)
    {
        GameObject go = args.Length == 3 ? Find(args[0]) : null;
        Type type = go == null ? null : ComponentType(args[1]);
        Component component = type == null ? null : go.GetComponent(type);
        if (component == null)
        {
            Console.WriteLine("menu: no component " + (args.Length > 1 ? args[1] : ""));
            return;
        }
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        MethodInfo found = null;
        foreach (MethodInfo m in type.GetMethods(flags))
        {
            ContextMenu menu = m.GetCustomAttribute<ContextMenu>();
            if ((menu != null && (menu.menuItem == args[2] || m.Name == args[2])) || (found == null && m.Name == args[2] && m.GetParameters().Length == 0))
                found = m;
        }
        if (found == null)
        {
            Console.WriteLine("menu: no method " + args[2] + " in " + type.Name);
            return;
        }
        Console.WriteLine("menu " + type.Name + "." + found.Name);
        try
        {
            object result = found.Invoke(found.IsStatic ? null : component, null);
            if (found.ReturnType != typeof(void))
                Console.WriteLine("returned " + result);
        }
        catch (TargetInvocationException e)
        {
            UnityEngine.Debug.LogException(e.InnerException);
        }
    }

    /// <summary>The active objects of the scene, each root (in creation order) followed by its subtree, depth first.</summary>
    private static List<Transform> SceneTree()
    {
        List<Transform> result = new List<Transform>();
        foreach (GameObject go in EngineLoop.SceneObjects())
        {
            if (go.transform.parent == null)
                AddTree(go.transform, result);
        }
        return result;
    }

    private static void AddTree(Transform t, List<Transform> result)
    {
        if (!t.gameObject.activeInHierarchy)
            return;
        result.Add(t);
        foreach (Transform child in t)
            AddTree(child, result);
    }

    private static string PathOf(Transform t)
    {
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }
}
