/// <summary>
/// Controller of a role the server runs: monsters and other players.
/// </summary>
public class NPCController : RoleController
{
}
