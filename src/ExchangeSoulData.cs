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

    /// <summary>
    /// IDs of the soul recruits offered for exchange.
    /// </summary>
    public List<int> HeroList { get; private set; }

    public void updateData(Proto_JavaNet.S2CEnterExchangeSoul resMsg)
    {
        InitHeroList(resMsg.recruitIds);
    }

    /// <summary>
    /// Sets the heroes offered for exchange.
    /// </summary>
    public void InitHeroList(List<int> intList)
    {
        HeroList = new List<int>(intList);
    }

    /// <summary>
    /// Replaces the exchanged offer oldID by newID; an ID not offered changes nothing.
    /// </summary>
    public void updateExchangeObj(int oldID, int newID)
    {
        int index = HeroList.IndexOf(oldID);
        if (index >= 0)
        {
            HeroList[index] = newID;
        }
    }
}
