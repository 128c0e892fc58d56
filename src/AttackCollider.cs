using UnityEngine;

/// <summary>
/// Trigger volume of a role's first normal attack, shaped from a ModelCollider: a box of the attack
/// area, or a sphere of the sector's radius (tall, so the ground footprint decides).
/// </summary>
public class AttackCollider : MonoBehaviour
{
    public void SetColliderData(ModelCollider modelCollider)
    {
        BoxModelCollider box = modelCollider as BoxModelCollider;
        if (box != null)
        {
            BoxCollider col = gameObject.AddComponent<BoxCollider>();
            col.isTrigger = true;
            col.size = new Vector3(box.w, 100, box.h);
            return;
        }
        SectorModelCollider sector = modelCollider as SectorModelCollider;
        SphereCollider sphere = gameObject.AddComponent<SphereCollider>();
        sphere.isTrigger = true;
        sphere.radius = sector.radius;
    }
}
