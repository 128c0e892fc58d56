using System;

/// <summary>
/// State of the hunting mission: its search data and the hunt team's captain.
/// </summary>
public class MissionHuntData
{
    public static MissionHuntData DoHuntEnter(Proto_JavaNet.S2CEnterHunting resMsg)
    {
        throw new NotImplementedException("[remote-a]");
    }

    public static MissionHuntData DoHuntUpdateSearchData(Proto_JavaNet.S2CProbeHunting resMsg)
    {
        throw new NotImplementedException("[remote-a]");
    }

    public static MissionHuntData DoHuntUpdate(Proto_JavaNet.S2CHuntUpdate resMsg)
    {
        throw new NotImplementedException("[remote-a]");
    }

    /// <summary>
    /// Hero that leads the hunt battle.
    /// </summary>
    public static GameActor GetHuntCaptain()
    {
        throw new NotImplementedException("[remote-a]");
    }
}
