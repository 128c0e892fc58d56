using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves a role: path moves, joystick moves, shifts, jumps and knockback flights. The role's
/// NavMeshAgent walks each leg; the battle's PathFinder gives the way round blocked cells. The
/// actor's server position follows the role while it moves.
/// </summary>
public class MoveControl : MonoBehaviour
{
    /// <summary>
    /// Raised when a move ends.
    /// </summary>
    public event Action MoveStop;

    private NavMeshAgent mAgent;
    private MonoGameActor mRole;
    private List<Vector3> mPath = new List<Vector3>();
    private float mSpeed;
    private bool mMoving;

    void Awake()
    {
        mRole = GetComponent<MonoGameActor>();
        mAgent = GetComponent<NavMeshAgent>();
        if (mAgent == null)
        {
            mAgent = gameObject.AddComponent<NavMeshAgent>();
        }
        mAgent.stoppingDistance = 0.05f;
        mAgent.RegisterStopCallback(OnArrive);
    }

    void OnDestroy()
    {
        mAgent.UnRegisterStopCallback();
    }

    void OnDisable()
    {
        mMoving = false;
        mPath.Clear();
        mAgent.Stop();
    }

    void Update()
    {
        if (mMoving)
        {
            SyncActorPosition();
        }
        mAgent.CheckNavMeshAgentStop();
    }

    private void SyncActorPosition()
    {
        if (mRole != null && mRole.gameActor != null)
        {
            ServerPoint point = new ServerPoint(transform.position);
            mRole.gameActor.SetPosition(point.x, point.y);
        }
    }

    /// <summary>
    /// Move speed of the role in scene units a second (the actor's speed is in server units).
    /// </summary>
    public float RoleMoveSpeed
    {
        get { return mRole == null || mRole.gameActor == null ? 0 : mRole.gameActor.MoveSpeed / ServerPoint.UNIT_SCALE; }
    }

    private PathFinder Finder
    {
        get { return GameWorld.GlobalBattle == null ? null : GameWorld.GlobalBattle.MapPathFinder; }
    }

    private Vector3 Reach(Vector3 iTargetPosition)
    {
        iTargetPosition.y = transform.position.y;
        return Finder == null ? iTargetPosition : Finder.GetReachPoint(transform.position, iTargetPosition);
    }

    /// <summary>
    /// Moves toward the target along a path; false when there is no way.
    /// </summary>
    public bool Move(Vector3 iTargetPosition)
    {
        List<Vector3> path = Finder == null ? new List<Vector3> { iTargetPosition } : Finder.FindPath(transform.position, iTargetPosition);
        if (path == null)
        {
            return false;
        }
        mPath = path;
        mSpeed = RoleMoveSpeed;
        NextLeg();
        return true;
    }

    /// <summary>
    /// Moves toward a point given by the joystick; false when there is no way.
    /// </summary>
    public bool JoyStickMove(Vector3 iTargetPosition)
    {
        Vector3 reach = Reach(iTargetPosition);
        if (Vector3.Distance(reach, transform.position) < 0.01f)
        {
            return false;
        }
        StartLeg(reach, RoleMoveSpeed);
        return true;
    }

    /// <summary>
    /// Moves straight to the target at the given speed.
    /// </summary>
    public void MoveToTarget(Vector3 iTargetPosition, float iSpeed)
    {
        StartLeg(Reach(iTargetPosition), iSpeed);
    }

    /// <summary>
    /// Puts the role on the target at once.
    /// </summary>
    public void JumpPosition(Vector3 iTargetPosition)
    {
        SetPosition(Reach(iTargetPosition));
    }

    /// <summary>
    /// Knockback flight toward the target; realDir is the point actually reached.
    /// </summary>
    public void FlyMove(Vector3 iTargetPosition, float iSpeed, out Vector3 realDir)
    {
        realDir = Reach(iTargetPosition);
        StartLeg(realDir, iSpeed);
    }

    public void SetPosition(Vector3 position)
    {
        Stop(false);
        transform.position = position;
        SyncActorPosition();
    }

    public void Stop()
    {
        Stop(true);
    }

    public void Stop(bool iNotify)
    {
        if (!mMoving)
        {
            return;
        }
        mMoving = false;
        mPath.Clear();
        mAgent.Stop();
        SyncActorPosition();
        if (iNotify && MoveStop != null)
        {
            MoveStop();
        }
    }

    private void StartLeg(Vector3 iTarget, float iSpeed)
    {
        mPath.Clear();
        mPath.Add(iTarget);
        mSpeed = iSpeed;
        NextLeg();
    }

    private void NextLeg()
    {
        mMoving = true;
        mAgent.speed = mSpeed;
        mAgent.StartMove(mPath[0]);
        mPath.RemoveAt(0);
    }

    private void OnArrive()
    {
        if (mPath.Count > 0)
        {
            NextLeg();
        }
        else
        {
            Stop(true);
        }
    }
}
