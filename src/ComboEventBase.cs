/// <summary>
/// One timed event of a combo, built from the combo tables. Each subclass sets its eventType;
/// AnimationEventData converts an event into the matching event data.
/// </summary>
public abstract class ComboEventBase
{
    public ComboEventType eventType;

    //該事件屬於combo中的第幾段
    public int comboIndex;

    //事件所在的動畫 (eAnimationState id)
    public int animeID;

    //事件發生的時間 (從combo開始, 以毫秒為單位)
    public float eventTime;

    protected ComboEventBase(ComboEventType iEventType)
    {
        eventType = iEventType;
    }
}
