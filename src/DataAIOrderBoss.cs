/// <summary>
/// AI order that uses a boss skill.
/// </summary>
public class DataAIOrderBoss : DataAIOrder
{
    public int skillID;
}
