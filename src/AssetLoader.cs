/*
 * Loads one asset by id and reports the result through loadingFinish. StartLoadAsset resolves the
 * id to an AssetInfo via AssetManager. If AssetBundleCacheManager already holds the bundle, the
 * asset is taken from it synchronously; otherwise a coroutine is started through ScriptThread,
 * which reads the bundle file into the cache or, when no file exists, loads from Resources. Every
 * path ends in Done, which records the asset, error and progress, may request a preload and then
 * invokes the callback. Clear resets a finished loader for another load and is refused while a
 * task is pending.
 */
using System;
using UnityEngine;
using System.Collections;

public class AssetLoader
{
    /// <summary>
    /// ID
    /// </summary>
    public int assetID { get; private set; }
    /// <summary>
    /// 使用者自行定义传回去
    /// </summary>
    public object userData { get; private set; }

    /// <summary>
    /// 载入完成的素材
    /// </summary>
    public UnityEngine.Object asset;
    /// <summary>
    /// 是否完成
    /// </summary>
    public bool isDone { get; private set; }
    /// <summary>
    /// 正在载入中
    /// </summary>
    public bool isLoading { get; private set; }
    /// <summary>
    /// 载入进度
    /// </summary>
    public float progress { get; private set; }

    /// <summary>
    /// 载入完成时候的讯息
    /// </summary>
    public string error { get; private set; }

    private int mPreloadCount
    {
        get;
        set;
    }
    public int preloadCount
    {
        get
        {
            return mPreloadCount;
        }
        private set
        {
            mPreloadCount = value;
        }
    }

    private AssetInfo mAssetInfo
    {
        get;
        set;
    }
    public AssetInfo assetInfo
    {
        get
        {
            // Resolved lazily and cached; a null result is not cached, so the lookup is tried
            // again on the next access.
            if (mAssetInfo == null)
            {
                if (Singleton<AssetManager>.Instance == null)
                {
                    Debug.LogWarning("尚未啟動 AssetManager");
                    return null;
                }
                mAssetInfo = Singleton<AssetManager>.Instance.GetAssetInfo(assetID);
            }

            return mAssetInfo;
        }
    }

    public System.Action<AssetLoader> loadingFinish;

    /// <summary>
    /// Set only while a coroutine is pending; Done resets it, which is what lets Clear run again.
    /// </summary>
    private IEnumerator asycLoadingTask = null;

    public static AssetLoader CreateAssetLoader(int iAssetID, int iPreloadCount = 0, object iUserData = null)
    {
        return new AssetLoader()
        {
            assetID = iAssetID,
            preloadCount = iPreloadCount,
            userData = iUserData
        };
    }

    /// <summary>
    /// 清除
    /// </summary>
    public void Clear()
    {
        if (asycLoadingTask == null)
        {
            error = string.Empty;
            isDone = false;
            progress = 0f;
            asset = null;
        }
        else
        {
            Debug.LogWarning("正在進行載入工作，無法執行Clear");
        }
    }

