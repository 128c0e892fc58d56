using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A local attack to report to the server: skill, combo step, attacker, place and the enemies hit.
/// </summary>
public class AttackSendData
{
    public static AttackSendData CreateAttackSendData(ComboEventType attackEvent, ActorSkill useSkill, int comboIndex, GameActor attacker, Vector3 position)
    {
        throw new NotImplementedException("[battle]");
    }

    /// <summary>
    /// Adds an enemy hit and the parts of it that were hit.
    /// </summary>
    public void AddEventAttackData(GameActor enemy, List<GameNpcPart> npcparts)
    {
        throw new NotImplementedException("[battle]");
    }
}
