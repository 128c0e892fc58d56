/*
 * Disappear event data holding a disappearTime, filled from a ComboEventDisappear or built by
 * animation ID.
 */
using UnityEngine;

public class DisappearEventData : AnimationEventData
{
    public int disappearTime;

	public DisappearEventData() {}

    public DisappearEventData(ComboEventBase iCombo)
        : base(iCombo)
    {
        eventType = eAnimationEventType.Disappear;
    }

    public DisappearEventData(int iAnimationID)
        : base(iAnimationID)
    {
        this.disappearTime = 0;
        eventType = eAnimationEventType.Disappear;
    }

    public override object Clone()
    {
        // The clone is built from the animation ID, so it carries no combo event.
        DisappearEventData myClone = new DisappearEventData(animationID);
        myClone.comboTime = comboTime;
        myClone.time = time;
        myClone.disappearTime = disappearTime;

        return myClone;
    }
}
