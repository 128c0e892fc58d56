using System.Collections.Generic;

/// <summary>
/// Looks up how each model is shown: the models of the hero table have the hero style and take
/// the map's victory position; every model is its own high-detail asset.
/// </summary>
public class RoleVisualManager : Singleton<RoleVisualManager>
{
    private Dictionary<int, RoleVisualStruct> mVisuals;

    public RoleVisualStruct Get(int modelID)
    {
        if (mVisuals == null)
        {
            mVisuals = new Dictionary<int, RoleVisualStruct>();
            foreach (CSVHero hero in CSVHero.CSVDataBase_Heros.Values)
            {
                mVisuals[hero.model] = new RoleVisualStruct { highAssetID = hero.model, isHeroStyle = true, useMapVictoryPosition = true };
            }
        }
        RoleVisualStruct visual;
        if (!mVisuals.TryGetValue(modelID, out visual))
        {
            visual.highAssetID = modelID;
        }
        return visual;
    }
}
