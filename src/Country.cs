using System;

/// <summary>
/// Information about the player's country.
/// </summary>
public class Country
{
    public static Country CreateCountry(Proto_JavaNet.S2CCountryInfo resMsg)
    {
        throw new NotImplementedException("[remote-b]");
    }
}
