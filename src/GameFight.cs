using System;

/// <summary>
/// Battle state of one actor: its status effects (stiff, frozen, burning, poison, paralysis),
/// gasp, invincible and body states, buffs and battle group.
/// </summary>
public class GameFight
{
    /// <summary>
    /// Battle group the actor belongs to.
    /// </summary>
    public int group_id;

    /// <summary>
    /// Kind of the current stiff (knockback).
    /// </summary>
    public e_type_stiff stiff_type;

    // End times of the states, in milliseconds (Utility.CurrentTimeMillis).
    public long time_stiff;
    public long time_forzen;
    public long time_burning;
    public long time_posion;
    public long time_paralysis;

    public bool IsFrozen { get; set; }
    public bool IsBurning { get; set; }
    public bool IsPosion { get; set; }
    public bool IsParalysis { get; set; }

    /// <summary>
    /// Out of MP: the hero gasps and cannot use skills.
    /// </summary>
    public bool IsGasp { get; set; }

    /// <summary>
    /// Whether the actor is stiff (knocked back) now.
    /// </summary>
    public bool IsStiff
    {
        get { throw new NotImplementedException("[battle]"); }
    }

    /// <summary>
    /// Whether the actor cannot be hurt now.
    /// </summary>
    public bool IsInvin
    {
        get { throw new NotImplementedException("[battle]"); }
    }

    /// <summary>
    /// Whether the actor cannot be knocked back now (super armour).
    /// </summary>
    public bool IsBody
    {
        get { throw new NotImplementedException("[battle]"); }
    }

    /// <summary>
    /// Whether the actor plays its opening animation when it enters.
    /// </summary>
    public bool IsPlayOpenAni
    {
        get { throw new NotImplementedException("[battle]"); }
    }

    /// <summary>
    /// Resets the state for a new battle.
    /// </summary>
    public void Init()
    {
        throw new NotImplementedException("[battle]");
    }

    /// <summary>
    /// Advances the state by deltaTime milliseconds: ends expired states and buffs.
    /// </summary>
    public void DoUpdateBattle(int deltaTime)
    {
        throw new NotImplementedException("[battle]");
    }

    public void AddBuff(Buff buff)
    {
        throw new NotImplementedException("[battle]");
    }

    /// <summary>
    /// Milliseconds of stiff left.
    /// </summary>
    public float RemainStiffTime()
    {
        throw new NotImplementedException("[battle]");
    }

    public void StopStiff()
    {
        throw new NotImplementedException("[battle]");
    }

    /// <summary>
    /// Starts the body (stoic) and invincible states of a combo step, for the given milliseconds.
    /// </summary>
    public void SetStateByComboTime(int stoicTime, int invincibleTime)
    {
        throw new NotImplementedException("[battle]");
    }
}
