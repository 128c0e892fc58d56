using System.Collections.Generic;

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

    // End times of the body (stoic) and invincible states of a combo step.
    private long time_body;
    private long time_invin;

    private List<Buff> buffList = new List<Buff>();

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
        get { return time_stiff > Utility.CurrentTimeMillis; }
    }

    /// <summary>
    /// Whether the actor cannot be hurt now.
    /// </summary>
    public bool IsInvin
    {
        get { return time_invin > Utility.CurrentTimeMillis; }
    }

    /// <summary>
    /// Whether the actor cannot be knocked back now (super armour).
    /// </summary>
    public bool IsBody
    {
        get { return time_body > Utility.CurrentTimeMillis; }
    }

    /// <summary>
    /// Whether the actor plays its opening animation when it enters: it joined a battle already
    /// running.
    /// </summary>
    public bool IsPlayOpenAni { get; set; }

    /// <summary>
    /// Sum of the running buffs of the type.
    /// </summary>
    public int GetBuffValue(e_type_buff type)
    {
        int value = 0;
        for (int i = 0; i < buffList.Count; i++)
        {
            value += buffList[i].GetValue(type);
        }
        return value;
    }

    /// <summary>
    /// Resets the state for a new battle.
    /// </summary>
    public void Init()
    {
        time_stiff = time_forzen = time_burning = time_posion = time_paralysis = 0;
        time_body = time_invin = 0;
        IsFrozen = IsBurning = IsPosion = IsParalysis = IsGasp = false;
        buffList.Clear();
    }

    /// <summary>
    /// Advances the state by deltaTime milliseconds: ends expired states and buffs.
    /// </summary>
    public void DoUpdateBattle(int deltaTime)
    {
        long now = Utility.CurrentTimeMillis;
        IsFrozen = IsFrozen && time_forzen > now;
        IsBurning = IsBurning && time_burning > now;
        IsPosion = IsPosion && time_posion > now;
        IsParalysis = IsParalysis && time_paralysis > now;
        for (int i = buffList.Count - 1; i >= 0; i--)
        {
            buffList[i].Update(deltaTime);
            if (buffList[i].Over())
            {
                buffList.RemoveAt(i);
            }
        }
    }

    public void AddBuff(Buff buff)
    {
        buffList.Add(buff);
    }

    /// <summary>
    /// Milliseconds of stiff left.
    /// </summary>
    public float RemainStiffTime()
    {
        return System.Math.Max(0, time_stiff - Utility.CurrentTimeMillis);
    }

    public void StopStiff()
    {
        time_stiff = 0;
    }

    /// <summary>
    /// Starts the body (stoic) and invincible states of a combo step, for the given milliseconds.
    /// </summary>
    public void SetStateByComboTime(int stoicTime, int invincibleTime)
    {
        long now = Utility.CurrentTimeMillis;
        time_body = now + stoicTime;
        time_invin = now + invincibleTime;
    }
}
