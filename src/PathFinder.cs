using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Path finding on a map's walk grid, with cells marked blocked by breakable objects. A cell holds
/// 0 (walkable), 1 (blocked) or the mark ID of the breakable standing on it, which blocks while
/// its mark is on. Without grid data every point is walkable.
/// </summary>
public class PathFinder
{
    /// <summary>
    /// First and last mark ID a breakable object can use on the grid.
    /// </summary>
    public const int Mark_BrokenStart = 2;
    public const int Mark_BrokenEnd = 255;

    private GameMap mMap;
    private bool[] mMarkOn = new bool[Mark_BrokenEnd + 1];

    public PathFinder(GameMap iMap)
    {
        mMap = iMap;
    }

    /// <summary>
    /// Marks (iBlock true) or clears the cells the objects block.
    /// </summary>
    public void SetBrokenObjBlockData(List<NpcEntity> listBroken, bool iBlock)
    {
        byte[] grid = mMap == null ? null : mMap.GetMapGridData();
        foreach (NpcEntity entity in listBroken)
        {
            if (entity.MarkID < Mark_BrokenStart || entity.MarkID > Mark_BrokenEnd)
            {
                continue;
            }
            mMarkOn[entity.MarkID] = iBlock;
            for (int i = 0; grid != null && entity.BlockList != null && i < entity.BlockList.Length; i++)
            {
                int cell = entity.BlockList[i];
                if (cell >= 0 && cell < grid.Length)
                {
                    grid[cell] = iBlock ? (byte)entity.MarkID : (byte)0;
                }
            }
        }
    }

    /// <summary>
    /// Turns the cells of one mark on or off.
    /// </summary>
    public void SetMark(int markID, bool flag)
    {
        mMarkOn[markID] = flag;
    }

    private float CellSize
    {
        get { return mMap.GridWidth() / ServerPoint.UNIT_SCALE; }
    }

    private bool HasGrid
    {
        get { return mMap != null && mMap.GetMapGridData() != null && mMap.GridWidthCount > 0; }
    }

    private bool CellWalkable(int cx, int cy)
    {
        if (cx < 0 || cy < 0 || cx >= mMap.GridWidthCount || cy >= mMap.GridHeightCount)
        {
            return false;
        }
        byte value = mMap.GetGridValue(cy * mMap.GridWidthCount + cx);
        return value == 0 || (value >= Mark_BrokenStart && !mMarkOn[value]);
    }

    public bool IsWalkable(Vector3 position)
    {
        return !HasGrid || CellWalkable(Mathf.FloorToInt(position.x / CellSize), Mathf.FloorToInt(position.z / CellSize));
    }

    /// <summary>
    /// The farthest point toward iTo that can be reached in a straight line from iFrom.
    /// </summary>
    public Vector3 GetReachPoint(Vector3 iFrom, Vector3 iTo)
    {
        if (!HasGrid)
        {
            return iTo;
        }
        float distance = Vector3.Distance(iFrom, iTo);
        float step = CellSize / 4;
        Vector3 reach = iFrom;
        for (float d = step; d < distance + step; d += step)
        {
            Vector3 point = Vector3.Lerp(iFrom, iTo, Mathf.Min(d / distance, 1f));
            if (!IsWalkable(point))
            {
                return reach;
            }
            reach = point;
        }
        return iTo;
    }

    /// <summary>
    /// Way points from iFrom to iTo (the last is iTo): straight when nothing is in the way, else
    /// through the centres of the grid cells (A*, eight directions). Null when there is no way.
    /// </summary>
    public List<Vector3> FindPath(Vector3 iFrom, Vector3 iTo)
    {
        List<Vector3> path = new List<Vector3>();
        if (GetReachPoint(iFrom, iTo) == iTo)
        {
            path.Add(iTo);
            return path;
        }
        if (!IsWalkable(iTo))
        {
            return null;
        }
        float size = CellSize;
        int width = mMap.GridWidthCount;
        int start = Mathf.FloorToInt(iFrom.z / size) * width + Mathf.FloorToInt(iFrom.x / size);
        int goal = Mathf.FloorToInt(iTo.z / size) * width + Mathf.FloorToInt(iTo.x / size);
        Dictionary<int, int> cameFrom = new Dictionary<int, int>();
        Dictionary<int, float> cost = new Dictionary<int, float>();
        List<int> open = new List<int>();
        cost[start] = 0;
        open.Add(start);
        while (open.Count > 0)
        {
            int best = 0;
            for (int i = 1; i < open.Count; i++)
            {
                if (cost[open[i]] + Estimate(open[i], goal, width) < cost[open[best]] + Estimate(open[best], goal, width))
                {
                    best = i;
                }
            }
            int cell = open[best];
            open.RemoveAt(best);
            if (cell == goal)
            {
                for (int c = cameFrom.ContainsKey(goal) ? cameFrom[goal] : start; c != start; c = cameFrom[c])
                {
                    path.Insert(0, new Vector3((c % width + 0.5f) * size, 0, (c / width + 0.5f) * size));
                }
                path.Add(iTo);
                return path;
            }
            for (int dx = -1; dx <= 1; dx++)
            {
                for (int dy = -1; dy <= 1; dy++)
                {
                    int nx = cell % width + dx;
                    int ny = cell / width + dy;
                    // 斜走时两边都要能走
                    if ((dx == 0 && dy == 0) || !CellWalkable(nx, ny) || !CellWalkable(cell % width, ny) || !CellWalkable(nx, cell / width))
                    {
                        continue;
                    }
                    int next = ny * width + nx;
                    float nextCost = cost[cell] + (dx != 0 && dy != 0 ? 1.414f : 1f);
                    if (!cost.ContainsKey(next) || nextCost < cost[next])
                    {
                        cost[next] = nextCost;
                        cameFrom[next] = cell;
                        if (!open.Contains(next))
                        {
                            open.Add(next);
                        }
                    }
                }
            }
        }
        return null;
    }

    private static float Estimate(int cell, int goal, int width)
    {
        return Mathf.Abs(cell % width - goal % width) + Mathf.Abs(cell / width - goal / width);
    }
}
