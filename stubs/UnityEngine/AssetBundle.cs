// Stand-in for UnityEngine.AssetBundle (Unity engine): a downloaded asset archive (its format comes with the start issue).
using System;

namespace UnityEngine
{
    /// <summary>An archive of assets loaded by name.</summary>
    public class AssetBundle : Object
    {
        public Object Load(string name)
        {
            throw new NotImplementedException("[start]");
        }

        public bool Contains(string name)
        {
            throw new NotImplementedException("[start]");
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            throw new NotImplementedException("[start]");
        }
    }
}
