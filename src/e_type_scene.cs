/// <summary>
/// Scene the server puts the player in (sceneType of login and scene refresh).
/// </summary>
public enum e_type_scene
{
    Guild = 0,
    City = 1,
    Battle = 2
}
