/// <summary>
/// Combo event that hits the targets in range.
/// </summary>
public class ComboEventAttack : ComboEventBase
{
    //攻擊百分比
    public int atkPer;

    public ComboEventAttack()
        : base(ComboEventType.attackEvent)
    {
    }
}
