// Stand-in for UnityEngine.Resources (Unity engine): assets read from the Resources folder beside the program.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Loads assets from AppContext.BaseDirectory/Resources. A path has no extension and matches a
    /// file of that name with any extension, ignoring case. Text files become TextAssets, .prefab
    /// files a prefab GameObject kept out of the scene (see AssetFile for the format; asking for a
    /// Component type gives that component of its root), .asset files a ScriptableObject, .wav/.ogg/.mp3
    /// files a blank AudioClip. A loaded asset is kept, so loading it again returns the same object
    /// until it is destroyed. A malformed prefab or asset is logged as an error and loads as null.
    /// </summary>
    public static class Resources
    {
        private static readonly string[] TextExtensions = { "", ".txt", ".xml", ".bytes", ".json", ".csv", ".html", ".htm", ".yaml", ".fnt" };
        private static readonly string[] SoundExtensions = { ".wav", ".ogg", ".mp3" };
        private static readonly Dictionary<string, Object> sLoaded = new Dictionary<string, Object>();

        private static string Root
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        /// <summary>The first file at the path whose asset fits the type, or null.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string slash = path.Replace('\\', '/');
            int cut = slash.LastIndexOf('/');
            string folder = ResolveFolder(cut < 0 ? "" : slash.Substring(0, cut));
            if (folder == null)
                return null;
            string fileName = slash.Substring(cut + 1);
            List<string> files = new List<string>(Directory.GetFiles(folder));
            files.Sort(StringComparer.Ordinal);
            foreach (string file in files)
            {
                if (string.Equals(Path.GetFileNameWithoutExtension(file), fileName, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(Path.GetFileName(file), fileName, StringComparison.OrdinalIgnoreCase))
                {
                    Object asset = LoadFile(file, systemTypeInstance);
                    if (asset != null)
                        return asset;
                }
            }
            return null;
        }

        /// <summary>Every asset of the type in the folder and its subfolders.</summary>
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            List<Object> result = new List<Object>();
            string folder = ResolveFolder(path.Replace('\\', '/'));
            if (folder == null)
                return result.ToArray();
            List<string> files = new List<string>(Directory.GetFiles(folder, "*", SearchOption.AllDirectories));
            files.Sort(StringComparer.Ordinal);
            foreach (string file in files)
            {
                Object asset = LoadFile(file, systemTypeInstance);
                if (asset != null)
                    result.Add(asset);
            }
            return result.ToArray();
        }

        /// <summary>Loads at once; the request reports done and a coroutine yielding it resumes next frame.</summary>
        public static ResourceRequest LoadAsync(string path)
        {
            ResourceRequest request = new ResourceRequest();
            request.mAsset = Load(path);
            request.mDone = true;
            return request;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation operation = new AsyncOperation();
            operation.mDone = true;
            return operation;
        }

        private static Object LoadFile(string file, Type type)
        {
            Type kind = KindOf(file);
            if (kind == null || !(type.IsAssignableFrom(kind) || kind.IsAssignableFrom(type) || (kind == typeof(GameObject) && typeof(Component).IsAssignableFrom(type))))
                return null;
            Object asset;
            if (!sLoaded.TryGetValue(file, out asset) || asset == null)
            {
                asset = Read(Path.GetRelativePath(Root, file), File.ReadAllBytes(file));
                if (asset == null)
                    return null;
                sLoaded[file] = asset;
            }
            if (type.IsInstanceOfType(asset))
                return asset;
            GameObject prefab = asset as GameObject;
            return prefab != null && typeof(Component).IsAssignableFrom(type) ? prefab.GetComponent(type) : null;
        }

        /// <summary>What a file of this name loads as, or null for a kind the stand-in does not read.</summary>
        private static Type KindOf(string fileName)
        {
            string extension = Path.GetExtension(fileName).ToLowerInvariant();
            if (Array.IndexOf(TextExtensions, extension) >= 0)
                return typeof(TextAsset);
            if (Array.IndexOf(SoundExtensions, extension) >= 0)
                return typeof(AudioClip);
            if (extension == ".prefab")
                return typeof(GameObject);
            return extension == ".asset" ? typeof(ScriptableObject) : null;
        }

        /// <summary>The asset in a file's bytes (also used for asset bundle entries); null, logged, when malformed.</summary>
        internal static Object Read(string fileName, byte[] bytes)
        {
            string name = Path.GetFileNameWithoutExtension(fileName);
            Type kind = KindOf(fileName);
            try
            {
                if (kind == typeof(TextAsset))
                    return new TextAsset(name, bytes);
                Object asset;
                if (kind == typeof(AudioClip))
                    asset = new AudioClip();
                else if (kind == typeof(GameObject))
                    return AssetFile.ReadPrefab(new TextAsset(name, bytes).text, fileName);
                else if (kind == typeof(ScriptableObject))
                    asset = AssetFile.ReadAsset(new TextAsset(name, bytes).text, fileName);
                else
                    return null;
                asset.name = name;
                return asset;
            }
            catch (FormatException e)
            {
                Debug.LogError("Resources: " + e.Message);
                return null;
            }
        }

        /// <summary>The folder under Resources at the relative path, matching each name ignoring case.</summary>
        private static string ResolveFolder(string relative)
        {
            string current = Root;
            if (!Directory.Exists(current))
                return null;
            foreach (string part in relative.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string exact = Path.Combine(current, part);
                if (Directory.Exists(exact))
                {
                    current = exact;
                    continue;
                }
                string match = null;
                foreach (string dir in Directory.GetDirectories(current))
                {
                    if (string.Equals(Path.GetFileName(dir), part, StringComparison.OrdinalIgnoreCase))
                        match = dir;
                }
                if (match == null)
                    return null;
                current = match;
            }
            return current;
        }

        internal static void ResetState()
        {
            sLoaded.Clear();
        }
    }
}
