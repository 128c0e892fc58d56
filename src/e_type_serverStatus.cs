/// <summary>
/// Status of a server line, passed on unchecked from Proto_JavaNet.SceneLine; the client names no
/// value.
/// </summary>
public enum e_type_serverStatus
{
}
