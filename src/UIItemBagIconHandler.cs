using System;
using UnityEngine;

/// <summary>
/// Icon of an item in a bag or reward list.
/// </summary>
public class UIItemBagIconHandler : MonoBehaviour
{
    /// <summary>
    /// What the icon shows besides the picture.
    /// </summary>
    public enum eState
    {
        NameAndAmount,
    }

    public eState State { get; set; }

    public void Display(ActorItem item)
    {
        throw new NotImplementedException("[battle]");
    }
}
