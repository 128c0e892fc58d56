/// <summary>
/// Skill slot of a hero, as stored in the born-skill table and sent in C2SSetHeroSkillPos. The five
/// usable slots are 1..5 (GameHero.GetUseComboList loops over them); 0 is no slot. The three skill
/// slots come last (ServerSkillManager.ProcessSkillSetPos maps 3..5 to Skill1ID..Skill3ID).
/// </summary>
public enum e_type_skill_usePos
{
    pos_attack = 1,
    pos_roll = 2,
    pos_skill1 = 3,
    pos_skill2 = 4,
    pos_skill3 = 5
}
