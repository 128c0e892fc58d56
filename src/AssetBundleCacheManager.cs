/*
 * Keeps loaded AssetBundles keyed by AssetInfo, together with the real time each was last stored
 * or fetched. GetAssetBundle refreshes that time; ClearCache uses it to unload and drop the single
 * least recently used bundle, and ClearAllCache unloads and drops them all. AssetInfo does not
 * override Equals or GetHashCode, so keys match by reference and two equal-looking AssetInfo
 * objects are different entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class AssetBundleCacheManager : Singleton<AssetBundleCacheManager>
{
    /// <summary>
    /// A struct, so reading it from the table yields a copy that must be written back to change it.
    /// </summary>
    private struct AssetCache
    {
        public AssetBundle assetBundle;
        public float lastUseTime;
    }

    private Dictionary<AssetInfo, AssetCache> mCacheTable = new Dictionary<AssetInfo, AssetCache>();

    public bool ContainsKey(AssetInfo iAssetInfo)
    {
        if (iAssetInfo == null)
            return false;

        return mCacheTable.ContainsKey(iAssetInfo);
    }

    public bool Cache(AssetInfo iAssetInfo, AssetBundle iAssetBundle)
    {
        if (iAssetInfo == null || iAssetBundle == null)
            return false;

        if (mCacheTable.ContainsKey(iAssetInfo))
        {
            // The previous bundle is replaced in the table but not unloaded here.
            Debug.LogWarning("這個物件已經存在，嘗試覆蓋原本的物件");
        }

        mCacheTable[iAssetInfo] = CreateCache(iAssetBundle);

        return true;
    }

    public bool RemoveCache(AssetInfo iAssetInfo)
    {
        if (iAssetInfo == null)
            return false;

        if (mCacheTable.ContainsKey(iAssetInfo))
        {
            return mCacheTable.Remove(iAssetInfo);
        }

        return false;
    }

    private AssetCache CreateCache(AssetBundle iAssetBundle)
    {
        return new AssetCache()
        {
            assetBundle = iAssetBundle,
            lastUseTime = Time.realtimeSinceStartup
        };
    }

    public AssetBundle GetAssetBundle(AssetInfo iAssetInfo)
    {
        AssetCache tTempAssetCache;
        if (mCacheTable.TryGetValue(iAssetInfo, out tTempAssetCache))
        {
            // The refreshed copy is stored again, otherwise the new time would be lost.
            tTempAssetCache.lastUseTime = Time.realtimeSinceStartup;
            mCacheTable[iAssetInfo] = tTempAssetCache;
            return tTempAssetCache.assetBundle;
        }

        return null;
    }

    public void ClearCache(bool unloadAllLoadedObjects = false)
    {
        // Any entry beats float.MaxValue, so on an empty table nothing is removed; among equal
        // times the first one enumerated is chosen.
        float lastUseTime = float.MaxValue;
        AssetInfo lastAssetInfo = null;
        AssetBundle lastBundle = null;
        //查找最久未使用的AssetBundle
        foreach (KeyValuePair<AssetInfo, AssetCache> kvp in mCacheTable)
        {
            AssetCache ac = kvp.Value;

            if (ac.lastUseTime < lastUseTime)
            {
                lastUseTime = ac.lastUseTime;
                lastAssetInfo = kvp.Key;
                lastBundle = ac.assetBundle;
            }
        }

        //移除AssetBundle
        if (lastBundle != null && lastAssetInfo != null)
        {
            lastBundle.Unload(unloadAllLoadedObjects);
            mCacheTable.Remove(lastAssetInfo);
        }
    }


    public void ClearAllCache(bool unloadAllLoadedObjects = false)
    {
        // Passing true to Unload also destroys objects already loaded from each bundle.
        foreach (KeyValuePair<AssetInfo, AssetCache> kvp in mCacheTable)
        {
            AssetCache ac = kvp.Value;

            AssetBundle tAssetBundleToDestroy = ac.assetBundle;

            if (tAssetBundleToDestroy != null)
            {
                tAssetBundleToDestroy.Unload(unloadAllLoadedObjects);
            }
        }

        mCacheTable.Clear();
    }
}
