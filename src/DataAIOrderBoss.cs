/// <summary>
/// AI order that uses a boss skill: it needs no target in reach, only its cooldown.
/// </summary>
public class DataAIOrderBoss : DataAIOrderSkill
{
    protected override bool InReach(RoleController role, RoleController target)
    {
        return true;
    }
}
