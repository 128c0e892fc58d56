/// <summary>
/// Class of a breakable map object. The value is a bit index into the monster table's
/// broken_mark: Class_A tests the mask 1, Class_B the mask 2.
/// </summary>
public enum e_type_mapBroken
{
    Class_A = 0,
    Class_B = 1
}
