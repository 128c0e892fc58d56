using System;

/// <summary>
/// TCP connection to the game server (networked mode).
/// </summary>
public class Service : Singleton<Service>
{
    /// <summary>
    /// Closes the connection.
    /// </summary>
    public void Close()
    {
        throw new NotImplementedException("[net]");
    }
}
