using System;

/// <summary>
/// Rewards of one hero search.
/// </summary>
public class HeroSearchReward
{
    public void addRewardData(Proto_JavaNet.GoodsInfo goodsInfo)
    {
        throw new NotImplementedException("[remote-a]");
    }
}
