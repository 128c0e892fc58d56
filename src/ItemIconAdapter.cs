/// <summary>
/// An item shown as an icon in a reward grid.
/// </summary>
public class ItemIconAdapter
{
}
