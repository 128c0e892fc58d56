/// <summary>
/// How a model is shown: its high-detail asset and its style.
/// </summary>
public struct RoleVisualStruct
{
    /// <summary>
    /// Asset ID of the high-detail model.
    /// </summary>
    public int highAssetID;

    /// <summary>
    /// Whether the model uses the hero style.
    /// </summary>
    public bool isHeroStyle;

    /// <summary>
    /// Whether the model is placed at the map's victory position for the result show.
    /// </summary>
    public bool useMapVictoryPosition;
}
