using System;
using System.IO;

/// <summary>
/// A guild skill, held by the guild building at its position.
/// </summary>
public class GuildSkill
{
    public static GuildSkill CreateGuildSkill(int buildPos, int modelId, int level)
    {
        throw new NotImplementedException("[model]");
    }

    public void UpdateData(int level, int level2)
    {
        throw new NotImplementedException("[model]");
    }

    public void FromBytes(BinaryReader reader)
    {
        throw new NotImplementedException("[model]");
    }

    public void ToBytes(BinaryWriter writer)
    {
        throw new NotImplementedException("[model]");
    }
}
