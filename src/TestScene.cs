using UnityEngine;

/// <summary>
/// Test helper added to the main object when the city test setting is on: the game goes
/// straight to the world state, without the guide.
/// </summary>
public class TestScene : MonoBehaviour
{
    void Start()
    {
        Debug.Log("TestScene: city test mode, entering the world state");
        Singleton<StateTransform>.Instance.TransformState(StateManager.StateDefine.STATE_WORLD, StateTransform.TransformType.FadeInOut);
    }
}
