using System;
using System.Collections.Generic;

/// <summary>
/// State of the hero soul exchange screen.
/// </summary>
public class ExchangeSoulData
{
    /// <summary>
    /// Data of the exchange screen last entered.
    /// </summary>
    public static ExchangeSoulData curExchangeSoulData;

    public void updateData(Proto_JavaNet.S2CEnterExchangeSoul resMsg)
    {
        throw new NotImplementedException("[remote-a]");
    }

    /// <summary>
    /// Sets the heroes offered for exchange.
    /// </summary>
    public void InitHeroList(List<int> intList)
    {
        throw new NotImplementedException("[remote-a]");
    }

    /// <summary>
    /// Replaces the exchanged offer oldID by newID.
    /// </summary>
    public void updateExchangeObj(int oldID, int newID)
    {
        throw new NotImplementedException("[remote-a]");
    }
}
