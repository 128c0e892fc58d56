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

    public UILabel labName;
    public UILabel labAmount;

    public eState State { get; set; }

    /// <summary>
    /// Shows the item's name and, as the state asks, its amount.
    /// </summary>
    public void Display(ActorItem item)
    {
        labName.text = item.GetName();
        labAmount.text = State == eState.NameAndAmount ? "x" + item.Count : string.Empty;
    }
}
