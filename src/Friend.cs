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
        GameGuild friend = new GameGuild();
        friend.GlobalID = info.playerId;
        friend.Name = info.name;
        friend.Level = info.level;
        return friend;
    }
}
