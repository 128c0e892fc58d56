/*
 * Collects AssetLoaders and runs them one after another in a coroutine started through
 * ScriptThread. It waits for each loader's isDone, records the ids whose loader reported an error,
 * and updates progress. When all have run, Done publishes the error text, sets isDone and progress
 * to 1, clears the task and invokes loadingFinish. New ids are refused while a task is running,
 * and the same batch can be started again after it finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class BatchAssetLoader  {
    public bool isLoading
    {
        get;
        private set;
    }
    
    IEnumerator asycLoadingTask;
    
    public Action<BatchAssetLoader> loadingFinish;

    /// <summary>
    /// 執行緒建構完成
    /// </summary>
    public bool isDone;

    /// <summary>
    /// 目前的執行進度(0.0f ~1.0f)
    /// </summary>
    public float progress;

    /// <summary>
    /// 執行過程出現的錯誤訊息
    /// </summary>
    public string error = string.Empty;

    /// <summary>
    /// 目前正在執行作用中的loading
    /// </summary>
    public AssetLoader currentLoading {
        get;
        private set;
    }

    /// <summary>
    /// 批次中所擁有的AssetLoader
    /// </summary>
    public List<AssetLoader> mAllAssetLoader = new List<AssetLoader>();

    /// <summary>
    /// View用來存取上層使用者自定義物件的屬性
    /// </summary>
    public object userData;
    
    #region Init
    public BatchAssetLoader() { }

    public BatchAssetLoader(int[] iAssetID) {
        if (iAssetID != null) {
            foreach (int assetId in iAssetID) {
                this.AddAssetID(assetId);
            }
        }
    }

    public BatchAssetLoader(AssetLoader[] iAssetLoader) {
        if (iAssetLoader != null) {
            mAllAssetLoader.AddRange(iAssetLoader);
        }
    }
    #endregion

    /// <summary>
    /// 添加一個AssetID進行asyc loading
    /// </summary>
    /// <param name="iAssetID"></param>
    public AssetLoader AddAssetID(int iAssetID, int iPreloadCount = 0, object iUserData = null) {
        // A non-null task means a load is running, and ids added now would be skipped by that run.
        if (asycLoadingTask != null) {
            UnityEngine.Debug.LogWarning("已經開始載入，無法加入新的載入工作");
            return null;
        }

        AssetLoader _Loader = AssetLoader.CreateAssetLoader(iAssetID, iPreloadCount, iUserData);
        AddAssetLoader(_Loader);
        return _Loader;
    }

    /// <summary>
    /// 添加一個AssetID進行asyc loading
    /// </summary>
    /// <param name="iAssetID"></param>
    public void AddAssetID(int[] iAssetIDs) {
        if (asycLoadingTask != null) {
            UnityEngine.Debug.LogWarning("已經開始載入，無法加入新的載入工作");
            return;
        }

        foreach (int id in iAssetIDs) {
            this.AddAssetID(id);
        }
    }

    /// <summary>
    /// 添加一個AssetLoader進行asyc loading
    /// </summary>
    /// <param name="iAssetLoader"></param>
    public void AddAssetLoader(AssetLoader iAssetLoader) {
        // Has no running-load check, unlike AddAssetID. Loading fixes its count at start, so a
        // loader added mid-load waits for the next StartLoad.
        if (iAssetLoader != null) {
            mAllAssetLoader.Add(iAssetLoader);
        }
    }

    /// <summary>
    /// 清理AssetLoader變數
    /// 需要非載入中才能使用
    /// </summary>
    public void Clear() {
        // Calls each loader's own Clear; the list itself keeps its entries.
        if (asycLoadingTask == null) {
            foreach (AssetLoader assetLoader in mAllAssetLoader) {
                assetLoader.Clear();
            }
        }
        else {
            UnityEngine.Debug.LogWarning("正在進行載入工作，無法執行Clear");
        }
    }

    /// <summary>
    /// A finished load resets the task to null, so StartLoad can run the same batch again; each
    /// start resets isDone, progress and error.
    /// </summary>
    public void StartLoad() {
        if (asycLoadingTask == null) {
            isDone = false;
            progress = 0f;
            error = string.Empty;
            asycLoadingTask = Loading();
            ScriptThread.Start(asycLoadingTask);
        }
        else {
            UnityEngine.Debug.LogWarning("正在執行載入工作中，不能重複啟動。");
        }
    }

    IEnumerator Loading() {
        isLoading = true;
        List<string> _ErrorAssetID = new List<string>();

        // Read once here. For an empty list the loop is skipped and Done runs straight away with
        // no error.
        float _Count = (float)(this.mAllAssetLoader.Count);
        for(int i =0; i< _Count; i++) {
            currentLoading = this.mAllAssetLoader[i];
            currentLoading.StartLoadAsset();
            while (currentLoading.isDone == false) {
                yield return null;
            }

            if(string.IsNullOrEmpty(currentLoading.error) == false) {
                _ErrorAssetID.Add(currentLoading.assetID.ToString());
            }
            // Uses the index before the increment. With 4 loaders, progress reads 0, 0.25, 0.5 and
            // 0.75 after each one, and Done then sets it to 1.
            this.progress = (float)i / _Count;
        }

        // Cleared before Done, so a load that its handler restarts reads as loading.
        isLoading = false;
        if (_ErrorAssetID.Count != 0) {
            Done(string.Format("載入這些AssetID的時候發生異常，詳細請閱讀該AssetInfo的Error。{0}", string.Join(",", _ErrorAssetID.ToArray())));
        }
        else {
            Done();
        }
    }

    /// <summary>
    /// An empty error means every loader finished without one. Otherwise the message lists the
    /// failed asset ids, joined by commas.
    /// </summary>
    void Done(string iErrorMessage = "") {
        error = iErrorMessage;
        isDone = true;
        progress = 1; //設定為100%
        asycLoadingTask = null;

        if (loadingFinish != null) {
            loadingFinish(this);
        }
    }
}
