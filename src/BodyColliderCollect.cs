/*
 * Serialized list of body collider shapes, each of which can be turned into a Unity collider on a
 * given object.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class BodyColliderCollect : ScriptableObject
{
    [SerializeField]
    public List<ClinetBodySizeData> colliders = new List<ClinetBodySizeData>();
}

[System.Serializable]
public struct ClinetBodySizeData
{
    [SerializeField]
    public int partID;

    [SerializeField]
    public eModelColliderType colliderType;

    [SerializeField]
    public Vector3 center;

    [SerializeField]
    public float radius;

    [SerializeField]
    public Vector3 size;

    /// <summary>
    /// Adds a new collider component on each call. Box uses center and size, while Sector becomes a
    /// SphereCollider using center and radius. A null object or any other collider type returns
    /// null and adds nothing.
    /// </summary>
    public Collider ConvertToUnityCollider(GameObject iGameObject)
    {
        if (iGameObject == null) return null;

        Collider collider = null;
        if (colliderType == eModelColliderType.Box)
        {
            collider = iGameObject.AddComponent<BoxCollider>();
            BoxCollider boxCollider = collider as BoxCollider;
            boxCollider.center = center;
            boxCollider.size = size;
        }
        else if (colliderType == eModelColliderType.Sector)
        {
            collider = iGameObject.AddComponent<SphereCollider>();
            SphereCollider sphereCollider = collider as SphereCollider;
            sphereCollider.center = center;
            sphereCollider.radius = radius;
        }

        return collider;
    }

}
