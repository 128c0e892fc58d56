using System.Collections.Generic;

/// <summary>
/// A point of the sand table (world) map and whether the player has found it.
/// </summary>
public class SandMapPoint
{
    /// <summary>
    /// The points known, by ID.
    /// </summary>
    public static Dictionary<int, SandMapPoint> SandMapPointList = new Dictionary<int, SandMapPoint>();

    public int PointID { get; private set; }
    public bool IsHave { get; private set; }

    public SandMapPoint(int pointID, bool isHave)
    {
        PointID = pointID;
        IsHave = isHave;
    }

    /// <summary>
    /// Adds or updates the point in the list of known points.
    /// </summary>
    public static void AddSandMapPoint(SandMapPoint point)
    {
        SandMapPointList[point.PointID] = point;
    }
}
