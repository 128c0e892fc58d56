/// <summary>
/// Actor powers a gem can carry. eActor_Dmg is the attack power id (120, as GameHero uses it).
/// </summary>
public enum e_eactor_power
{
    eActor_Dmg = 120
}
