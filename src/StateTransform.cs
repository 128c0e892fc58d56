using System;

/// <summary>
/// Moves the game from one state to another behind a fade, optionally with a loading screen
/// while a scene loads.
/// </summary>
public class StateTransform : Singleton<StateTransform>
{
    public enum TransformType
    {
        FadeInOut,
        FadeAndLoading
    }

    /// <summary>
    /// True while a transform is running.
    /// </summary>
    public static bool IsTransform
    {
        get { throw new NotImplementedException("[start]"); }
    }

    public void TransformState(StateManager.StateDefine state, TransformType type)
    {
        throw new NotImplementedException("[start]");
    }

    public void TransformState(StateManager.StateDefine state, string assetName, TransformType type)
    {
        throw new NotImplementedException("[start]");
    }

    /// <summary>
    /// Told by the battle when its loading is over, so the loading screen can close.
    /// </summary>
    public void NotifyLoadOver()
    {
        throw new NotImplementedException("[start]");
    }
}
