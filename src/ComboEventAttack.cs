/// <summary>
/// Combo event that hits the targets in range.
/// </summary>
public class ComboEventAttack : ComboEventBase
{
    //攻擊百分比
    public int atkPer;

    //攻擊範圍, null為沒有
    public ModelCollider modelCollider;

    public ComboEventAttack()
        : base(ComboEventType.attackEvent)
    {
    }
}
