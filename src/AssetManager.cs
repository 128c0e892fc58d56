/*
 * Maps integer asset ids to AssetInfo records parsed from a text table in Resources, and turns ids
 * into loaded objects from one of three sources: an AssetBundle already held by
 * AssetBundleCacheManager, a bundle file on disk that a coroutine started through ScriptThread
 * first loads into that cache, or Resources.Load. Init must succeed before any id lookup, because
 * every id-based call goes through mAssetTable and fails with a warning while it is null. Results
 * come back through callbacks. The batch methods chain single loads from a queue, so each id
 * starts only after the previous one has reported. Preloading builds one ObjectPool of
 * RecycleController instances per id in mPreloadPool; Acquire draws from these pools and Destroy
 * returns objects to them.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;

/// <summary>
/// 素材管理
/// </summary>
public class AssetManager : Singleton<AssetManager> {
    /// <summary>
    /// 批次載入物件的委派
    /// </summary>
    public delegate void BatchObjectCallback(int iAssetID, Object iGameObject, object iCallbackData, bool iFinish);
    public delegate void BatchPreLoadAssetCallback(BatchAssetLoader iBatchAssetLoader);
    /// <summary>
    /// 載入素材的資料委派
    /// </summary>
    public delegate void LoadAssetCallback(int iAssetID, bool isSuccessful, object iCallbackData);
    /// <summary>
    /// 載入遊戲物件的委派
    /// </summary>
    public delegate void ObjectCallback(int iAssetID, Object iGameObject, object iCallbackData);
    /// <summary>
    /// 是否正在進行資料分析
    /// </summary>
    public bool isWorking {
        get;
        // Written only by LoadAssetBundleIntoCache. Each run sets it when it starts and clears it
        // when it finishes, so overlapping runs all share this one flag.
        private set;
    }

    //是素材資源清單的檔名
    const string ASSET_TABLE_PATH = "Assets/AssetTable";

    /// <summary>
    /// Maps asset id to AssetInfo and is built by Init. It is null before Init, after a table line
    /// is rejected, and after any failed parse, and while it is null every id lookup fails.
    /// </summary>
    Dictionary<int, AssetInfo> mAssetTable;

    IEnumerator mPreloadTask;


    /// <summary>
    /// 使用AssetID從Resource中資料夾讀取檔案
    /// </summary>
    /// <param name="iID"></param>
    /// <returns></returns>
    public Object LoadAssetFromResourceWithAssetID(int iID) {
        if (mAssetTable == null) {
            Debug.LogWarning("尚未初始化素材資源表");
            return null;
        }
        AssetInfo _AssetInfo;
        if (mAssetTable.TryGetValue(iID, out _AssetInfo)) {
            if (_AssetInfo == null) {
                Debug.LogWarning("AssetInfo is null.  ID is:" + iID);
                return null;
            }
            // Hands off to the private overload, which loads resourcePath from Resources and never
            // touches AssetBundles or the preload pools.
            return LoadAssetFromResourceWithAssetID(_AssetInfo);
        }
        else {
            Debug.LogWarning("找不到指定的素材ID:" + iID);
            return null;
        }
    }

    /// <summary>
    /// Used by the public id lookup, the Resources branch of LoadGameObject and the fallback in
    /// Acquire. A null AssetInfo returns null without a warning of its own.
    /// </summary>
    Object LoadAssetFromResourceWithAssetID(AssetInfo iAssetInfo) {
        if (iAssetInfo == null) {
            return null;
        }
        //整個遊戲都是由Resource讀取素材
        Object _Object = Resources.Load(iAssetInfo.resourcePath);

        if (_Object == null) {
            Debug.LogWarning("找不到指定的素材:" + iAssetInfo.resourcePath);
        }
        return _Object;
    }

    /// <summary>
    /// 批次載入素材
    /// </summary>
    /// <param name="iRequestQueue"></param>
    void LoadBatchObject(Queue<int> iRequestQueue, BatchObjectCallback iCallBack, object callbackData) {
        // This check also ends the chain: after the last item is delivered, the recursion lands
        // here with an empty queue and stops. A batch that is empty from the start never invokes
        // the callback at all.
        if (iRequestQueue == null || iRequestQueue.Count == 0) {
            return;
        }

        // The next load starts inside this callback, so items load one at a time in queue order.
        // iFinish is read after the item was dequeued, so it is true only for the last id: for a
        // queue of 5 then 7, the report for 5 passes false and the report for 7 passes true. The
        // data argument the loader hands back is ignored, and the caller's callbackData is passed
        // on instead.
        ObjectCallback _BatchCallback = delegate(int id, Object gameObject, object data) {
            //資料傳回
            //HACK:一開始傳進來的userData其實是AssetID
            InvokeCallback(iCallBack, id, gameObject, callbackData, (iRequestQueue.Count == 0));
            //繼續讀取其餘物件
            LoadBatchObject(iRequestQueue, iCallBack, callbackData);
        };
        int _AssetID = iRequestQueue.Dequeue();
        this.LoadObject(_AssetID, _BatchCallback, _AssetID);
    }

    /// <summary>
    /// Tries the sources in a fixed order: a cached bundle, then a bundle file on disk, then
    /// Resources. Each branch reports through iCallBack, with a null object when nothing could be
    /// loaded. Only the disk branch defers its report.
    /// </summary>
    void LoadGameObject(AssetInfo iAssetInfo, ObjectCallback iCallBack, object callbackData) {
        if (AssetBundleCacheManager.Instance.ContainsKey(iAssetInfo)) {
            //從快取中讀取檔案
            AssetBundle _AssetBundle = AssetBundleCacheManager.Instance.GetAssetBundle(iAssetInfo);
            // Looks the asset up by assetName inside the cached bundle.
            Object _LoadObject = _AssetBundle.Load(iAssetInfo.assetName);
            if (_LoadObject == null) {
                Debug.LogWarning("ASSET MANAGER 偵測到AssetBundle載入異常。 assetName = " + iAssetInfo.assetName);
            }
            InvokeCallback(iAssetInfo.id, iCallBack, _LoadObject, callbackData);
        }
        else if (File.Exists(iAssetInfo.assetBundleFullPath)) {
            //解壓縮檔案
            //使用ScriptThread做為執行緒
            Action<bool> _CallBack = delegate(bool successful) {
                // A success has cached the bundle, so the retry reads it from the cache; a failure
                // reports no object rather than loading the file again.
                if (successful) {
                    this.LoadGameObject(iAssetInfo, iCallBack, callbackData);
                }
                else {
                    InvokeCallback(iAssetInfo.id, iCallBack, null, callbackData);
                }
            };
            // Returns before the bundle is loaded. iCallBack runs from _CallBack once the
            // coroutine has finished.
            ScriptThread.Start(LoadAssetBundleIntoCache(iAssetInfo, _CallBack));
        }
        else {
            //從Resource中讀取
            Object _LoadObject = this.LoadAssetFromResourceWithAssetID(iAssetInfo);
            if (_LoadObject == null) {
                Debug.LogWarning("ASSET MANAGER 偵測到Resource載入異常。 assetName = " + iAssetInfo.assetName);
            }
            InvokeCallback(iAssetInfo.id, iCallBack, _LoadObject, callbackData);
        }
    }

    /// <summary>
    /// 批次載入素材
    /// </summary>
    /// <param name="iRequestQueue"></param>
    void LoadBatchAsset(Queue<int> iRequestQueue, System.Action iFinishCallback) {
        //全部載入完畢，通知完成了
        if (iRequestQueue == null || iRequestQueue.Count == 0) {
            if(iFinishCallback != null) {
                iFinishCallback();
            }
            return;
        }

        // iResult is ignored, so a failed preload still moves on to the next id. iFinishCallback
        // fires once, when the queue is empty, and does not say which ids failed.
        Action<bool> _BatchCallback = delegate(bool iResult) {
            //繼續讀取其餘物件
            LoadBatchAsset(iRequestQueue, iFinishCallback);
        };

        int _AssetID = iRequestQueue.Dequeue();
        // PreloadAsset reports at once when the id already has a pool. A duplicate id later in the
        // same queue therefore does not load again if the first load succeeded.
        this.PreloadAsset(_AssetID, _BatchCallback);
    }

    /// <summary>
    /// Each overload only guards against a null callback. This one also receives null from
    /// OnPreLoadAssetFinish when the data there is not an Action&lt;bool&gt;.
    /// </summary>
    void InvokeCallback(System.Action<bool> iCallback, bool iResult) {
        if(iCallback!=null) {
            iCallback(iResult);
        }
    }

    void InvokeCallback(int iAssetID, LoadAssetCallback iCallBack, bool iSuccessful, object callbackData) {
        if (iCallBack != null) {
            iCallBack(iAssetID, iSuccessful, callbackData);
        }
    }

    void InvokeCallback(int iAssetID, ObjectCallback iCallBack, Object iObject, object callbackData) {
        if (iCallBack != null) {
            iCallBack(iAssetID, iObject, callbackData);
        }
    }

    void InvokeCallback(BatchObjectCallback iCallBack, int iAssetID, Object iGameObject, object iCallbackData, bool iFinish) {
        if (iCallBack != null) {
            iCallBack(iAssetID, iGameObject, iCallbackData, iFinish);
        }
    }


    /// <summary>
    /// Serves as the ObjectCallback of PreloadAsset(int, Action&lt;bool&gt;), which passes its
    /// completion Action&lt;bool&gt; as the callback data. It turns the loaded template into a pool
    /// for iID and reports true, or reports false when nothing was loaded.
    /// </summary>
    void OnPreLoadAssetFinish(int iID, Object iObject, object iData) {
        if (iObject == null) {
            InvokeCallback(iData as Action<bool>, false);
            return;
        }
        // A preload of the same id that finished first keeps its pool.
        if (mPreloadPool.ContainsKey(iID)) {
            InvokeCallback(iData as Action<bool>, true);
            return;
        }

        ObjectPool<RecycleController> _Pool = new ObjectPool<RecycleController>();
        // Each pooled item is a fresh copy of the template. When the template is not a GameObject,
        // the copy is destroyed and null is handed back to the pool.
        _Pool.createObjectCallback = delegate() {
            Object _Object = GameObject.Instantiate(iObject);
            Debug.LogWarning("POOL Create:" + iObject.name);
            GameObject _GameObject = _Object as GameObject;
            if (_GameObject == null) {
                Debug.Log("Object Pool can only cache GameObject >> " + _Object);
                GameObject.Destroy(_Object);
                return null;
            }
            // Appends a per-instance suffix to the name. The RecycleController added here carries
            // iID, which lets Destroy find this pool again.
            _GameObject.name += _GameObject.GetHashCode();
            RecycleController recController = _GameObject.AddComponent<RecycleController>();
            recController.iAssetID = iID;
            recController.Init();
            return recController;
        };
        _Pool.destroyObjectCallback = delegate(RecycleController iRecycleController) {
            GameObject.Destroy(iRecycleController.gameObject);
        };

        //預載一個物件，避免產生在pool裡面沒辦法重新用的screept
        _Pool.AddFreeItems(1, true);
        // The id has no pool yet (checked above).
        mPreloadPool[iID] = _Pool;

        InvokeCallback(iData as Action<bool>, true);
    }

    /// <summary>
    /// Coroutine started through ScriptThread. It yields until the WWW request is done, tries to
    /// cache the bundle, disposes the request and then reports the result. The callback runs before
    /// isWorking is cleared.
    /// </summary>
    IEnumerator LoadAssetBundleIntoCache(AssetInfo iAssetInfo, Action<bool> iFinishCallback) {
        isWorking = true;
        WWW www = WWW.LoadFromCacheOrDownload("file://" + iAssetInfo.assetBundleFullPath, 0);

        while(!www.isDone) {
            yield return null;
        }

        // An empty or null error string and a bundle that could be cached count as success.
        bool _Successful = String.IsNullOrEmpty(www.error);

        if (_Successful) {
            _Successful = AssetBundleCacheManager.Instance.Cache(iAssetInfo, www.assetBundle);
        }
        else {
            Debug.LogWarning(string.Format("LoadAsset error:{0}\n{1}", www.error, iAssetInfo.ToString()));
        }
        www.Dispose();
          
        if (iFinishCallback != null) {
            iFinishCallback(_Successful);
        }
        isWorking = false;
     
        yield break;
    }

	/// <summary>
	/// 初始化
	/// </summary>
    public void Init() {
        // 讀取AssetTableInfo
        TextAsset _AssetTableBytes = Resources.Load(ASSET_TABLE_PATH, typeof(TextAsset)) as TextAsset;

        if (_AssetTableBytes == null || _AssetTableBytes.bytes == null) {
            Debug.LogError("無法載入素材資源清單:Assets/AssetTable");
            return;
        }

        string _AssetTableText =  _AssetTableBytes.text;
        if (string.IsNullOrEmpty(_AssetTableText)) {
            Debug.LogError("素材資源清單異常");
            return;
        }

        // From here on, re-running Init discards the old table, even if the new parse fails. The
        // earlier returns above leave the old table untouched.
        if (mAssetTable != null) {
            mAssetTable.Clear();
            mAssetTable = null;
        }

        //解析一行內容  格式：id,name,path
        mAssetTable = new Dictionary<int, AssetInfo>();
        StringReader reader = new StringReader(_AssetTableText);
        while (reader.Peek() != -1) {
            string line = reader.ReadLine();
            // Every line must split into exactly three fields, so a blank line or a name
            // containing a comma empties the whole table. For example, "12,Hero,chars_hero" gives
            // id 12, assetName "Hero" and assetBundleName "chars/hero".
            string[] _Members = line.Split(new char[] { ',' });

            if (_Members.Length != 3) {
                Debug.LogWarning("資源表參數發生異常:" + line);
                // One bad line nulls the table and ends the parse, so every lookup fails.
                mAssetTable = null;
                return;
            }


            AssetInfo _AssetInfo = new AssetInfo();
            if (!int.TryParse(_Members[0], out _AssetInfo.id)) {
                Debug.LogWarning("資源表參數發生異常:" + line);
                mAssetTable = null;
                return;
            }

            _AssetInfo.assetBundleName = _Members[2].Replace('_', '/');
            _AssetInfo.assetName = _Members[1];

            // A repeated id keeps the later line, because the earlier entry is removed before the
            // new one is added.
            if (mAssetTable.ContainsKey(_AssetInfo.id)) {
                Debug.LogWarning("發現重複的AssetID:" + _AssetInfo.id + "已經將舊的刪除，使用新的了");
                mAssetTable.Remove(_AssetInfo.id);
            }
            mAssetTable.Add(_AssetInfo.id, _AssetInfo);
        }
    }

    /// <summary>
    /// 把沒有在使用的素材都從記憶體中刪除
    /// </summary>
    public void UnloadUnusedAssets() {
        Resources.UnloadUnusedAssets();
        //記憶體的垃圾直接清理啦！！
        System.GC.Collect();
    }

    /// <summary>
    /// 當UI被關閉的時候做的記憶體管理
    /// </summary>
    public void UnLoadFromUIClose() {
        
    }

    /// <summary>
    /// 刪除資源
    /// </summary>
    /// <param name="iObject"></param>
    public void Destroy(Object iObject) {
        // Pooled objects are recognised by the RecycleController that the pool create callbacks
        // add. Objects from Acquire's direct-load branch have none and are destroyed outright.
        if (iObject is GameObject) {
            GameObject _Destroyed = iObject as GameObject;
            //是不是PreloadPool的物件
            RecycleController _PreloadController = _Destroyed.GetComponent<RecycleController>();
            if (_PreloadController != null) {
                ObjectPool<RecycleController> _Pool;
                mPreloadPool.TryGetValue(_PreloadController.iAssetID, out _Pool);
                // The controller is reset even when its pool is gone; in that case the object is
                // destroyed below.
                _PreloadController.Destroy();
                if (_Pool != null) {
                    _Pool.Release(_PreloadController);
                    return;
                }
            }
        }
        //不是使用pool管理的物件直接刪除掉
        GameObject.Destroy(iObject);
    }

    /// <summary>
    /// 清理使用混合模式預載的物件
    /// </summary>
    public void ClearPreload() {
        // Each pool's Clear runs before the map is emptied. Afterwards HasPreload is false for
        // every id, Acquire falls back to direct loads, and Destroy destroys pooled objects still
        // in use instead of releasing them.
        foreach (KeyValuePair<int, ObjectPool<RecycleController>> _IDPoolPair in mPreloadPool) {
            _IDPoolPair.Value.Clear();
        }
        mPreloadPool.Clear();
    }

    /// <summary>
    /// 該素材是否已經被先行預載
    /// </summary>
    /// <param name="iAssetID"></param>
    /// <returns></returns>
    public bool HasPreload(int iAssetID) {
        return mPreloadPool.ContainsKey(iAssetID);
    }

    /// <summary>
    /// 使用混合模式(Preload+Composite Load) 載入素材的模式
    /// </summary>
    Dictionary<int, ObjectPool<RecycleController>> mPreloadPool = new Dictionary<int, ObjectPool<RecycleController>>();

    #region LoadObject
    /// <summary>
    /// 載入素材
    /// </summary>
    /// <param name="iID"></param>
    /// <param name="iCallBack"></param>
    public void LoadObject(int iID, ObjectCallback iCallBack = null, object callbackData = null) {
        AssetInfo _AssetInfo = GetAssetInfo(iID);
        // Unknown ids and an uninitialised table still call iCallBack with a null object, so a
        // batch chain keeps moving.
        if (_AssetInfo == null) {
            Debug.LogWarning("這個AssetID並不存在:" + iID);
            this.InvokeCallback(iID, iCallBack, null, callbackData);
            return;
        }
        this.LoadGameObject(_AssetInfo, iCallBack, callbackData);
    }

    /// <summary>
    /// 批次的載入素材
    /// </summary>
    /// <param name="iID"></param>
    /// <param name="iCallBack"></param>
    /// <param name="iCallBackData"></param>
    public void LoadObject(List<int> iID, BatchObjectCallback iCallBack = null, object callbackData = null) {
        // Any exception thrown while the batch runs synchronously ends in one finish call with id
        // -1 and a null object. That includes a null list in ToArray and an exception from
        // iCallBack. Items already delivered stay delivered.
        try {
            this.LoadObject(iID.ToArray(), iCallBack, callbackData);
        }
        catch {
            Debug.LogWarning("發現素材載入異常");
            this.InvokeCallback(iCallBack, -1, null, callbackData, true);
        }
    }

    /// <summary>
    /// 批次的載入素材
    /// </summary>
    /// <param name="iID"></param>
    /// <param name="iCallBack"></param>
    /// <param name="iCallBackData"></param>
    public void LoadObject(int[] iID, BatchObjectCallback iCallBack = null, object callbackData = null) {
        // A null array throws from this foreach; only the List overload catches that exception.
        Queue<int> _IDQueue = new Queue<int>();
        foreach (int id in iID) {
            _IDQueue.Enqueue(id);
        }
        LoadBatchObject(_IDQueue, iCallBack, callbackData);
    }

    #endregion

    #region PreloadObject

    /// <summary>
    /// 使用Batch模式來Preload素材
    /// </summary>
    /// <param name="iAssetID"></param>
    /// <param name="iFinishCallback"></param>
    public void PreloadBatchAsset(int[] iAssetID, System.Action iFinishCallback) {
        Queue<int> _IDQueue = new Queue<int>();
        foreach (int id in iAssetID) {
            _IDQueue.Enqueue(id);
        }

        this.LoadBatchAsset(_IDQueue, iFinishCallback);
    }

    /// <summary>
    /// 預先載入素材,不做實體化
    /// 需要時直接實體化
    /// </summary>
    /// <param name="iID"></param>
    /// <param name="iFinishCallBack"></param>
    public void PreloadAsset(int iAssetID, System.Action<bool> iSuccessful) {
        // The pool check happens only here, before the load. An id whose load is still in flight
        // therefore starts a second load.
        if (mPreloadPool.ContainsKey(iAssetID) == false) {
            this.LoadObject(iAssetID, this.OnPreLoadAssetFinish, iSuccessful);
        }
        else {
            InvokeCallback(iSuccessful, true);
        }
    }

    /// <summary>
    /// Preload AssetBundle暫時手動呼叫
    /// 避免在MacOSX環境下會有執行緒問題
    /// </summary>
    /// <param name="iID"></param>
    /// <param name="iCallBack"></param>
    /// <param name="iCallBackData"></param>
    public void PreloadAssetBundle(int iID, LoadAssetCallback iCallBack = null, object callbackData = null) {
        // Only fills the AssetBundle cache: no object is loaded and no pool is created. A later
        // LoadObject for this id then takes the cached-bundle branch.
        AssetInfo _AssetInfo = this.GetAssetInfo(iID);
        if (_AssetInfo == null) {
            this.InvokeCallback(iID, iCallBack, false, callbackData);
            return;
        }

        Action<bool> _FinishCallback = delegate(bool iSuccessful) {
            InvokeCallback(iID, iCallBack, iSuccessful, callbackData);
        };
        //Preload AssetBundle中已經存在，把AssetID添加到Queue中，來減少重複載入的問題
        if (AssetBundleCacheManager.Instance.ContainsKey(_AssetInfo)) {
            InvokeCallback(iID, iCallBack, true, callbackData);
        }
        else {
            //使用ScriptThread做為執行緒
            ScriptThread.Start(LoadAssetBundleIntoCache(_AssetInfo, _FinishCallback));
        }
    }

    /// <summary>
    /// 使用AssetLoader把素材Preload
    /// </summary>
    /// <param name="iAssetLoader"></param>
    /// <param name="iCallBack"></param>
    public void PreloadAsset(AssetLoader iAssetLoader, int iExtensionCount = 1, int iMaxReleasedObjectCount = 1) {
        // Builds the pool from an AssetLoader that has already finished, with no load of its own.
        // Each of the three checks logs and returns without building a pool.
        if (iAssetLoader == null) {
            Debug.LogWarning("AssetLoader 為 null 無法進行Preload處理");
            return;
        }

        if (iAssetLoader.isDone == false) {
            Debug.LogWarning("無法Preload一個尚未載入的Asset");
            return;
        }

        if (iAssetLoader.asset == null) {
            Debug.LogWarning("無法為一個asset為NULL的物件進行Preload");
            return;
        }

        ObjectPool<RecycleController> _Pool = null;
        // An existing pool for the id is kept, and the extension and release counts passed in this
        // call are then ignored.
        if (mPreloadPool.ContainsKey(iAssetLoader.assetID) == false) {
            _Pool = new ObjectPool<RecycleController>(iExtensionCount, iMaxReleasedObjectCount);
            _Pool.createObjectCallback = delegate() {
                Object _Object = GameObject.Instantiate(iAssetLoader.asset, new Vector3(9999, 9999, 9999), Quaternion.identity);
                Debug.Log("POOL Create:" + iAssetLoader.asset.name);
                GameObject _GameObject = _Object as GameObject;

                if (_GameObject == null) {
                    GameObject.Destroy(_Object);
                    return null;
                }

                _GameObject.name += _GameObject.GetHashCode();
                RecycleController recController = _GameObject.AddComponent<RecycleController>();
                recController.iAssetID = iAssetLoader.assetID;
                recController.Init();
                return recController;
            };
            _Pool.destroyObjectCallback = delegate(RecycleController iRecycleController) {
                GameObject.Destroy(iRecycleController.gameObject);
            };


            //預載一個物件，避免產生在pool裡面沒辦法重新用的screept
            _Pool.AddFreeItems(iMaxReleasedObjectCount, true);

            mPreloadPool[iAssetLoader.assetID] = _Pool;
        }
    }

    #endregion

    List<AssetLoader> mRequstPreloadInfo = new List<AssetLoader>();

    /// <summary>
    /// Shared id lookup for LoadObject, PreloadAssetBundle and Acquire. It logs a warning and
    /// returns null when the table or the id is missing.
    /// </summary>
    public AssetInfo GetAssetInfo(int iID) {
        //檢查該素材是否已經被記錄在mAssetTable裡面
        if (mAssetTable == null) {
            Debug.LogWarning("尚未初始化素材資源表");
            return null;
        }

        AssetInfo _AssetInfo;
        if (mAssetTable.TryGetValue(iID, out _AssetInfo)) {
            return _AssetInfo;
        }

        Debug.LogWarning("AssetManager.GetAssetInfo >> AssetID not found:" + iID);
        return null;
    }

    /// <summary>
    /// Scans the table linearly. When several entries share a name, which id comes back depends on
    /// the dictionary's enumeration order. Returns -1 when nothing matches or there is no table.
    /// </summary>
    public int GetAssetIDWithName(string iAssetName) {
        if (mAssetTable == null) {
            Debug.LogWarning("尚未初始化素材資源表");
            return -1;
        }

        foreach (KeyValuePair<int, AssetInfo> info in mAssetTable) {
            if (info.Value.assetName == iAssetName) {
                return info.Key;
            }
        }

        return -1;
    }

    /// <summary>
    /// 取得Prefab
    /// </summary>
    /// <param name="iAssetID"></param>
    /// <returns></returns>
    public GameObject Acquire(int iAssetID) {
        if (mPreloadPool.ContainsKey(iAssetID)) {
            //從Object Pool取出
            RecycleController controller = mPreloadPool[iAssetID].Acquire();
            if (controller != null) {
                controller.transform.parent = null;
                controller.Reset();
                return controller.gameObject;
            }
            else {
                Debug.LogError("Pool沒有正常的產生新的物件來使用:" + iAssetID);
                return null;
            }
        }
        else {
            //直接載入素材
            Debug.Log("無法取得預載素材，因為它沒有被預載過:" + iAssetID);
            // An unknown id makes the resource load return null, and then null is returned.
            AssetInfo _AssetInfo = this.GetAssetInfo(iAssetID);
            Object _Object = this.LoadAssetFromResourceWithAssetID(_AssetInfo);
            if (_Object == null) {
                return null;
            }
            // Instantiate copies whatever was loaded. An asset that is not a GameObject makes the
            // cast give null.
            return GameObject.Instantiate(_Object) as GameObject;
        }
    }
}
