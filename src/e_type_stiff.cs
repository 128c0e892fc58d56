/// <summary>
/// Kind of a stiff (knock-back) sent by the server. Safe lands with the safe pose; 0 is an
/// ordinary stiff.
/// </summary>
public enum e_type_stiff
{
    Safe = 1
}
