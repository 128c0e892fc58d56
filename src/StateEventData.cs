using UnityEngine;

/// <summary>
/// Makes the role stoic and invincible for the given milliseconds. Clone drops the combo
/// reference.
/// </summary>
public class StateEventData : AnimationEventData
{
    //霸體時間
    public int stoicTime;

    //無敵時間
    public int invincibleTime;

    public StateEventData() {}

    public StateEventData(ComboEventBase iCombo)
        : base(iCombo)
    {
        eventType = eAnimationEventType.State;
    }

    public StateEventData(int iAnimationID)
        : base(iAnimationID)
    {
        this.stoicTime = 0;
        this.invincibleTime = 0;
        eventType = eAnimationEventType.State;
    }

    public override object Clone()
    {
        StateEventData myClone = new StateEventData(animationID);
        myClone.comboTime = comboTime;
        myClone.time = time;
        myClone.stoicTime = stoicTime;
        myClone.invincibleTime = invincibleTime;

        return myClone;
    }
}
