/// <summary>
/// AI order that uses a skill.
/// </summary>
public class DataAIOrderSkill : DataAIOrder
{
    public int skillID;
}
