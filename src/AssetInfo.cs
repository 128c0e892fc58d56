/*
 * Describes one asset as a bundle name plus an asset name. From these it derives the editor path,
 * the bundle's file name with a ".boundle" extension, and the bundle's full path under
 * Application.persistentDataPath.
 */
using System.IO;
using UnityEngine;

public class AssetInfo
{
    public int id;
    public string assetBundleName;//ab的名稱
    public string assetName;//素材名稱，缺處理副檔名

    /// <summary>
    /// 指向編輯器使用的素材
    /// </summary>
    public string resourcePath
    {
        get
        {
            // With assetBundleName "ui" and assetName "icon" this gives "Assets/ui/icon"; because
            // of the trailing slash, Path.Combine adds no extra separator.
            return Path.Combine("Assets/", path);
        }
    }

    /// <summary>
    /// AssetBundlePath+AssetName
    /// </summary>
    public string path
    {
        get
        {
            return assetBundleName + "/" + assetName;
        }
    }

    /// <summary>
    /// AssetBundle的絕對路徑
    /// </summary>
    public string assetBundleFullPath
    {
        get
        {
            return Path.Combine(Application.persistentDataPath, assetBundleFullName);
        }
    }

    /// <summary>
    /// 完整的AB名字
    /// </summary>
    public string assetBundleFullName
    {
        get
        {
            return assetBundleName + ".boundle";
        }
    }

    public override string ToString()
    {
        return string.Format("AssetID:{0}   assetBoundleName:{1}    assetName:{2}", id, assetBundleName, assetName);
    }
}
