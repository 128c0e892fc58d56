/// <summary>
/// Controller of a player-side role (a hero run by the player or by AI).
/// </summary>
public class PlayerController : RoleController
{
}
