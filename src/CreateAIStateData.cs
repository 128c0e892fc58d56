/// <summary>
/// What a fired AI state trigger found, handed to the new AI execution.
/// </summary>
public class CreateAIStateData
{
    /// <summary>
    /// Target chosen by the trigger.
    /// </summary>
    public GameActor target;
}
