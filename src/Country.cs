/// <summary>
/// Information about the player's country.
/// </summary>
public class Country
{
    public int CountryID { get; private set; }
    public string KingName { get; private set; }
    public int MemberCount { get; private set; }

    /// <summary>
    /// Builds a country from the server reply; the private setters make this the only way to fill
    /// its ID, king name and member count.
    /// </summary>
    public static Country CreateCountry(Proto_JavaNet.S2CCountryInfo resMsg)
    {
        Country country = new Country();
        country.CountryID = resMsg.countryId;
        country.KingName = resMsg.kingName;
        country.MemberCount = resMsg.memberCount;
        return country;
    }
}
