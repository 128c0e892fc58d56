using System;

/// <summary>
/// The player's rank (official title) in the country.
/// </summary>
public class CountryMember
{
    public static CountryMember CreateCountryMember(Proto_JavaNet.S2CCountryMemberInfo resMsg)
    {
        throw new NotImplementedException("[remote-b]");
    }
}
