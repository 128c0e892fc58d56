using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A local attack to report to the server: skill, combo step, attacker, place and the enemies hit.
/// </summary>
public class AttackSendData
{
    public ComboEventType AttackEvent { get; private set; }
    public ActorSkill UseSkill { get; private set; }
    public int ComboIndex { get; private set; }
    public GameActor Attacker { get; private set; }
    public Vector3 Position { get; private set; }

    /// <summary>
    /// The enemies hit, each with the parts of it that were hit (empty for the body).
    /// </summary>
    public List<KeyValuePair<GameActor, List<GameNpcPart>>> Targets = new List<KeyValuePair<GameActor, List<GameNpcPart>>>();

    public static AttackSendData CreateAttackSendData(ComboEventType attackEvent, ActorSkill useSkill, int comboIndex, GameActor attacker, Vector3 position)
    {
        AttackSendData data = new AttackSendData();
        data.AttackEvent = attackEvent;
        data.UseSkill = useSkill;
        data.ComboIndex = comboIndex;
        data.Attacker = attacker;
        data.Position = position;
        return data;
    }

    /// <summary>
    /// Adds an enemy hit and the parts of it that were hit.
    /// </summary>
    public void AddEventAttackData(GameActor enemy, List<GameNpcPart> npcparts)
    {
        Targets.Add(new KeyValuePair<GameActor, List<GameNpcPart>>(enemy, npcparts));
    }
}
