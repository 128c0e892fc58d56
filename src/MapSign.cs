using UnityEngine;

/// <summary>
/// Marks a breakable object on a map: its ID, kind, break effect and sound.
/// </summary>
public class MapSign : MonoBehaviour
{
    public int ID;
    public eMapSignType MapSignType;
    /// <summary>
    /// Object shown when the object breaks.
    /// </summary>
    public GameObject EffectGO;
    /// <summary>
    /// Asset ID of the break effect.
    /// </summary>
    public int EffectID;
    /// <summary>
    /// Asset ID of the break sound.
    /// </summary>
    public int SoundID;
}
