using System;

/// <summary>
/// Looks up how each model is shown.
/// </summary>
public class RoleVisualManager : Singleton<RoleVisualManager>
{
    public RoleVisualStruct Get(int modelID)
    {
        throw new NotImplementedException("[roles]");
    }
}
