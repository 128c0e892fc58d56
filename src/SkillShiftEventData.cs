using UnityEngine;

/// <summary>
/// Moves the role by (shiftX, shiftY) at speed during a skill. Clone copies only the fields below
/// plus time data; the combo reference is dropped.
/// </summary>
public class SkillShiftEventData : AnimationEventData
{
    public int shiftX;
    public int shiftY;
    public int speed;

    public SkillShiftEventData() {}

    public SkillShiftEventData(ComboEventBase iCombo)
        : base(iCombo)
    {
        eventType = eAnimationEventType.SkillShift;
    }

    public SkillShiftEventData(int iAnimationID)
        : base(iAnimationID)
    {
        this.shiftX = 0;
        this.shiftY = 0;
        this.speed = 0;
        eventType = eAnimationEventType.SkillShift;
    }

    /// <summary>
    /// Shift as a server-side point built from shiftX and shiftY.
    /// </summary>
    public ServerPoint serverPoint
    {
        get
        {
            return new ServerPoint(shiftX, shiftY);
        }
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
