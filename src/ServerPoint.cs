using UnityEngine;

/// <summary>
/// A point on the server's map plane in centimetres: x runs along Unity x and y along Unity z,
/// so one scene unit is 100 server units (GameMap's 128-unit cells are 1.28 scene units wide).
/// </summary>
public class ServerPoint
{
    /// <summary>
    /// Server units per scene unit.
    /// </summary>
    public const float UNIT_SCALE = 100f;

    public int x;
    public int y;

    public ServerPoint(int x, int y)
    {
        this.x = x;
        this.y = y;
    }

    /// <summary>
    /// A packed proto position: x in the high 16 bits, y in the low 16 bits.
    /// </summary>
    public ServerPoint(int position)
    {
        this.x = (position >> 16) & 0xFFFF;
        this.y = position & 0xFFFF;
    }

    /// <summary>
    /// The scene position projected on the map plane (height is dropped).
    /// </summary>
    public ServerPoint(Vector3 position)
    {
        this.x = Mathf.RoundToInt(position.x * UNIT_SCALE);
        this.y = Mathf.RoundToInt(position.z * UNIT_SCALE);
    }

    /// <summary>
    /// The point packed as a proto position (the inverse of ServerPoint(int position)).
    /// </summary>
    public int Position
    {
        get { return (this.x << 16) | (this.y & 0xFFFF); }
    }

    /// <summary>
    /// The point in scene units at height 0. For a shift (offset) it is the local direction.
    /// </summary>
    public Vector3 UnityPosition
    {
        get { return new Vector3(this.x / UNIT_SCALE, 0f, this.y / UNIT_SCALE); }
    }

    public override string ToString()
    {
        return "(" + this.x + "," + this.y + ")";
    }
}
