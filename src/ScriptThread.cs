using System.Collections;
using UnityEngine;

/// <summary>
/// Runs coroutines for code that is not a MonoBehaviour, on one hidden object that survives
/// scene loads.
/// </summary>
public static class ScriptThread
{
    private static Runner sRunner;

    static Runner GetRunner()
    {
        // Unity's == also catches a runner whose object was destroyed; a new one is made then.
        if (sRunner == null)
        {
            GameObject go = new GameObject("ScriptThread");
            Object.DontDestroyOnLoad(go);
            sRunner = go.AddComponent<Runner>();
        }
        return sRunner;
    }

    /// <summary>
    /// Starts the routine; the result can be yielded to wait for it.
    /// </summary>
    public static Coroutine Start(IEnumerator routine)
    {
        return GetRunner().StartCoroutine(routine);
    }

    public static void Stop(IEnumerator routine)
    {
        if (sRunner == null || routine == null)
        {
            return;
        }
        sRunner.StopCoroutine(routine);
    }

    public static void StopAll()
    {
        if (sRunner == null)
        {
            return;
        }
        sRunner.StopAllCoroutines();
    }

    /// <summary>
    /// The component that owns the coroutines.
    /// </summary>
    private class Runner : MonoBehaviour
    {
    }
}
