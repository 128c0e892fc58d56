using System;

/// <summary>
/// Background thread for requests that run beside the game (networked mode).
/// </summary>
public class AsynThread : Singleton<AsynThread>
{
    public void Init()
    {
        throw new NotImplementedException("[net]");
    }

    public void Close()
    {
        throw new NotImplementedException("[net]");
    }
}
