using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// Rectangle w by h on the ground, centred at (x, y) from its owner (x to the right, y forward).
/// </summary>
public class BoxModelCollider : ModelCollider
{
    [XmlAttribute]
    public float x;

    [XmlAttribute]
    public float y;

    [XmlAttribute]
    public float w;

    [XmlAttribute]
    public float h;

    public BoxModelCollider()
    {
        colliderType = eModelColliderType.Box;
    }

    /// <summary>
    /// Centre as a local position on the ground plane.
    /// </summary>
    public Vector3 offset
    {
        get { return new Vector3(x, 0, y); }
    }
}
