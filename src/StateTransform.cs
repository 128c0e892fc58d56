using UnityEngine;

/// <summary>
/// Moves the game from one state to another behind a fade: the screen fades out, the state
/// changes, and it fades in again. With FadeAndLoading the new state loads a scene first, and the
/// fade-in waits until NotifyLoadOver. Driven by DoUpdate every frame.
/// </summary>
public class StateTransform : Singleton<StateTransform>
{
    public enum TransformType
    {
        FadeInOut,
        FadeAndLoading
    }

    enum Phase
    {
        None,
        FadeOut,
        Loading,
        FadeIn
    }

    public const float FADE_TIME = 0.3f;

    Phase mPhase = Phase.None;
    float mTimer;
    StateManager.StateDefine mTarget;
    string mSceneName;
    TransformType mType;

    /// <summary>
    /// True while a transform is running.
    /// </summary>
    public static bool IsTransform
    {
        get { return Instance.mPhase != Phase.None; }
    }

    public void TransformState(StateManager.StateDefine state, TransformType type)
    {
        TransformState(state, null, type);
    }

    /// <summary>
    /// Starts the move to state; a request while another move runs is ignored.
    /// </summary>
    public void TransformState(StateManager.StateDefine state, string assetName, TransformType type)
    {
        if (mPhase != Phase.None)
        {
            Debug.LogWarning("StateTransform: already moving to " + mTarget + ", " + state + " ignored");
            return;
        }
        mTarget = state;
        mSceneName = assetName;
        mType = type;
        mPhase = Phase.FadeOut;
        mTimer = FADE_TIME;
    }

    /// <summary>
    /// Told by the battle when its loading is over, so the loading screen can close.
    /// </summary>
    public void NotifyLoadOver()
    {
        if (mPhase == Phase.Loading)
        {
            StartFadeIn();
        }
    }

    public void DoUpdate()
    {
        if (mPhase == Phase.None || mPhase == Phase.Loading)
        {
            return;
        }
        mTimer -= Time.deltaTime;
        if (mTimer > 0)
        {
            return;
        }

        if (mPhase == Phase.FadeIn)
        {
            mPhase = Phase.None;
            return;
        }

        // Faded out: the state changes behind the black screen.
        if (mType == TransformType.FadeAndLoading)
        {
            mPhase = Phase.Loading;
        }
        else
        {
            StartFadeIn();
        }
        Singleton<StateManager>.Instance.ChangeState(mTarget, mSceneName);
    }

    void StartFadeIn()
    {
        mPhase = Phase.FadeIn;
        mTimer = FADE_TIME;
    }
}
