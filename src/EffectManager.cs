using System;
using UnityEngine;

/// <summary>
/// Shows battle effects and floating HP numbers.
/// </summary>
public class EffectManager : Singleton<EffectManager>
{
    public void CreateEffect(int effectID, Vector3 position)
    {
        throw new NotImplementedException("[battle]");
    }

    /// <summary>
    /// Creates the effect at position, attached to parent.
    /// </summary>
    public void CreateEffect(int effectID, Vector3 position, Transform parent)
    {
        throw new NotImplementedException("[battle]");
    }

    /// <summary>
    /// Shows an HP number over the target.
    /// </summary>
    public void CreateHUDNumber(GameObject target, int hpValue, bool critical, bool hasShock)
    {
        throw new NotImplementedException("[battle]");
    }

    /// <summary>
    /// Removes every effect.
    /// </summary>
    public void Clera()
    {
        throw new NotImplementedException("[battle]");
    }
}
