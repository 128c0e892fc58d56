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
    /// Reads the monster record of a map objects file: four int32 values (id, x, z, monster group).
    /// </summary>
    public void FromBytesMonster(BinaryReader reader)
    {
        npcId = reader.ReadInt32();
        posX = reader.ReadInt32();
        posZ = reader.ReadInt32();
        monsterGroupID = reader.ReadInt32();
    }
}