    /// <summary>
    /// 開始從AssetBundle進行載入素材(Asynchronous)
    /// </summary>
    public void StartLoadAsset()
    {
        //已經載入過了，直接呼叫Function回傳
        if (isDone)
        {
            // A repeat call fires the callback again with the stored asset, but with a non-empty
            // error message.
            Done(asset, string.Format("AssetID {0} 已經載入完成。如果要重新載入，先呼叫Clear", this.assetID));
            return;
        }

        //取得這個AssetID的資訊
        if (assetInfo == null)
        {
            Done(null, string.Format("無法取得ID:{0}的AssetInfo", this.assetID));
            return;
        }

        //如果這個AssetBundle已經存在Cache，不用再進行Asynchronous，使用同步的方式取出AssetBundle
        if (Singleton<AssetBundleCacheManager>.Instance.ContainsKey(assetInfo))
        {
            // The cached path finishes synchronously, so loadingFinish runs before StartLoadAsset
            // returns.
            AssetBundle tTempAssetBundle = Singleton<AssetBundleCacheManager>.Instance.GetAssetBundle(assetInfo);


            UnityEngine.Object tTempObject = tTempAssetBundle.Load(assetInfo.assetName);

            if (tTempObject == null)
            {
                Done(tTempObject, string.Format("無法在 {0} 這個AssetBundle載入 {1} Asset", assetInfo.assetBundleName, assetInfo.assetName));
            }
            else
            {
                Done(tTempObject);
            }
        }
        else
        {
            //從AssetPath載入AssetBundle，使用Cache
            //Start Asynchronous Loading

            //如果在本機有找到AssetBundle，載入本地的AssetBundle
            if (System.IO.File.Exists(assetInfo.assetBundleFullPath))
            {
                //A.按照AssetBundle的方式尋找素材
                asycLoadingTask = LoadAssetBundleIntoCache();
            }
            else
            {
                //B.直接從Asset的Resource方式尋找素材
                asycLoadingTask = LoadAssetFromResource();
            }

            // The task is assigned before it starts, so Clear sees a load in progress.
            ScriptThread.Start(asycLoadingTask);
        }
    }
    private IEnumerator LoadAssetBundleIntoCache()
    {
        isLoading = true;

        WWW www = WWW.LoadFromCacheOrDownload("file://" + assetInfo.assetBundleFullPath, 0);
        while (!www.isDone)
        {
            progress = www.progress;
            yield return null;
        }

        // A file that is no bundle gives no error but no bundle either.
        if (string.IsNullOrEmpty(www.error) && www.assetBundle != null)
        {
            AssetBundle assetBundle = www.assetBundle;
            // The bundle is cached even when the asset is missing from it, so later loads from the
            // same bundle skip the file read.
            Singleton<AssetBundleCacheManager>.Instance.Cache(assetInfo, assetBundle);

            if (assetBundle.Contains(assetInfo.assetName))
            {
                Done(assetBundle.Load(assetInfo.assetName));
            }
            else
            {
                Done(null, string.Format("從 {0} AssetBundle 找不到 {1} 這個Asset，檢查AssetTable是否正確", assetInfo.assetBundleName, assetInfo.assetName));
            }
        }
        else
        {
            Done(null, string.Format("載入 {0} AssetBundle失敗。錯誤內容如下 \n {1}", assetInfo.assetBundleFullPath, www.error));
        }
        // Dispose runs after Done, so the callback executes while www is still alive.
        www.Dispose();

        isLoading = false;
    }
    private IEnumerator LoadAssetFromResource()
    {
        isLoading = true;

        ResourceRequest resourceRequest = Resources.LoadAsync(assetInfo.resourcePath);
        while (!resourceRequest.isDone)
        {
            progress = resourceRequest.progress;
            yield return null;
        }

        UnityEngine.Object tempObject = resourceRequest.asset;

        if (tempObject == null)
        {
            Done(tempObject, string.Format("Resource載入失敗，找不到指定的素材 {0}", assetInfo.resourcePath));
        }
        else
        {
            Done(tempObject);
        }

        isLoading = false;
    }

    /// <summary>
    /// An empty error marks success; asycLoadingTask is cleared before the callback, so a callback
    /// may call Clear and StartLoadAsset again.
    /// </summary>
    private void Done(UnityEngine.Object iAsset, string iErrorMessage = "")
    {
        error = iErrorMessage;
        isDone = true;
        progress = 1f;
        asset = iAsset;

        asycLoadingTask = null;

        //預先抓取的數量不為零，表示要進行預先抓取
        if (preloadCount != 0)
        {
            if (Singleton<AssetManager>.Instance == null)
            {
                Debug.LogWarning("AssetManager 尚未啟用，無法支援Preload功能");
            }
            else
            {
                //因為已經抓取過目前的AssetLoader了，只要快速往後抓取preLoadCount個
                Singleton<AssetManager>.Instance.PreloadAsset(this, preloadCount, preloadCount);
            }
        }

        // The callback runs last, after the state and the preload request are set.
        if (loadingFinish != null)
        {
            loadingFinish(this);
        }
    }
}
