using System;
using System.IO;

/// <summary>
/// A monster placed on a map.
/// </summary>
public class NpcMonster : NpcBase
{
    protected int monsterGroupID;

    public int MonsterGroupID
    {
        get { return monsterGroupID; }
    }

    public override Type GetNPCType()
    {
        return Type.Monster;
    }

    /// <summary>
    /// Reads the monster record of a map objects file.
    /// </summary>
    public void FromBytesMonster(BinaryReader reader)
    {
        throw new NotImplementedException("[battle]");
    }
}
