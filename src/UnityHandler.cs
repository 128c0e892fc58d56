using UnityEngine;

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
        Debug.Log("MP not enough: the hero gasps for " + iGaspTime + " ms");
    }

    /// <summary>
    /// The hero's MP is back.
    /// </summary>
    public static void DoMPResumeNotify()
    {
        Debug.Log("MP resumes");
    }
}
