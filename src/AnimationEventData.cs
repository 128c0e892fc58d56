/*
 * Base type for timed events attached to animations. It holds the animation ID, a time in seconds
 * and, when built from a combo event, that combo event. Subclasses add their own fields and
 * implement Clone. The implicit conversion from ComboEventBase picks a subclass by the combo's
 * eventType and fills it, dividing eventTime by 1000. ConvertToAnimationEvent wraps the instance
 * in an EventParameter on a Unity AnimationEvent named after the receiver on AnimationEventSender,
 * so a playing clip calls back into the sender with this data.
 */
using System;
using System.Reflection;
using UnityEngine;

//Animation 上面的Event資料的基本單位。
[Serializable]
public abstract class AnimationEventData : ICloneable
{
    //AnimationID
    public int animationID;

    //該動畫目前正在播放那個combo的累積時間。
    public float comboTime;

    //事件發生的時間。(以毫秒為單位)
    [SerializeField]
    float mTime;

    //事件的類別
    [SerializeField]
    public eAnimationEventType eventType = eAnimationEventType.None;

    //關鍵的 Combo Event
    ComboEventBase mCombo;

	/// <summary>
	/// Chains to the ID constructor with animation ID 0.
	/// </summary>
	public AnimationEventData() : this (0)
	{
	}

	public abstract object Clone();

    public AnimationEventData(int iAnimationID)
    {
        this.animationID = iAnimationID;
    }

    /// <summary>
    /// Takes the animation ID from the combo's animeID and keeps the combo for GetComboEvent; the
    /// ID-only constructor leaves it null.
    /// </summary>
    public AnimationEventData(ComboEventBase iCombo)
        : this(iCombo.animeID)
    {
        this.mCombo = iCombo;
    }

    public float time
    {
        get { return this.mTime; }
        set { this.mTime = value; }
    }

    /// <summary>
    /// Time relative to the start of the current animation within a combo: with time 1.2 and
    /// comboTime 0.8 the event sits at 0.4.
    /// </summary>
    public float timeInAnimation
    {
        get { return time - comboTime; }
    }

    public ComboEventBase GetComboEvent()
    {
        return mCombo;
    }

    // Unity AnimationEvent中要有指定EventData type 的事件可以直接靠著 AnimationEvenData 來建立 event
    // 使用的參數是 int type animationID
    public static T CreateEvent<T>(int iAnimationID, float iTime)
        where T : AnimationEventData
    {
        // Looks up a public constructor taking a single int; if T lacks one the constructor is
        // null and the Invoke call throws NullReferenceException.
        var constructor = typeof(T).GetConstructor(new Type[] { typeof(int) });
        T eventData = constructor.Invoke(new object[] { iAnimationID }) as T;
        eventData.time = iTime;

        return eventData;
    }

    public AnimationEvent ConvertToAnimationEvent(GameObject iGameObject, int iComboIndex = -1)
    {
        AnimationEvent animationEvent = new AnimationEvent();
        // A time of exactly zero is replaced by 0.08; any other value is used as is.
        animationEvent.time = (timeInAnimation == 0.0f) ? 0.08f : timeInAnimation;
        // Must match the name of the receiver method on AnimationEventSender, which Unity calls by
        // name when the clip reaches this time.
        animationEvent.functionName = "InvokeAnimationClipEvent";

        // A new EventParameter is created per call and carries this instance, the owning object
        // and the combo index (-1 outside a combo) through the event's object reference parameter.
        EventParameter parameter = ScriptableObject.CreateInstance<EventParameter>();
        parameter.eventData = this;
        parameter.gameobject = iGameObject;
        parameter.intParameter = iComboIndex;
        animationEvent.objectReferenceParameter = parameter;

        return animationEvent;
    }

    public override string ToString()
    {
        return eventType.ToString();
    }

