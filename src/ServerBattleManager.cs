using System;
using System.Collections.Generic;

/// <summary>
/// Battle logic of the local server (stand-alone mode).
/// </summary>
public class ServerBattleManager : Singleton<ServerBattleManager>
{
    /// <summary>
    /// A monster's attack hit the targets.
    /// </summary>
    public void DoMonsterAttack(GameActor attacker, List<GameActor> targetActors, ActorSkill useSkill, int comboIndex, ComboEventBase comboEvent)
    {
        throw new NotImplementedException("[battle]");
    }
}
