using UnityEngine;

/// <summary>
/// One camera setting of a role, offered to the battle camera through
/// BattleManager.cameraSettingsChange. The client reads no field of it yet.
/// </summary>
public class CameraSettings : ScriptableObject
{
}
