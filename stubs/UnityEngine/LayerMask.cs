// Stand-in for UnityEngine.LayerMask (Unity engine): layer names to layer numbers.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Layer numbers by name. Unity's built-in layers keep their numbers; every other name gets the
    /// next free user layer (8..31) the first time it is asked for, and keeps it until EngineLoop.Reset.
    /// </summary>
    public struct LayerMask
    {
        private static readonly string[] BuiltIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        private static readonly Dictionary<string, int> sUserLayers = new Dictionary<string, int>();

        public static int NameToLayer(string layerName)
        {
            int index = System.Array.IndexOf(BuiltIn, layerName);
            if (index >= 0 && layerName.Length > 0)
                return index;
            int layer;
            if (sUserLayers.TryGetValue(layerName, out layer))
                return layer;
            if (string.IsNullOrEmpty(layerName) || sUserLayers.Count >= 24)
                return -1;
            layer = 8 + sUserLayers.Count;
            sUserLayers[layerName] = layer;
            return layer;
        }

        internal static void ResetState()
        {
            sUserLayers.Clear();
        }
    }
}
