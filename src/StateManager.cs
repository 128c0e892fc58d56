using System;

/// <summary>
/// Knows which game state (guide, world, battle) is running.
/// </summary>
public class StateManager : Singleton<StateManager>
{
    public enum StateDefine
    {
        STATE_GUIDE,
        STATE_WORLD,
        STATE_BATTLE
    }

    public StateDefine GetStateType()
    {
        throw new NotImplementedException("[start]");
    }
}
