/// <summary>
/// The player's rank (official title) in the country.
/// </summary>
public class CountryMember
{
    public int CountryID { get; private set; }
    public e_type_country_rank Rank { get; private set; }

    public static CountryMember CreateCountryMember(Proto_JavaNet.S2CCountryMemberInfo resMsg)
    {
        CountryMember member = new CountryMember();
        member.CountryID = resMsg.countryId;
        member.Rank = (e_type_country_rank)resMsg.rank;
        return member;
    }
}
