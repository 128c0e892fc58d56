#region 30 类, 物品功能时(单件物品, 激素炸弹),符文时(军团符文),技能时([Actor玩家|Hero英雄|Monster怪物] 技能加成, 角色属性)...属性影响至接口IPower父类型 (IProtoBuf强制请求服务端执行完系列命令序列)

/// <summary>
/// buff 类型
/// </summary>
public class Buff
{
    private e_type_buff type;
    private int value;
    private int time;

    public Buff(e_type_buff _type, int _value, int _time)
    {
        type = _type;
        value = _value;
        time = _time;
    }

    public bool Over()
    {
        // A buff counts as over once its time is zero or negative. Update overshoot is not
        // clamped.
        return time <= 0;
    }

    public void Update(int delta_time)
    {
        time -= delta_time;
    }

    #region
    public int GetValue(e_type_buff _type = e_type_buff.buffType_none)
    {
        // buffType_none acts as a wildcard and returns the value whatever the buff type. Any other
        // type returns 0 unless it matches.
        return (_type == e_type_buff.buffType_none || _type == type) ? value : 0;
    }
    #endregion
}

#endregion
