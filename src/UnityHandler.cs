using System;

/// <summary>
/// Notices from the battle logic to the scene.
/// </summary>
public class UnityHandler
{
    /// <summary>
    /// The hero ran out of MP and gasps for iGaspTime.
    /// </summary>
    public static void DoMPNotEnoughNotify(int iGaspTime)
    {
        throw new NotImplementedException("[roles]");
    }

    /// <summary>
    /// The hero's MP is back.
    /// </summary>
    public static void DoMPResumeNotify()
    {
        throw new NotImplementedException("[roles]");
    }
}
