using UnityEngine;
using System;

/// <summary>
/// Screen resolution, fog and shadow settings chosen for the device's performance. The
/// resolutions are taken from the screen size at Init (scale 1); shadows follow the quality
/// level (on above level 0 when SettingManager.DynamicShadow allows them).
/// </summary>
public static class PerformanceManager
{
    const string KEY_FOG = "FogEnable";

    public static event Action OnShadowEnable;
    public static event Action OnShadowDisable;

    static int sNativeWidth;
    static int sNativeHeight;
    static bool sShadowEnable;
    static readonly ChangedNotifyValue<int> sQualityLevel = new ChangedNotifyValue<int>();

    public static bool shadowEnable
    {
        get { return sShadowEnable; }
    }

    /// <summary>
    /// Takes the current screen size as scale 1 and the current quality level.
    /// </summary>
    public static void Init()
    {
        sNativeWidth = Screen.width;
        sNativeHeight = Screen.height;
        sQualityLevel.value = QualitySettings.GetQualityLevel();
        sQualityLevel.getCurrentValue = QualitySettings.GetQualityLevel;
        sQualityLevel.valueChanged = OnQualityLevelChanged;
        sShadowEnable = ShadowForLevel(sQualityLevel.value);
        Debug.Log("PerformanceManager: screen " + sNativeWidth + "x" + sNativeHeight + ", quality level " + sQualityLevel.value + ", shadow " + (sShadowEnable ? "on" : "off"));
    }

    /// <summary>
    /// Follows a change of the quality level, switching the shadows with it.
    /// </summary>
    public static void Update()
    {
        sQualityLevel.CheckCurrentValue();
    }

    static void OnQualityLevelChanged(int level)
    {
        Debug.Log("PerformanceManager: quality level " + level);
        SetShadow(ShadowForLevel(level));
    }

    /// <summary>
    /// Sets a resolution near width x height keeping the screen's aspect: the screen is scaled
    /// down until it just covers width x height, never up.
    /// </summary>
    public static void AutoSetResolution(int width, int height)
    {
        float scale = Mathf.Max((float)width / sNativeWidth, (float)height / sNativeHeight);
        ScaleResolution(Mathf.Min(1.0f, scale));
    }

    /// <summary>
    /// Sets the resolution to the Init screen size times scale.
    /// </summary>
    public static void ScaleResolution(float scale)
    {
        int width = Mathf.RoundToInt(sNativeWidth * scale);
        int height = Mathf.RoundToInt(sNativeHeight * scale);
        Screen.SetResolution(width, height, Screen.fullScreen);
        Debug.Log("PerformanceManager: resolution " + width + "x" + height + " (scale " + scale.ToString("0.###") + ")");
    }

    /// <summary>
    /// Applies the player's fog choice (kept in PlayerPrefs, on by default) to the scene.
    /// </summary>
    public static void LoadFogSetting()
    {
        RenderSettings.fog = PlayerPrefs.GetInt(KEY_FOG, 1) != 0;
        Debug.Log("PerformanceManager: fog " + (RenderSettings.fog ? "on" : "off"));
    }

    static bool ShadowForLevel(int level)
    {
        return SettingManager.DynamicShadow && level > 0;
    }

    static void SetShadow(bool enable)
    {
        if (enable == sShadowEnable)
        {
            return;
        }
        sShadowEnable = enable;
        Debug.Log("PerformanceManager: shadow " + (enable ? "on" : "off"));
        Action handler = enable ? OnShadowEnable : OnShadowDisable;
        if (handler != null)
        {
            handler();
        }
    }
}
