using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows battle effects and floating HP numbers. An effect is its asset placed in the scene; an HP
/// number is a label under the UI root that goes after NUMBER_TIME seconds.
/// </summary>
public class EffectManager : Singleton<EffectManager>
{
    public const float NUMBER_TIME = 1f;

    private List<GameObject> mEffects = new List<GameObject>();

    public void CreateEffect(int effectID, Vector3 position)
    {
        CreateEffect(effectID, position, null);
    }

    /// <summary>
    /// Creates the effect at position, attached to parent.
    /// </summary>
    public void CreateEffect(int effectID, Vector3 position, Transform parent)
    {
        if (effectID <= 0)
        {
            return;
        }
        Singleton<AssetManager>.Instance.LoadObject(effectID, delegate(int id, Object asset, object data)
        {
            if (asset == null)
            {
                return;
            }
            GameObject effect = (GameObject)Object.Instantiate(asset);
            effect.transform.parent = parent;
            effect.transform.position = position;
            mEffects.Add(effect);
        });
    }

    /// <summary>
    /// Shows an HP number over the target.
    /// </summary>
    public void CreateHUDNumber(GameObject target, int hpValue, bool critical, bool hasShock)
    {
        GameObject number = new GameObject("HUDNumber");
        number.transform.parent = GameWorld.uiRoot.transform;
        UILabel label = number.AddComponent<UILabel>();
        label.text = hpValue + (critical ? "!" : "");
        if (hasShock)
        {
            number.AddComponent<ShakeObject>().CallShake();
        }
        Debug.Log("HUD number " + label.text + " over " + target.name);
        mEffects.Add(number);
        Object.Destroy(number, NUMBER_TIME);
    }

    /// <summary>
    /// Removes every effect.
    /// </summary>
    public void Clear()
    {
        foreach (GameObject effect in mEffects)
        {
            if (effect != null)
            {
                Object.Destroy(effect);
            }
        }
        mEffects.Clear();
    }
}
