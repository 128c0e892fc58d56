using System.Collections.Generic;

/// <summary>
/// The guild buildings of the guild skill table: the guild skill each one holds and the guild
/// level that opens it.
/// </summary>
public class GuildBuildingData
{
    private static List<GuildBuildingData> sBuildingList = new List<GuildBuildingData>();

    private CSVGuild_skill table;

    /// <summary>
    /// Rebuilds the list from the guild skill table, in table order.
    /// </summary>
    public static void InitAllGuildBuildingDataList()
    {
        sBuildingList = new List<GuildBuildingData>();
        foreach (CSVGuild_skill row in CSVGuild_skill.CSVDataBase_Guild_skills.Values)
        {
            GuildBuildingData data = new GuildBuildingData();
            data.table = row;
            sBuildingList.Add(data);
        }
    }
}
