/*
 * Base for map NPC records: it holds the id, group id and X/Z position that subclass readers fill,
 * plus a virtual GetNPCType that returns None unless overridden.
 */
using System;

public class NpcBase
{
    protected int npcId;
    protected int groupID;
    protected int posX;
    protected int posZ;


    public NpcBase()
    {
    }

    public int NpcID
    {
        get { return npcId; }
    }

    public int NpcGroupID
    {
        get { return groupID; }
    }

    public int PosX
    {
        get { return posX; }
    }

    public int PosZ
    {
        get { return posZ; }
    }

    public virtual Type GetNPCType()
    {
        return Type.None;
    }


    public enum Type
    {
        None = 0,
        Monster,
        Event,
        Entity,
    }
}
