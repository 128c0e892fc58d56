/*
 * Attack event data carrying an attack percentage, filled from a ComboEventAttack's atkPer or
 * built by animation ID.
 */
using UnityEngine;

public class AttackEventData : AnimationEventData
{
    public bool isVisible;            //這個招式敵人看不看的到

    public int percent;

	public AttackEventData() : this (0)
	{
	}

    /// <summary>
    /// Unlike the ID constructor, this one leaves isVisible at false.
    /// </summary>
    public AttackEventData(ComboEventBase iCombo)
        : base(iCombo)
    {
        eventType = eAnimationEventType.Attack;
    }

    public AttackEventData(int iAnimationID)
        : base(iAnimationID)
    {
        isVisible = true;
        percent = 0;
        eventType = eAnimationEventType.Attack;
    }

    public override object Clone()
    {
        // Copies timing and attack fields; the combo event is not carried over.
        AttackEventData myClone = new AttackEventData(animationID);
        myClone.comboTime = comboTime;
        myClone.time = time;
        myClone.isVisible = isVisible;
        myClone.percent = percent;

        return myClone;
    }
}
