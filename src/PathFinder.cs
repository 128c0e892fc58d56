using System;
using System.Collections.Generic;

/// <summary>
/// Path finding on a map's walk grid, with cells marked blocked by breakable objects.
/// </summary>
public class PathFinder
{
    /// <summary>
    /// First and last mark ID a breakable object can use on the grid.
    /// </summary>
    public const int Mark_BrokenStart = 2;
    public const int Mark_BrokenEnd = 255;

    private GameMap mMap;

    public PathFinder(GameMap iMap)
    {
        mMap = iMap;
    }

    /// <summary>
    /// Marks (iBlock true) or clears the cells the objects block.
    /// </summary>
    public void SetBrokenObjBlockData(List<NpcEntity> listBroken, bool iBlock)
    {
        throw new NotImplementedException("[battle]");
    }

    /// <summary>
    /// Turns the cells of one mark on or off.
    /// </summary>
    public void SetMark(int markID, bool flag)
    {
        throw new NotImplementedException("[battle]");
    }
}
