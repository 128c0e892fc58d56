using System;

/// <summary>
/// The guild buildings of the building table.
/// </summary>
public class GuildBuildingData
{
    public static void InitAllGuildBuildingDataList()
    {
        throw new NotImplementedException("[model]");
    }
}
