using System;
using UnityEngine;

/// <summary>
/// Moves a role: path moves, joystick moves, shifts, jumps and knockback flights.
/// </summary>
public class MoveControl : MonoBehaviour
{
    /// <summary>
    /// Raised when a move ends.
    /// </summary>
    public event Action MoveStop;

    /// <summary>
    /// Move speed of the role.
    /// </summary>
    public float RoleMoveSpeed
    {
        get { throw new NotImplementedException("[roles]"); }
    }

    /// <summary>
    /// Moves toward the target along a path; false when there is no way.
    /// </summary>
    public bool Move(Vector3 iTargetPosition)
    {
        throw new NotImplementedException("[roles]");
    }

    /// <summary>
    /// Moves toward a point given by the joystick; false when there is no way.
    /// </summary>
    public bool JoyStickMove(Vector3 iTargetPosition)
    {
        throw new NotImplementedException("[roles]");
    }

    /// <summary>
    /// Moves straight to the target at the given speed.
    /// </summary>
    public void MoveToTarget(Vector3 iTargetPosition, float iSpeed)
    {
        throw new NotImplementedException("[roles]");
    }

    /// <summary>
    /// Puts the role on the target at once.
    /// </summary>
    public void JumpPosition(Vector3 iTargetPosition)
    {
        throw new NotImplementedException("[roles]");
    }

    /// <summary>
    /// Knockback flight toward the target; realDir is the point actually reached.
    /// </summary>
    public void FlyMove(Vector3 iTargetPosition, float iSpeed, out Vector3 realDir)
    {
        throw new NotImplementedException("[roles]");
    }

    public void SetPosition(Vector3 position)
    {
        throw new NotImplementedException("[roles]");
    }

    public void Stop()
    {
        throw new NotImplementedException("[roles]");
    }

    public void Stop(bool iNotify)
    {
        throw new NotImplementedException("[roles]");
    }
}
