using System;

/// <summary>
/// Controller of the hero the local player steers.
/// </summary>
public class MainPlayerController : PlayerController
{
    /// <summary>
    /// Raised when the player's hero is hurt.
    /// </summary>
    public event Action actorHurt;

    /// <summary>
    /// Attack chosen from the analog stick direction.
    /// </summary>
    public void PlayerAttack()
    {
        throw new NotImplementedException("[roles]");
    }
}
