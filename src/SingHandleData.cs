/// <summary>
/// A skill start (wind-up) of a battle actor, from the server or from a test replay.
/// </summary>
public class SingHandleData
{
    /// <summary>
    /// The actor that starts the skill.
    /// </summary>
    public object SingActor;

    public int skillId;
    public int skillLevel;

    /// <summary>
    /// Where the actor stands and the angle it faces when the skill starts.
    /// </summary>
    public ServerPoint point;
    public ServerAngle angle;

    public static SingHandleData parseProtoData_java(Proto_JavaNet.S2CSkillNotify resMsg)
    {
        GameActor actor = GameWorld.GlobalBattle.GetGameActorByTarget(resMsg.target);
        return parseTestData(actor, resMsg.skillId, resMsg.skillLv, new ServerPoint(resMsg.point), resMsg.angle);
    }

    public static SingHandleData parseTestData(GameActor actor, int skillId, int skillLevel, ServerPoint point, int angle)
    {
        SingHandleData data = new SingHandleData();
        data.SingActor = actor;
        data.skillId = skillId;
        data.skillLevel = skillLevel;
        data.point = point;
        data.angle = new ServerAngle(angle);
        return data;
    }
}
