using UnityEngine;

/// <summary>
/// Moves the role by (shiftX, shiftY) at speed during a skill: an animation shift sent as its own
/// event type. Clone copies only the shift plus time data; the combo reference is dropped.
/// </summary>
public class SkillShiftEventData : AnimationShiftEventData
{
    public SkillShiftEventData() {}

    public SkillShiftEventData(ComboEventBase iCombo)
        : base(iCombo)
    {
        eventType = eAnimationEventType.SkillShift;
    }

    public SkillShiftEventData(int iAnimationID)
        : base(iAnimationID)
    {
        eventType = eAnimationEventType.SkillShift;
    }

    public override object Clone()
    {
        SkillShiftEventData myClone = new SkillShiftEventData(animationID);
        myClone.comboTime = comboTime;
        myClone.time = time;
        myClone.shiftX = shiftX;
        myClone.shiftY = shiftY;
        myClone.speed = speed;

        return myClone;
    }
}
