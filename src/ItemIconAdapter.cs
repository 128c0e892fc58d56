using UnityEngine;

/// <summary>
/// An item shown as an icon in a reward grid: its picture, name and count.
/// </summary>
public class ItemIconAdapter : MonoBehaviour
{
    public UISprite spIcon;
    public UILabel labName;
    public UILabel labCount;

    /// <summary>
    /// The item the icon shows.
    /// </summary>
    public ActorItem Item { get; private set; }

    public void Display(ActorItem item)
    {
        this.Item = item;
        Utility.SetTexture(this.spIcon, item.GetIcon());
        Utility.setUILabelText(this.labName, item.GetName());
        Utility.setUILabelText(this.labCount, "x" + item.Count);
    }
}
