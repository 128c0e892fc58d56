using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// Circle sector of the given radius centred at (x, y) from its owner (x to the right, y
/// forward), spanning angle degrees from startAngle.
/// </summary>
public class SectorModelCollider : ModelCollider
{
    [XmlAttribute]
    public float x;

    [XmlAttribute]
    public float y;

    [XmlAttribute]
    public float radius;

    [XmlAttribute]
    public float angle;

    public SectorModelCollider()
    {
        colliderType = eModelColliderType.Sector;
    }

    /// <summary>
    /// Centre as a local position on the ground plane.
    /// </summary>
    public Vector3 offset
    {
        get { return new Vector3(x, 0, y); }
    }
}
