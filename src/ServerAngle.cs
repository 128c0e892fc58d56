using UnityEngine;

/// <summary>
/// A facing on the server in whole degrees, 0 to 359, measured like Unity's yaw (eulerAngles.y):
/// 0 faces +z and angles grow clockwise seen from above.
/// </summary>
public class ServerAngle
{
    public int angle;

    public ServerAngle(int angle)
    {
        this.angle = angle;
    }

    public ServerAngle(Quaternion rotation)
    {
        int yaw = Mathf.RoundToInt(rotation.eulerAngles.y) % 360;
        this.angle = yaw < 0 ? yaw + 360 : yaw;
    }

    /// <summary>
    /// True when the shorter turn from rotation to iTo is to the left (counter-clockwise), false
    /// when it is to the right or there is no turn.
    /// </summary>
    public static bool GetTurnDir(Quaternion rotation, Quaternion iTo)
    {
        return Mathf.DeltaAngle(rotation.eulerAngles.y, iTo.eulerAngles.y) < 0f;
    }

    /// <summary>
    /// Turns a speed in degrees per second into the share of this turn done per second, e.g. 90
    /// for a 45 degree turn gives 2 (half a second). 0 when there is nothing to turn or no speed.
    /// </summary>
    public static float TransformRotateSpeed(Quaternion rotation, Quaternion iTo, int rotateSpeed)
    {
        float turn = Mathf.Abs(Mathf.DeltaAngle(rotation.eulerAngles.y, iTo.eulerAngles.y));
        if (turn < 0.01f || rotateSpeed <= 0)
        {
            return 0f;
        }
        return rotateSpeed / turn;
    }
}
