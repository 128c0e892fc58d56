/// <summary>
/// Grade of an item (item table column grade); the client names no value.
/// </summary>
public enum e_type_itemGrade
{
}
