using System;
using System.IO;

/// <summary>
/// A trigger area placed on a map.
/// </summary>
public class NpcEvent : NpcBase
{
    public override Type GetNPCType()
    {
        return Type.Event;
    }

    /// <summary>
    /// Reads the event record of a map objects file.
    /// </summary>
    public void FromBytesEvent(BinaryReader reader)
    {
        throw new NotImplementedException("[battle]");
    }

    /// <summary>
    /// Whether the point is inside the trigger area.
    /// </summary>
    public bool isRangeTriggerTouch(ServerPoint p)
    {
        throw new NotImplementedException("[battle]");
    }
}
