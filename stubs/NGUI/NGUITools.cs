// Stand-in for NGUI's NGUITools (UI library): helpers for adding UI children and the sound volume.
using UnityEngine;

/// <summary>UI helpers.</summary>
public static class NGUITools
{
    /// <summary>UI sound volume (0..1), kept in PlayerPrefs under "Sound".</summary>
    public static float soundVolume
    {
        get { return PlayerPrefs.GetFloat("Sound", 1f); }
        set { PlayerPrefs.SetFloat("Sound", value); }
    }

    /// <summary>A copy of the prefab placed under the parent at its origin, on the parent's layer.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = (GameObject)Object.Instantiate(prefab);
        if (parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }
}
