/// <summary>
/// Combo event that fires an emitter (a flying attack).
/// </summary>
public class ComboEventEmitter : ComboEventBase
{
    //攻擊百分比
    public int atkPer;

    public int emitterID;

    public ComboEventEmitter()
        : base(ComboEventType.emitterEvent)
    {
    }
}
