/// <summary>
/// One game server (area) the player can log in to.
/// </summary>
public class ServerInfo
{
    public int ServerID { get; set; }

    public void updateData(Proto_JavaNet.AreaInfo area)
    {
        ServerID = area.id;
    }
}
