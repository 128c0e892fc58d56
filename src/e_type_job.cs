/// <summary>
/// Job an item is meant for (item table column job); the client names no value.
/// </summary>
public enum e_type_job
{
}
