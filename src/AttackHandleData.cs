/*
 * Turns the server's list of hit views into TargetEffectResult entries for the current battle.
 * Each view is matched to a battle actor, and the server's HP values overwrite the target's HP
 * and, for a hit NPC part, that part's HP. The collected hits are read through
 * GetTargetEffectResult.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hits of one damage notice from the server.
/// </summary>
public class AttackHandleData
{
    private List<TargetEffectResult> mTargetEffectResult = new List<TargetEffectResult>();

    public List<TargetEffectResult> GetTargetEffectResult
    {
        get { return mTargetEffectResult; }
    }

    /// <summary>
    /// Reads the hits and sets the HP the server left the targets and their parts; hits on actors
    /// not in the battle are dropped.
    /// </summary>
    public static AttackHandleData parseProtoData_java(List<Proto_JavaNet.FightViewObj> list)
    {
        AttackHandleData data = new AttackHandleData();
        Battle battle = GameWorld.GlobalBattle;
        for (int i = 0; i < list.Count; i++)
        {
            Proto_JavaNet.FightViewObj view = list[i];
            GameActor target = battle.GetGameActorByTarget(view.target);
            if (target == null)
            {
                // A target the battle cannot find is dropped, but the attacker lookup is not
                // checked, so Attacker may be null.
                continue;
            }
            TargetEffectResult result = new TargetEffectResult();
            result.Attacker = battle.GetGameActorByTarget(view.attacker);
            result.HitTarget = target;
            result.HPValue = view.hpValue;
            result.Critical = view.critical;
            target.CurHP = view.hp;
            GameNpc npc = target as GameNpc;
            // A partId of 0 or less means the body was hit. An id that matches no part leaves
            // NpcPart null.
            if (npc != null && view.partId > 0)
            {
                result.NpcPart = npc.GetBodyPartById(view.partId);
                if (result.NpcPart != null)
                {
                    // The HP is kept before it is overwritten, so CheckInjuryAnimPlay can compare
                    // the old value with the new one.
                    int oldHP = result.NpcPart.CurrentHP;
                    result.NpcPart.CurrentHP = view.partHp;
                    // 单机战斗的部位痛觉 (联网时由属性更新检测)
                    if (SettingManager.Local)
                    {
                        result.NpcPart.CheckInjuryAnimPlay(oldHP);
                    }
                }
            }
            Debug.Log("AttackHandleData: " + target.GetName() + " " + view.hpValue + " HP, left " + view.hp + (view.critical ? " critical" : ""));
            data.mTargetEffectResult.Add(result);
        }
        return data;
    }
}
