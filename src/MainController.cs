using System;

/// <summary>
/// The game's main loop, driven by Main's lifecycle callbacks.
/// </summary>
public static class MainController
{
    /// <summary>
    /// Starts the game; false when start-up failed.
    /// </summary>
    public static bool Start()
    {
        throw new NotImplementedException("[start]");
    }

    public static void FixedUpdate()
    {
        throw new NotImplementedException("[start]");
    }

    public static void Update()
    {
        throw new NotImplementedException("[start]");
    }

    public static void LateUpdate()
    {
        throw new NotImplementedException("[start]");
    }

    public static void OnDestroy()
    {
        throw new NotImplementedException("[start]");
    }

    public static void OnLevelWasLoaded(int level)
    {
        throw new NotImplementedException("[start]");
    }

    public static void OnApplicationQuit()
    {
        throw new NotImplementedException("[start]");
    }
}
