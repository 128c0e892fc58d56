using System;
using System.IO;

/// <summary>
/// A trigger area placed on a map: a rectangle around its position; NpcGroupID names the monster
/// group that enters when it fires.
/// </summary>
public class NpcEvent : NpcBase
{
    protected int width;
    protected int height;

    public override Type GetNPCType()
    {
        return Type.Event;
    }

    /// <summary>
    /// Reads the event record of a map objects file: six int32 values (id, monster group, x, z,
    /// width, height).
    /// </summary>
    public void FromBytesEvent(BinaryReader reader)
    {
        npcId = reader.ReadInt32();
        groupID = reader.ReadInt32();
        posX = reader.ReadInt32();
        posZ = reader.ReadInt32();
        width = reader.ReadInt32();
        height = reader.ReadInt32();
    }

    /// <summary>
    /// Whether the point is inside the trigger area (its edges included).
    /// </summary>
    public bool isRangeTriggerTouch(ServerPoint p)
    {
        return Math.Abs(p.x - posX) * 2 <= width && Math.Abs(p.y - posZ) * 2 <= height;
    }
}
