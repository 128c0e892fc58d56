using System;

/// <summary>
/// Friend list helpers; a friend is shown as a GameGuild.
/// </summary>
public class Friend
{
    /// <summary>
    /// Most friends the player can have.
    /// </summary>
    public static int maxFriendNum;

    public static GameGuild CreateFriend(Proto_JavaNet.FriendInfo info)
    {
        throw new NotImplementedException("[remote-b]");
    }
}
