using System;

/// <summary>
/// A grid of hero icons made from one cell template.
/// </summary>
[Serializable]
public class UIHeroIconGridHandle
{
    public UIGrid grid;
    public UIHeroIconHandler2 cell;

    /// <summary>
    /// Takes the cell template out of sight, so only copies of it are shown.
    /// </summary>
    public void CustodyCell()
    {
        this.cell.gameObject.SetActive(false);
    }
}
