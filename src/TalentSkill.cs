/// <summary>
/// A skill a hero can learn with talent points, from one row of the talent table.
/// </summary>
public class TalentSkill
{
    public int SkillID { get; private set; }

    public static TalentSkill CreateTalentSkill(CSVHero_talents table, GameHero hero)
    {
        TalentSkill talent = new TalentSkill();
        talent.SkillID = table.skillid;
        return talent;
    }
}
