/*
 * Plays combos, which are timed lists of animation events, on a millisecond clock and hands each
 * event to the subscribers of its type. FireCombo loads the combo's events into a queue, resets
 * the clock and starts FireComboUpdate if it is not already running. That coroutine advances the
 * clock each frame, fires due events through FireEvent and raises canForceAction at the combo's
 * break time. Disappear events pause the clock through a second coroutine, and StopCombo halts
 * both.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// 技能控制器
public class SkillController : MonoBehaviour
{
    // 接收發射器事件
    public event Action<EmitterEventData, int> receiveEmitterEvent;
    // 接收旋轉事件
    public event Action<RotateModelEventData, int> receiveRotateEvent;
    // 接收狀態事件
    public event Action<StateEventData, int> receiveStateEvent;
    // 接收技能轉換
    public event Action<SkillShiftEventData, int> receiveSkillShiftEvent;
    // 接收動畫轉換
    public event Action<AnimationShiftEventData, int> receiveAnimationShiftEvent;
    // 接收消失事件
    public event Action<DisappearEventData, int> receiveDisappearEvent;
    // 接收攻擊事件
    public event Action<AttackEventData, int> receiveAttackEvent;

    /// <summary>
    /// Milliseconds since the current combo started, advanced by Time.deltaTime times 1000 on each
    /// unpaused frame.
    /// </summary>
    float mTimer;
    /// <summary>
    /// Break time in milliseconds, or -1 when the combo has none or it has already been reached.
    /// </summary>
    float mComboBreakTime;

    public bool mCanForceAction = false;
    public bool canForceAction
    {
        get { return mCanForceAction; }
        private set { Debug.LogWarning("canForceAction:" + value); mCanForceAction = value; }
    }

    Queue<ComboEventBase> mComboEvents = new Queue<ComboEventBase>();

    Dictionary<int, Combo> mCombos = new Dictionary<int, Combo>();
    Combo mNowUseCombo;

    bool isPauseTimer;

    IEnumerator mFireComboUpdate;
    IEnumerator FireComboUpdate()
    {
        // The loop runs until the clock passes ComboTime. For example, ComboTime 1000 at 60 frames
        // a second lasts about 60 frames, and events timed later than that are left in the queue.
        while (mNowUseCombo != null && mNowUseCombo.ComboTime >= mTimer)
        {
            if (isPauseTimer)
            {
                yield return null;
                continue;
            }
            mTimer += (Time.deltaTime * 1000);
            // 計算是否進入強制動作狀態
            if (mComboBreakTime > 0 && mTimer >= mComboBreakTime)
            {
                // Setting -1 makes the switch happen once; with BreakTime 300, canForceAction
                // rises on the first frame the clock reaches 300.
                mComboBreakTime = -1;
                canForceAction = true;
            }

            // Events fire in queue order, so the combo's list must be sorted by eventTime, because
            // a later event at the head holds back earlier ones behind it. Several due events can
            // fire in one frame.
            while (mComboEvents.Count != 0 && mTimer >= mComboEvents.Peek().eventTime)
            {
                ComboEventBase _Event = mComboEvents.Dequeue();
                // Each queued ComboEventBase must be an AnimationEventData, or the cast throws.
                FireEvent((AnimationEventData)_Event, _Event.comboIndex);
                if (mComboEvents.Count == 0)
                {
                    break;
                }
            }

            yield return null;
        }
        mNowUseCombo = null;

        canForceAction = false;
        // Clearing the handle lets the next FireCombo start a fresh coroutine.
        mFireComboUpdate = null;
    }

    //  暫停時間
    IEnumerator mPauseComboTimerWorker;
    /// <summary>
    /// A new pause restarts the wait, so only the latest duration counts.
    /// </summary>
    void PauseComboTimer( float iTime)
    {
        if (mPauseComboTimerWorker != null)
        {
            StopCoroutine(mPauseComboTimerWorker);
        }
        mPauseComboTimerWorker = PauseComboTimerWorker(iTime);
        StartCoroutine(mPauseComboTimerWorker);
    }

    IEnumerator PauseComboTimerWorker( float iTime )
    {
        isPauseTimer = true;
        // WaitForSeconds uses scaled time, so the pause follows Time.timeScale.
        yield return new WaitForSeconds(iTime);
        isPauseTimer = false;
        mPauseComboTimerWorker = null;
    }

    void Reset()
    {
        mTimer = 0;
        mComboEvents.Clear();
        canForceAction = false;
    }

    void FireEvent(AnimationEventData iAnimationEventData, int iComboIndex)
    {
        if (iAnimationEventData == null)
        {
            Debug.LogWarning(name + "無法發送一個NULL事件");
            return;
        }
        switch (iAnimationEventData.eventType)
        {
            case eAnimationEventType.Emitter:
                EmitterEventData _EmitterEventData = iAnimationEventData as EmitterEventData;
                receiveEmitterEvent?.Invoke(_EmitterEventData, iComboIndex);
                break;
            case eAnimationEventType.RotateModel:
                RotateModelEventData _RotateModelEventData = iAnimationEventData as RotateModelEventData;
                receiveRotateEvent?.Invoke(_RotateModelEventData, iComboIndex);
                break;
            case eAnimationEventType.State:
                StateEventData _StateEventData = iAnimationEventData as StateEventData;
                receiveStateEvent?.Invoke(_StateEventData, iComboIndex);
                break;
            case eAnimationEventType.SkillShift:
                SkillShiftEventData _SkillShiftEventData = iAnimationEventData as SkillShiftEventData;
                receiveSkillShiftEvent?.Invoke(_SkillShiftEventData, iComboIndex);
                break;
            case eAnimationEventType.AnimationShift:
                AnimationShiftEventData _AnimationShiftEventData = iAnimationEventData as AnimationShiftEventData;
                receiveAnimationShiftEvent?.Invoke(_AnimationShiftEventData, iComboIndex);
                break;
            case eAnimationEventType.Disappear:
                DisappearEventData _DisappearEventData = iAnimationEventData as DisappearEventData;
                // The clock is paused only when the event has a subscriber. disappearTime is in
                // milliseconds, so 500 pauses for 0.5 seconds.
                if (receiveDisappearEvent != null)
                {
                    receiveDisappearEvent(_DisappearEventData, iComboIndex);

                    //  暫停計時時間
                    PauseComboTimer(_DisappearEventData.disappearTime / 1000f);
                }
                break;
            case eAnimationEventType.Attack:
                AttackEventData _AttackEventData = iAnimationEventData as AttackEventData;
                receiveAttackEvent?.Invoke(_AttackEventData, iComboIndex);
                break;
            default:
                Debug.LogWarning("無法處理的事件 : " + iAnimationEventData.eventType);
                break;
        }
    }

    /************ Public **************/
    public void FireSkill(ActorSkill iSkill)
    {
        if (iSkill == null)
        {
            Debug.LogWarning(name + "無法使用一個NULL的技能");
            return;
        }
        FireCombo(iSkill.ComboID);
    }

    public void FireCombo(Combo iCombo)
    {
        // This is assigned before the null check, so a null combo also makes a running
        // FireComboUpdate end at its next loop test.
        mNowUseCombo = iCombo;
        if( mNowUseCombo == null)
        {
            Debug.LogWarning(name + "無法播放指定的Combo，因為Combo是個NULL");
            return;
        }
        Reset();
        foreach (ComboEventBase _ComboEvent in mNowUseCombo.ComboEventList)
        {
            mComboEvents.Enqueue(_ComboEvent);
        }
        //  設定Combo中是否有可跳躍的時間
        int _BreakTime = iCombo.BreakTime;
        mComboBreakTime = _BreakTime <= 0 ? -1 : _BreakTime;

        // If a combo is already playing, its coroutine is reused; the queue and clock were just
        // reset, so the new combo takes over from time 0.
        if (mFireComboUpdate == null)
        {
            mFireComboUpdate = FireComboUpdate();
            StartCoroutine(mFireComboUpdate);
        }
    }

    public void FireCombo(int iComboID)
    {
        if (mCombos.ContainsKey(iComboID))
        {
            Combo _Combo = mCombos[iComboID];
            FireCombo(_Combo);
        }
        else
        {
            Debug.LogWarning(name + " 沒有這個ComboID可以使用 : " + iComboID);
        }
    }

    public void AddCombo(Combo iComb)
    {
        if (iComb == null)
        {
            Debug.LogWarning(name + "無法增加一個NULL的Combo");
            return;
        }
        int _ComboID = iComb.ComboID;
        // The first combo registered for an ID wins, and later ones are refused with a warning.
        if (mCombos.ContainsKey(_ComboID))
        {
            Debug.LogWarning(name + "已經有其他的ComboID註冊這個Combo了。 ComboID = " + _ComboID);
            return;
        }
        mCombos.Add(_ComboID, iComb);
    }

    public void StopCombo()
    {
        if (mFireComboUpdate != null)
        {
            StopCoroutine(mFireComboUpdate);
            mFireComboUpdate = null;
        }
        if (mPauseComboTimerWorker != null)
        {
            StopCoroutine(mPauseComboTimerWorker);
            mPauseComboTimerWorker = null;
            // The flag is cleared here because the stopped worker never reaches its own reset.
            isPauseTimer = false;
        }
        Reset();
    }
}
