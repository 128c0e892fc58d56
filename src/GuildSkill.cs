using System.IO;

/// <summary>
/// A guild skill, held by the guild building at its position. Its powers act on every hero of
/// the guild; their values are kept in hundredths (see GameGuild.GetSkillPowerValue).
/// </summary>
public class GuildSkill : ActorSkill
{
    private int buildPos;       // 建筑位置

    public int BuildPos
    {
        get { return buildPos; }
    }

    /// <summary>
    /// Null when the skill table has no row for the skill and level.
    /// </summary>
    public static GuildSkill CreateGuildSkill(int buildPos, int modelId, int level)
    {
        GuildSkill skill = new GuildSkill();
        skill.buildPos = buildPos;
        skill.SetProtoData(modelId, level, 0);
        if (skill.TableSkill == null)
        {
            return null;
        }
        return skill;
    }

    protected override bool IsGuildSkill()
    {
        return true;
    }

    public override void FromBytes(BinaryReader reader)
    {
        buildPos = reader.ReadInt32();
        base.FromBytes(reader);
    }

    public override void ToBytes(BinaryWriter writer)
    {
        writer.Write(buildPos);
        base.ToBytes(writer);
    }
}