    //將ComboEvent轉換成為自身的EventData
    #region 簡易型別轉換
    private static AnimationEventData ConvertToRotateModelData(ComboEventBase iCombo)
    {
        // Each helper below expects iCombo to be the ComboEvent subtype matching its eventType,
        // since the as cast gives null otherwise. Times are divided by 1000, so an eventTime of
        // 250 becomes 0.25.
        ComboEventTurnDir combo = iCombo as ComboEventTurnDir;
        RotateModelEventData eventData = new RotateModelEventData(iCombo);
        eventData.time = combo.eventTime / 1000.0f;
        eventData.angle = combo.angle;
        return eventData;
    }
    private static AnimationEventData ConvertToStateEventData(ComboEventBase iCombo)
    {
        ComboEventStatus combo = iCombo as ComboEventStatus;
        StateEventData eventData = new StateEventData(iCombo);
        eventData.time = combo.eventTime / 1000.0f;
        eventData.invincibleTime = combo.invincibleTime;
        eventData.stoicTime = combo.bodyTime;
        return eventData;
    }
    private static AnimationEventData ConvertToSkillShiftEventData(ComboEventBase iCombo)
    {
        ComboEventSkillShift combo = iCombo as ComboEventSkillShift;
        SkillShiftEventData eventData = new SkillShiftEventData(iCombo);
        eventData.time = combo.eventTime / 1000.0f;
        eventData.shiftX = combo.shiftX;
        eventData.shiftY = combo.shiftY;
        eventData.speed = combo.speed;
        return eventData;
    }
    private static AnimationEventData ConvertToEmitterEventData(ComboEventBase iCombo)
    {
        ComboEventEmitter combo = iCombo as ComboEventEmitter;
        EmitterEventData eventData = new EmitterEventData(iCombo);
        eventData.time = combo.eventTime / 1000.0f;
        eventData.atkPer = combo.atkPer;
        eventData.emitterID = combo.emitterID;
        return eventData;
    }
    private static AnimationEventData ConvertToDisappearEventData(ComboEventBase iCombo)
    {
        ComboEventDisappear combo = iCombo as ComboEventDisappear;
        DisappearEventData eventData = new DisappearEventData(iCombo);
        eventData.time = combo.eventTime / 1000.0f;
        eventData.disappearTime = combo.disappearTime;
        return eventData;
    }
    private static AnimationEventData ConvertToAnimationShiftEventData(ComboEventBase iCombo)
    {
        ComboEventAnimShift combo = iCombo as ComboEventAnimShift;
        AnimationShiftEventData eventData = new AnimationShiftEventData(iCombo);
        eventData.time = combo.eventTime / 1000.0f;
        eventData.shiftX = combo.shiftX;
        eventData.shiftY = combo.shiftY;
        eventData.speed = combo.speed;
        return eventData;
    }
    private static AnimationEventData ConvertToAttackEventData(ComboEventBase iCombo)
    {
        ComboEventAttack combo = iCombo as ComboEventAttack;
        AttackEventData eventData = new AttackEventData(iCombo);
        eventData.time = combo.eventTime / 1000.0f;
        eventData.percent = combo.atkPer;
        return eventData;
    }
    #endregion

    //隱含類別轉換。
    public static implicit operator AnimationEventData(ComboEventBase iCombo)
    {
        // Any eventType not listed below returns null.
        switch (iCombo.eventType)
        {
            case ComboEventType.animShiftEvent:
                return ConvertToAnimationShiftEventData(iCombo);
            case ComboEventType.attackEvent:
                return ConvertToAttackEventData(iCombo);
            case ComboEventType.disappearEvent:
                return ConvertToDisappearEventData(iCombo);
            case ComboEventType.emitterEvent:
                return ConvertToEmitterEventData(iCombo);
            case ComboEventType.skillShiftEvent:
                return ConvertToSkillShiftEventData(iCombo);
            case ComboEventType.statusEvent:
                return ConvertToStateEventData(iCombo);
            case ComboEventType.turnDirEvent:
                return ConvertToRotateModelData(iCombo);
        }
        return null;
    }
}
