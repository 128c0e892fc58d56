// Stand-in for UnityEngine.AssetBundle (Unity engine): an asset archive, here a zip of files in the Resources formats.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    /// <summary>
    /// Assets loaded by name from a zip archive whose entries are files as Resources reads them
    /// (name.prefab, name.asset, name.txt, name.wav...); the entry's folder is ignored.
    /// </summary>
    public class AssetBundle : Object
    {
        private readonly Dictionary<string, KeyValuePair<string, byte[]>> mFiles = new Dictionary<string, KeyValuePair<string, byte[]>>(System.StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Object> mLoaded = new Dictionary<string, Object>(System.StringComparer.OrdinalIgnoreCase);

        /// <summary>The bundle in the bytes, or null (logged) when they are not a zip archive.</summary>
        internal static AssetBundle FromBytes(byte[] bytes)
        {
            AssetBundle bundle = new AssetBundle();
            try
            {
                using (ZipArchive zip = new ZipArchive(new MemoryStream(bytes), ZipArchiveMode.Read))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        if (entry.Name.Length == 0)
                            continue;
                        using (Stream stream = entry.Open())
                        using (MemoryStream copy = new MemoryStream())
                        {
                            stream.CopyTo(copy);
                            bundle.mFiles[Path.GetFileNameWithoutExtension(entry.Name)] = new KeyValuePair<string, byte[]>(entry.Name, copy.ToArray());
                        }
                    }
                }
            }
            catch (InvalidDataException e)
            {
                Debug.LogError("AssetBundle: " + e.Message);
                return null;
            }
            return bundle;
        }

        public Object Load(string name)
        {
            Object asset;
            if (mLoaded.TryGetValue(name, out asset) && asset != null)
                return asset;
            KeyValuePair<string, byte[]> file;
            if (!mFiles.TryGetValue(name, out file))
                return null;
            asset = Resources.Read(file.Key, file.Value);
            if (asset != null)
                mLoaded[name] = asset;
            return asset;
        }

        public bool Contains(string name)
        {
            return mFiles.ContainsKey(name);
        }

        /// <summary>Frees the archive (the bundle then counts as destroyed); with true also destroys what it loaded.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                foreach (Object asset in mLoaded.Values)
                    DestroyImmediate(asset);
            }
            mFiles.Clear();
            mLoaded.Clear();
            mDestroyed = true;
        }
    }
}
