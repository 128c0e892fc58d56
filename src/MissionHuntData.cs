/// <summary>
/// State of the hunting mission: its search data and the hunt team's captain.
/// </summary>
public class MissionHuntData
{
    static MissionHuntData curHuntData = new MissionHuntData();

    /// <summary>
    /// The hunt mission (mission_hunt row) found by the last search, 0 for none.
    /// </summary>
    public int HuntID { get; private set; }
    /// <summary>
    /// Searches left.
    /// </summary>
    public int ProbeCount { get; private set; }
    /// <summary>
    /// Hunt points gathered.
    /// </summary>
    public int Points { get; private set; }
    public int CaptainID { get; private set; }

    public static MissionHuntData DoHuntEnter(Proto_JavaNet.S2CEnterHunting resMsg)
    {
        curHuntData.HuntID = resMsg.huntId;
        curHuntData.ProbeCount = resMsg.probeCount;
        curHuntData.Points = resMsg.points;
        curHuntData.CaptainID = resMsg.captainId;
        return curHuntData;
    }

    public static MissionHuntData DoHuntUpdateSearchData(Proto_JavaNet.S2CProbeHunting resMsg)
    {
        curHuntData.HuntID = resMsg.huntId;
        curHuntData.ProbeCount = resMsg.probeCount;
        return curHuntData;
    }

    public static MissionHuntData DoHuntUpdate(Proto_JavaNet.S2CHuntUpdate resMsg)
    {
        curHuntData.HuntID = resMsg.huntId;
        curHuntData.Points = resMsg.points;
        return curHuntData;
    }

    /// <summary>
    /// Hero that leads the hunt battle.
    /// </summary>
    public static GameActor GetHuntCaptain()
    {
        return GameWorld.MyGuild.GetHeroByRoleId(curHuntData.CaptainID);
    }
}
