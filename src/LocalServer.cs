using System;

/// <summary>
/// The server inside the stand-alone game: takes each client request, has the Server*Manager
/// process it and queues the replies for the client.
/// </summary>
public class LocalServer
{
    /// <summary>
    /// Replies to the request with a success result.
    /// </summary>
    public static void SendCommontSuccess(int cmdCode)
    {
        throw new NotImplementedException("[local]");
    }

    /// <summary>
    /// Replies to the request with an error result and its message.
    /// </summary>
    public static void SendCommontError(int cmdCode, string info)
    {
        throw new NotImplementedException("[local]");
    }

    /// <summary>
    /// Replies with the message under the command code.
    /// </summary>
    public static void SendResposeToClient<T>(int cmdCode, T pro)
    {
        throw new NotImplementedException("[local]");
    }
}
