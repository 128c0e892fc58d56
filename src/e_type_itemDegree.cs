/// <summary>
/// Quality of an item (item table column degree, or the server's quality), lowest first.
/// </summary>
public enum e_type_itemDegree
{
    Degree_1 = 0,
    Degree_2 = 1,
    Degree_3 = 2,
    Degree_4 = 3,
    Degree_5 = 4
}
