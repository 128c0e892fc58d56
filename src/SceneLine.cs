/*
 * Copies one server line record into plain fields, casting the numeric tag and status to LineTag
 * and e_type_serverStatus, and logs the id and name when it is created.
 */
using UnityEngine;
using Proto_JavaNet;

public class SceneLine
{
    // -------------------------------------------------
    //  属性
    // -------------------------------------------------
    public int id;
    public string name;
    public LineTag tag;
    public e_type_serverStatus state;
    // -------------------------------------------------
    public SceneLine(Proto_JavaNet.SceneLine data)
    {
        id = data.id;
        name = data.name;
        tag = (LineTag)data.tag;
        state = (e_type_serverStatus)data.status;
        Debug.LogWarning("线 id=" + id + " name=" + name);
    }
}
