using System.Text;

/// <summary>
/// A bonus to one attribute (power id and value), and the texts and kinds of the power ids, read
/// from the power table.
/// </summary>
public class Power
{
    /// <summary>
    /// Kind of a power (power table column type).
    /// </summary>
    public enum PowerType
    {
        None = 0,
        HeroPower = 1,      // 作用于英雄
        GuildPower = 2      // 作用于公会
    }

    /// <summary>
    /// One attribute with its value and growth per level.
    /// </summary>
    public class PowerStruct
    {
        public GameActor.Attribute_Type type;
        public int value;
        public float grow;

        public PowerStruct(GameActor.Attribute_Type type, int value, float grow)
        {
            this.type = type;
            this.value = value;
            this.grow = grow;
        }
    }

    public int power_id;
    public int power_value;

    /// <summary>
    /// A power gained by training.
    /// </summary>
    public Power(Proto_JavaNet.HeroTraining training)
    {
        power_id = training.powerId;
        power_value = training.powerValue;
    }

    /// <summary>
    /// The flat power id of an attribute, the one GameHero.GetAttribute adds to its base value.
    /// </summary>
    public static int ConvertType(GameActor.Attribute_Type type)
    {
        switch (type)
        {
            case GameActor.Attribute_Type.maxHP: return 104;
            case GameActor.Attribute_Type.maxMP: return 108;
            case GameActor.Attribute_Type.Str: return 112;
            case GameActor.Attribute_Type.Agi: return 114;
            case GameActor.Attribute_Type.Ilt: return 116;
            case GameActor.Attribute_Type.MoveSpeed: return 118;
            case GameActor.Attribute_Type.Atk: return 120;
            case GameActor.Attribute_Type.Def: return 122;
            case GameActor.Attribute_Type.Critical: return 124;
            case GameActor.Attribute_Type.Toughness: return 126;
            case GameActor.Attribute_Type.Frozen_Added: return 128;
            case GameActor.Attribute_Type.Frozen_Def: return 129;
            case GameActor.Attribute_Type.Burning_Added: return 130;
            case GameActor.Attribute_Type.Burning_Def: return 131;
            case GameActor.Attribute_Type.Posion_Added: return 132;
            case GameActor.Attribute_Type.Posion_Def: return 133;
            case GameActor.Attribute_Type.Paralysis_Added: return 134;
            case GameActor.Attribute_Type.Paralysis_Def: return 135;
            case GameActor.Attribute_Type.Stiff_Def: return 136;
            case GameActor.Attribute_Type.Dodge_Distance: return 138;
            case GameActor.Attribute_Type.Dodge_Time: return 139;
            case GameActor.Attribute_Type.Dmg_Human: return 140;
            case GameActor.Attribute_Type.Dmg_Biology_Normal: return 141;
            case GameActor.Attribute_Type.Dmg_Biology_Magic: return 142;
            case GameActor.Attribute_Type.Def_Human: return 143;
            case GameActor.Attribute_Type.Def_Biology_Normal: return 144;
            case GameActor.Attribute_Type.Def_Biology_Magic: return 145;
            case GameActor.Attribute_Type.Atk_From_Str: return 146;
            case GameActor.Attribute_Type.Atk_From_Agi: return 147;
            case GameActor.Attribute_Type.Atk_From_Ilt: return 148;
            default: return 0;
        }
    }

    /// <summary>
    /// The name of the power; empty for an unknown id.
    /// </summary>
    public static string GetPowerName(int powerID)
    {
        CSVPower table = GetTable(powerID);
        if (table == null)
        {
            return string.Empty;
        }
        return table.strname;
    }

    /// <summary>
    /// The text of a power and its value, e.g. a name with "+15" ("+15%" for a percent power).
    /// Guild skill values are kept in hundredths, so 250 shows as +2.5.
    /// </summary>
    public static string GetPowerMsg(int powerID, int powerValue, bool isGuildSkill = false)
    {
        CSVPower table = GetTable(powerID);
        if (table == null)
        {
            return string.Empty;
        }
        float value = isGuildSkill ? powerValue / 100.0f : powerValue;
        StringBuilder sb = new StringBuilder(table.strname);
        sb.Append(value >= 0 ? " +" : " -");
        sb.Append(System.Math.Abs(value).ToString(System.Globalization.CultureInfo.InvariantCulture));
        if (table.percent != 0)
        {
            sb.Append("%");
        }
        return sb.ToString();
    }

    /// <summary>
    /// What the power acts on; None for an unknown id.
    /// </summary>
    public static PowerType GetPowerType(int powerID)
    {
        CSVPower table = GetTable(powerID);
        if (table == null)
        {
            return PowerType.None;
        }
        return (PowerType)table.type;
    }

    private static CSVPower GetTable(int powerID)
    {
        CSVPower table;
        CSVPower.CSVDataBase_Powers.TryGetValue(powerID, out table);
        return table;
    }
}
