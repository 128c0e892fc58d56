using System;
using System.Collections.Generic;

/// <summary>
/// Hits of one damage notice from the server.
/// </summary>
public class AttackHandleData
{
    private List<TargetEffectResult> mTargetEffectResult = new List<TargetEffectResult>();

    public List<TargetEffectResult> GetTargetEffectResult
    {
        get { return mTargetEffectResult; }
    }

    public static AttackHandleData parseProtoData_java(List<Proto_JavaNet.FightViewObj> list)
    {
        throw new NotImplementedException("[battle]");
    }
}
