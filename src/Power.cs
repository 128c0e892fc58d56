using System;

/// <summary>
/// A bonus to one attribute (power id and value), and the texts and kinds of the power ids.
/// </summary>
public class Power
{
    public enum PowerType
    {
        HeroPower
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
        throw new NotImplementedException("[model]");
    }

    /// <summary>
    /// The power id of an attribute.
    /// </summary>
    public static int ConvertType(GameActor.Attribute_Type type)
    {
        throw new NotImplementedException("[model]");
    }

    public static string GetPowerName(int powerID)
    {
        throw new NotImplementedException("[model]");
    }

    /// <summary>
    /// The text of a power and its value, e.g. a name with "+15".
    /// </summary>
    public static string GetPowerMsg(int powerID, int powerValue, bool isGuildSkill = false)
    {
        throw new NotImplementedException("[model]");
    }

    public static PowerType GetPowerType(int powerID)
    {
        throw new NotImplementedException("[model]");
    }
}
