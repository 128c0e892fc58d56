/*
 * Emitter event data with an emitter ID and attack percentage, filled from a ComboEventEmitter or
 * built by animation ID.
 */
using UnityEngine;

public class EmitterEventData : AnimationEventData
{
    public int atkPer;                //攻擊百分比

    public int emitterID;

	public EmitterEventData() {}

    public EmitterEventData(ComboEventBase iCombo)
        : base(iCombo)
    {
        eventType = eAnimationEventType.Emitter;
    }

    public EmitterEventData(int iAnimationID)
        : base(iAnimationID)
    {
        this.emitterID = 0;
        this.atkPer = 0;
        eventType = eAnimationEventType.Emitter;
    }

    public override object Clone()
    {
        // Copies timing and emitter fields; the combo event is left out.
        EmitterEventData myClone = new EmitterEventData(animationID);
        myClone.comboTime = comboTime;
        myClone.time = time;
        myClone.emitterID = emitterID;
        myClone.atkPer = atkPer;

        return myClone;
    }
}
