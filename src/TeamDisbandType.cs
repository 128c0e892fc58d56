/// <summary>
/// Reason a team was disbanded, passed on unchecked from S2C team disband messages; no value is
/// named by the client.
/// </summary>
public enum TeamDisbandType
{
}
