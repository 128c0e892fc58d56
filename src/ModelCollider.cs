/*
 * Abstract base for model collider shapes stored as XML attributes, with a factory that makes the
 * Box or Sector subclass.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

#region 
public abstract class ModelCollider
{
    [XmlAttribute]
    public int index;

    [XmlAttribute]
    [OptionalField]
    public bool isUse;

    [XmlAttribute]
    public bool active;

    [XmlAttribute]
    public bool isEditor;

    [XmlAttribute]
    public eModelColliderType colliderType;

    //Sector src angle
    [XmlAttribute]
    public float startAngle;

    public bool IsSelect()
    {
        return mIsSelect;
    }

    public void Select(bool iSelect)
    {
        mIsSelect = iSelect;
    }
    #region public methods

    /// <summary>
    /// Only Box and Sector are supported; any other type throws NotSupportedException before an
    /// index is set.
    /// </summary>
    public static ModelCollider CreateModelCollider(eModelColliderType iType, int iIndex = 0)
    {
        ModelCollider collider = null;
        if (iType == eModelColliderType.Box)
        {
            collider = new BoxModelCollider();
        }
        else if (iType == eModelColliderType.Sector)
        {
            collider = new SectorModelCollider();
        }
        else
        {
            throw new System.NotSupportedException("不支援這個Type的Collider建立:" + iType);
        }
        collider.index = iIndex;
        return collider;
    }
    #endregion

    /// <summary>
    /// Selection state is private, so XmlSerializer does not write it and it starts as false after
    /// loading.
    /// </summary>
    private bool mIsSelect;
}
#endregion
