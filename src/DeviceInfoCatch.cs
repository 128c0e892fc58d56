/*
 * Captures Unity log output into per-weekday text files under the persistent data folder, and
 * posts a JSON snapshot of device hardware facts to a configured server. Awake builds the log
 * folder and writer. OnEnable and OnDisable hook and unhook OnLog as the application log callback,
 * and OnDestroy closes the writer. File writing happens only while IsSaveLocal is set.
 * PostDeviceInfoToServer is static and runs its upload as a coroutine hosted on GameWorld.main.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;

/// <summary>
/// 裝置資訊Dump
/// </summary>
public class DeviceInfoCatch : MonoBehaviour 
{
    private string logPath = string.Empty;
    private StreamWriter LogFileWriter;
    private bool IsSaveLocal = false;

    public delegate void LogCallBack(string condition, string stackTrace, LogType type);
    public LogCallBack OnLogCallBack;

    /// <summary>
    /// The folder is created before CreateLogWriter so that FileInfo.CreateText has a directory to
    /// write into.
    /// </summary>
    void Awake()
    {
        logPath = Path.Combine(Application.persistentDataPath, "Log");
        if (!Directory.Exists(logPath))
        {
            Directory.CreateDirectory(logPath);
        }
        CreateLogWriter();
    }

    void CreateLogWriter()
    {
        if (IsSaveLocal)
        {
            // There is one file per weekday, so the same file is reached again a week later; an
            // existing file is appended to rather than replaced.
            FileInfo ToDayLogFile = new FileInfo(logPath + "/" + DateTime.Now.DayOfWeek + ".txt");
            if (ToDayLogFile.Exists)
            {
                LogFileWriter = ToDayLogFile.AppendText();
            }
            else
            {
                LogFileWriter = ToDayLogFile.CreateText();
            }

            // Mathf.Repeat wraps the negative difference into 0..6. On Monday (1), 1 - 3 = -2
            // becomes 5, so Friday's file is deleted.
            int ThreeDaysAgo = (int)Mathf.Repeat((int)DateTime.Now.DayOfWeek - 3, 7);
            FileInfo ThreeDaysAgoLogFile = new FileInfo(logPath + "/" + (DayOfWeek)ThreeDaysAgo + ".txt");
            if (ThreeDaysAgoLogFile.Exists)
            {
                ThreeDaysAgoLogFile.Delete();
            }
        }
    }

    void DestroyLogWriter()
    {
        // This uses the same flag as creation, because a writer is only opened when IsSaveLocal
        // was set in Awake.
        if (IsSaveLocal && LogFileWriter != null)
        {
            LogFileWriter.Close();
            LogFileWriter.Dispose();
        }
    }

    void OnDestroy()
    {
        DestroyLogWriter();
    }

    void OnDisable() 
    
    { 
        // Passing null removes the handler, so a disabled component stops receiving log messages.
        Application.RegisterLogCallback(null); 
    
    } 

    void OnEnable() 
    
    { 
        // Paired with OnDisable, each enable registers OnLog again, replacing whatever handler was
        // set before.
        Application.RegisterLogCallback(new Application.LogCallback(OnLog)); 
    } 

    void OnLog(string condition, string stackTrace, LogType type) 
    
    {
         
        if (IsSaveLocal)
        {
            string entry = condition + ": " + stackTrace; 

            if (LogFileWriter != null)
            {
                // Flushing after every entry puts each message on disk at once, at the cost of a
                // disk write per log call.
                LogFileWriter.Write(entry);
                LogFileWriter.Flush();
            }


        }
    }

    private string CheckShader(string shaderName)
    {
        string status = shaderName + ":";
        Shader s = Shader.Find(shaderName);
        if (s == null)
        {
            return status + "not find";
        }
        if (s.isSupported)
        {
            return status + "OK";
        }
        else
        {
            return status + "NO";
        }
    }

	void Start () {
	    
	}
    public static void PostDeviceInfoToServer()
    {
        if (!SettingManager.Local)
            return;
        // Every value is turned into a string ("" + value), so the dictionary serialises to a flat
        // JSON object of string fields. Each key appears once, since Add throws on a duplicate.
        var DeviceInfo = new Dictionary<string, string>();
        DeviceInfo.Add("deviceUniqueIdentifier", SystemInfo.deviceUniqueIdentifier);
        DeviceInfo.Add("StartCount", "" + DataManager.GameStartCount);
        DeviceInfo.Add("GameLevel", "" + DataManager.GamePlayerLevel);
        DeviceInfo.Add("deviceModel", SystemInfo.deviceModel);
        DeviceInfo.Add("deviceName", SystemInfo.deviceName);
        DeviceInfo.Add("deviceType", "" + SystemInfo.deviceType);
        DeviceInfo.Add("graphicsDeviceID", "" + SystemInfo.graphicsDeviceID);
        DeviceInfo.Add("graphicsDeviceName", SystemInfo.graphicsDeviceName);
        DeviceInfo.Add("graphicsDeviceVendor", SystemInfo.graphicsDeviceVendor);
        DeviceInfo.Add("graphicsDeviceVendorID", "" + SystemInfo.graphicsDeviceVendorID);
        DeviceInfo.Add("graphicsDeviceVersion", SystemInfo.graphicsDeviceVersion);
        DeviceInfo.Add("graphicsMemorySize", "" + SystemInfo.graphicsMemorySize);
        DeviceInfo.Add("graphicsPixelFillrate", "" + SystemInfo.graphicsPixelFillrate);
        DeviceInfo.Add("graphicsShaderLevel", "" + SystemInfo.graphicsShaderLevel);
        DeviceInfo.Add("maxTextureSize", "" + SystemInfo.maxTextureSize);
        DeviceInfo.Add("npotSupport", "" + SystemInfo.npotSupport);
        DeviceInfo.Add("operatingSystem", SystemInfo.operatingSystem);
        DeviceInfo.Add("processorCount", "" + SystemInfo.processorCount);
        DeviceInfo.Add("processorType", SystemInfo.processorType);
        DeviceInfo.Add("supportedRenderTargetCount", "" + SystemInfo.supportedRenderTargetCount);
        DeviceInfo.Add("supports3DTextures", "" + SystemInfo.supports3DTextures);
        DeviceInfo.Add("supportsAccelerometer", "" + SystemInfo.supportsAccelerometer);
        DeviceInfo.Add("supportsComputeShaders", "" + SystemInfo.supportsComputeShaders);
        DeviceInfo.Add("supportsGyroscope", "" + SystemInfo.supportsGyroscope);
        DeviceInfo.Add("supportsImageEffects", "" + SystemInfo.supportsImageEffects);
        DeviceInfo.Add("supportsInstancing", "" + SystemInfo.supportsInstancing);
        DeviceInfo.Add("supportsLocationService", "" + SystemInfo.supportsLocationService);
        DeviceInfo.Add("supportsRenderTextures", "" + SystemInfo.supportsRenderTextures);
        DeviceInfo.Add("supportsRenderToCubemap", "" + SystemInfo.supportsRenderToCubemap);
        DeviceInfo.Add("supportsShadows", "" + SystemInfo.supportsShadows);
        DeviceInfo.Add("supportsSparseTextures", "" + SystemInfo.supportsSparseTextures);
        DeviceInfo.Add("supportsStencil", "" + SystemInfo.supportsStencil);
        DeviceInfo.Add("supportsVertexPrograms", "" + SystemInfo.supportsVertexPrograms);
        DeviceInfo.Add("supportsVibration", "" + SystemInfo.supportsVibration);
        DeviceInfo.Add("systemMemorySize", "" + SystemInfo.systemMemorySize);

        string logJson = LitJson.JsonMapper.ToJson(DeviceInfo);

        // The method is static and has no component of its own, so the coroutine is hosted on
        // GameWorld.main and stops if that object is destroyed or deactivated.
        GameWorld.main.StartCoroutine(PostToLocalServer(logJson));
    }

    static IEnumerator PostToLocalServer(string jsonStr) 
    {
        WWWForm form = new WWWForm();
        form.AddField("data", jsonStr);
        // Supplying a WWWForm makes WWW send a POST with the JSON in the "data" field; the
        // coroutine resumes once the request finishes.
        WWW www = new WWW(SettingManager.DeviceInfoCatchUrl, form);
        yield return www;

        // A failure is only logged as a warning; nothing is retried and the caller gets no result.
        if (www.error != null)
        {
            Debug.LogWarning("PostToLocalServer ERROR: " + www.error);
        }
    }
}
