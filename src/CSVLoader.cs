/// <summary>
/// Helpers shared by the CSV table classes: the combined key of two-key tables and lookups that
/// span a table.
/// </summary>
public class CSVLoader
{
    /// <summary>
    /// One long per pair of ints: the first in the high 32 bits, the second in the low 32 bits.
    /// </summary>
    public static long GetTwoKey(int id, int level)
    {
        return ((long)id << 32) | (uint)level;
    }

    /// <summary>
    /// Exp a hero needs to go from this level to the next; 0 when the hero_exp table has no row
    /// for the level (the top level), which ends level-up loops.
    /// </summary>
    public static int GetHeroExpMax(int level)
    {
        CSVHero_exp row = CSVHero_exp.GetHero_exp(level);
        if (row == null)
        {
            return 0;
        }
        return row.exp;
    }
}
