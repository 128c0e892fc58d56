/// <summary>
/// Account data of the logged-in user.
/// </summary>
public class UserInfo : Singleton<UserInfo>
{
    /// <summary>
    /// Platform login token.
    /// </summary>
    public string Token { get; set; }

    /// <summary>
    /// Guild ID of the account on the game server.
    /// </summary>
    public long ClientID { get; set; }

    /// <summary>
    /// Whether the account already has a role.
    /// </summary>
    public bool isHasRole { get; set; }

    /// <summary>
    /// Highest server ID.
    /// </summary>
    public int MaxServerNum { get; set; }

    /// <summary>
    /// Server chosen last.
    /// </summary>
    public ServerInfo LastSelectServerInfo { get; set; }
}
