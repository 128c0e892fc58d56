/*
 * Describes a breakable map object with its die skill, rectangle, block list and path-finder mark.
 * Two readers fill it: FromBytesEntity for server-section records, tagged Class_B, and
 * FromBytesEntity_Client for client records, tagged Class_A, which read only the id and the block
 * list. SetMarkActive forwards the mark to the current battle's PathFinder.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;

public class NpcEntity : NpcBase
{
    private int m_markID;
    protected int monsterID;
    private e_type_mapBroken brokenType;
    private bool isBroken;
    protected int dieSkillID;
    protected int dieSkillPosX;
    protected int dieSkillPosY;
    protected int rect_angle;
    protected int rect_offsetX;
    protected int rect_offsetY;
    protected int rect_Width;
    protected int rect_Height;
    protected int[] blockList;

    /// <summary>
    /// GameMapObjects passes consecutive values starting at PathFinder.Mark_BrokenStart here.
    /// </summary>
    public NpcEntity(int markId)
    {
        MarkID = markId;
    }

    public e_type_mapBroken BrokenType
    {
        get { return brokenType; }
    }

    public bool IsBroken
    {
        set { isBroken = value; }

        get { return isBroken; }
    }

    public int MonsterID
    {
        get { return monsterID; }
    }

    public int[] BlockList
    {
        get { return blockList; }
    }

    public int MarkID
    {
        get
        {
            return m_markID;
        }

        set
        {
            m_markID = value;
        }
    }

    public void SetMarkActive(bool flag)
    {
        // IDs below Mark_BrokenStart are refused with a warning; with no battle or no path finder
        // the call does nothing and logs nothing.
        if (MarkID < PathFinder.Mark_BrokenStart)
        {
            Debug.LogWarning("NpcEntity.updateMapMark() ERROR, wrong markID = " + MarkID);
            return;
        }

        Battle battle = GameWorld.GlobalBattle;
        if (battle == null)
        {
            return;
        }

        PathFinder pf = battle.MapPathFinder;
        if (pf == null)
        {
            return;
        }

        pf.SetMark(MarkID, flag);
    }

    public override Type GetNPCType()
    {
        return Type.Entity;
    }


    public void FromBytesEntity(BinaryReader reader)
    {
        brokenType = e_type_mapBroken.Class_B;

        // Record layout: thirteen Int32 fields in this order, then an Int32 count and that many
        // Int32 block entries. Example: a count of 2 makes 16 Int32 values, 64 bytes.
        npcId = reader.ReadInt32();
        posX = reader.ReadInt32();
        posZ = reader.ReadInt32();

        groupID = reader.ReadInt32();
        monsterID = reader.ReadInt32();

        dieSkillID = reader.ReadInt32();
        dieSkillPosX = reader.ReadInt32();
        dieSkillPosY = reader.ReadInt32();

        rect_angle = reader.ReadInt32();
        rect_offsetX = reader.ReadInt32();
        rect_offsetY = reader.ReadInt32();
        rect_Width = reader.ReadInt32();
        rect_Height = reader.ReadInt32();

        int count = reader.ReadInt32();
        blockList = new int[count];
        for (int i = 0; i < count; i++)
        {
            blockList[i] = reader.ReadInt32();
        }


        Debug.Log(" -> [NPCData-Entity]: " + ToString());
    }

    public void FromBytesEntity_Client(BinaryReader reader)
    {
        brokenType = e_type_mapBroken.Class_A;

        // Client records carry only the id and the block list, so position, group, monster, die
        // skill and rectangle fields stay 0, and a count of 0 leaves an empty blockList.
        npcId = reader.ReadInt32();

        int count = reader.ReadInt32();
        blockList = new int[count];
        for (int i = 0; i < count; i++)
        {
            blockList[i] = reader.ReadInt32();
        }
        
    }

    /// <summary>
    /// Fields are appended in the same order FromBytesEntity reads them.
    /// </summary>
    public override string ToString()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append(" npcId=" + npcId);
        sb.Append(" posX=" + posX);
        sb.Append(" posZ=" + posZ);
        sb.Append(" groupID=" + groupID);
        sb.Append(" monsterID=" + monsterID);
        sb.Append(" dieSkillID=" + dieSkillID);
        sb.Append(" dieSkillPosX=" + dieSkillPosX);
        sb.Append(" dieSkillPosY=" + dieSkillPosY);
        sb.Append(" rect_angle=" + rect_angle);
        sb.Append(" rect_offsetX=" + rect_offsetX);
        sb.Append(" rect_offsetY=" + rect_offsetY);
        sb.Append(" rect_Width=" + rect_Width);
        sb.Append(" rect_Height=" + rect_Height);
        sb.Append(" blockList=" + Utility.GetIntArrayStr(blockList));

        return sb.ToString();
    }

}
