using System;

/// <summary>
/// A skill start (wind-up) of a battle actor, from the server or from a test replay.
/// </summary>
public class SingHandleData
{
    /// <summary>
    /// The actor that starts the skill.
    /// </summary>
    public object SingActor;

    public static SingHandleData parseProtoData_java(Proto_JavaNet.S2CSkillNotify resMsg)
    {
        throw new NotImplementedException("[roles]");
    }

    public static SingHandleData parseTestData(GameActor actor, int skillId, int skillLevel, ServerPoint point, int angle)
    {
        throw new NotImplementedException("[roles]");
    }
}
