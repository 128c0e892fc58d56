using System;

/// <summary>
/// Screen resolution, fog and shadow settings chosen for the device's performance.
/// </summary>
public static class PerformanceManager
{
    public static event Action OnShadowEnable;
    public static event Action OnShadowDisable;

    public static bool shadowEnable
    {
        get { throw new NotImplementedException("[start]"); }
    }

    /// <summary>
    /// Sets a resolution near width x height keeping the screen's aspect.
    /// </summary>
    public static void AutoSetResolution(int width, int height)
    {
        throw new NotImplementedException("[start]");
    }

    public static void ScaleResolution(float scale)
    {
        throw new NotImplementedException("[start]");
    }

    public static void LoadFogSetting()
    {
        throw new NotImplementedException("[start]");
    }
}
