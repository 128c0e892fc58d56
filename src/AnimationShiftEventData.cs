/*
 * Event data for an animation-driven shift by shiftX and shiftY at a given speed, filled from a
 * ComboEventAnimShift by the base conversion or built by animation ID.
 */
using UnityEngine;

public class AnimationShiftEventData : AnimationEventData
{
    public int shiftX;
    public int shiftY;
    public int speed;
	
	/// <summary>
	/// Sets no event type, so eventType keeps its default None.
	/// </summary>
	public AnimationShiftEventData() {}

	public AnimationShiftEventData(ComboEventBase iCombo)
        : base(iCombo)
    {
        eventType = eAnimationEventType.AnimationShift;
    }

    public AnimationShiftEventData(int iAnimationID)
        : base(iAnimationID)
    {
        this.shiftX = 0;
        this.shiftY = 0;
        this.speed = 0;
        eventType = eAnimationEventType.AnimationShift;
    }

    public ServerPoint serverPoint
    {
        get
        {
            // Builds a new ServerPoint from the shift on every read.
            return new ServerPoint(shiftX, shiftY);
        }
    }

    public override object Clone()
    {
        // The clone is built from the animation ID alone, so it holds no combo event.
        AnimationShiftEventData myClone = new AnimationShiftEventData(animationID);
        myClone.comboTime = comboTime;
        myClone.time = time;
        myClone.shiftX = shiftX;
        myClone.shiftY = shiftY;
        myClone.speed = speed;

        return myClone;
    }
}
