/*
 * Event data for turning the model by angle, filled from a ComboEventTurnDir or built by animation
 * ID.
 */
using System;
using UnityEngine;

//========
//警告
//這個EventData的跳轉類別命名很容易混淆，原本這個是說明這個模型需要在目前的動作再旋轉一次
//但現在是直接看看是否已經旋轉了，若是沒有換才旋轉，這個的類別整個存檔都還需要用到所以先不要換
//========
[Serializable]
public class RotateModelEventData : AnimationEventData
{
    //旋轉角度
    public int angle;

	public RotateModelEventData() {}

    public RotateModelEventData(ComboEventBase iCombo)
        : base(iCombo)
    {
        eventType = eAnimationEventType.RotateModel;
    }

    public RotateModelEventData(int iAnimationID)
        : base(iAnimationID)
    {
        eventType = eAnimationEventType.RotateModel;
    }

    public override object Clone()
    {
        // Copies timing and angle; the clone has no combo event.
        RotateModelEventData myClone = new RotateModelEventData(animationID);
        myClone.comboTime = comboTime;
        myClone.time = time;
        myClone.angle = angle;
        return myClone;
    }
}
