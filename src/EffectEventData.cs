/*
 * Visual effect event data. AnimationEventSender spawns vfxAssetID, or does so only when a target
 * is present if showInHit is set. It then either parents the effect under a transform path with a
 * local offset and rotation, or places it at a rotated offset from the character.
 */
using System;
using UnityEngine;

/// <summary>
/// The sender skips the first segment of transformPath, so the lookup starts from the second
/// segment, below the sender's own object.
/// </summary>
[Serializable]
public class EffectEventData : AnimationEventData
{
    //用來控制此eventData的版本，讓Client端可以向前支援
    public int dataVersion = 3;

    //資源ID
    public int vfxAssetID = -1;

    //相對位移
    public Vector3 offset = Vector3.zero;

    //相對旋轉
    public Vector3 rotate = Vector3.zero;

    //生命週期
    public float lifeTime = 0;

    //是否是生成到模型的底下(預設為true)
    public bool isChild = true;

    //需要掛到的Transform的路徑
    public string transformPath = string.Empty;

    //是否命中時再產生
    public bool showInHit;

    //送不送攻擊
    public bool sendAttack = true;

    //遊戲開始預先讀取
    public bool autoPreloadInGame = true;

	public EffectEventData() {}

    public EffectEventData(int iAnimationID)
        : base(iAnimationID)
    {
        eventType = eAnimationEventType.VFX;
    }

    public override string ToString()
    {
        return "Effect:" + vfxAssetID;
    }

    public override object Clone()
    {
        // Copies every field; the clone has no combo event.
        EffectEventData myClone = new EffectEventData(animationID);
        myClone.comboTime = comboTime;
        myClone.time = time;
        myClone.dataVersion = dataVersion;
        myClone.vfxAssetID = vfxAssetID;
        myClone.offset = offset;
        myClone.rotate = rotate;
        myClone.lifeTime = lifeTime;
        myClone.isChild = isChild;
        myClone.transformPath = transformPath;
        myClone.showInHit = showInHit;
        myClone.sendAttack = sendAttack;
        myClone.autoPreloadInGame = autoPreloadInGame;
        return myClone;
    }

}
