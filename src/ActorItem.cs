/*
 * Represents one owned item instance: it adds per-instance state (instance id, owning hero,
 * quality, stack count, status flags, intensify and inlay values) to the static table row that
 * BaseItem loads from ItemID. State arrives from a network Proto_JavaNet.Item through
 * UpdateAttributeByJava, which merges only the fields not set to -1, or from a binary stream
 * through FromBytes. ToBytes writes the same fields back in the same order. GetPowerValue and
 * GetFightValue combine table values with the intensify and inlay fields. The Get...Info methods
 * turn those values into coloured display text through GameText, GameColor and Power.GetPowerMsg.
 */
using UnityEngine;
using System.IO;


#region 50 类, 界面显示和游戏功能使用的物品 stones

/// <summary>
/// 服务端物品的基本抽象.
/// used as itemCache in CS_ServerItemManages
/// </summary>
public class ActorItem : BaseItem
{
    // 物品状态
    public const int ITEM_STATUS_NEW       = 1;   // 新获得
    public const int ITEM_STATUS_BINDED    = 2;   // 已绑定
    public const int ITEM_STATUS_LOCK_BY_GM= 4;   // 被GM锁定，使用后自动解锁
    public const int ITEM_STATUS_LOCK_BY_SELL = 8;   // 操作锁(交易/寄卖)

    /// <summary>
    /// Starts false and becomes true only when UpdateAttributeByJava finishes a merge.
    /// isDetailWasLoaded reports it, except in local mode.
    /// </summary>
    private bool detailLoaded = false;  // 物品详细信息是否已经通过网络协议加载

    /**
     * id        动态生成的物品id.
     * heroId    武器所属英雄. 0表示不属于任何英雄
     * quality   物品品质: 蓝橙黄紫.
     * count     物品数量, 可以叠加的物品数量(可叠加)或者洗练属性值(条)(不可叠加).
     * status    物品状态: new
     * intensifyCount 已强化值(次)(不可叠加).
     * attrBaseRandomValue 强化前的基础属性值(只读)(不可叠加).
     * intensUpRandomValue 强化属性的成长值(只读)(不可叠加).
     * inlayCount 已镶嵌(个)(不可叠加).
     * attrPower 随机属性(只读), 例如102.
     * attrPowerValue 随机属性的数值
     */
    protected long id;
    /// <summary>
    /// A value above zero means the item is on that hero, and GetItemSite returns
    /// ITEM_POS_TYPE_ROLE. Zero or below means the item is in the pack.
    /// </summary>
    protected int  heroId;   
    protected int  quality;
    protected int  count;
    protected int  status;
    protected int  intensCount;  
    protected int  intensAttrBaseRandomValue;  
    protected int  intensUpRandomValue; 
    protected int  inlayCount;   
    protected int  attrPower;
    protected int  attrPowerValue;
    protected int  times;

    public ActorItem()
    { }

    #region 创建接口

    // 创建奖励物品
    public static ActorItem CreateRewardItem(int itemID, int num)
    {
        // Assigning ItemID goes through BaseItem, which loads the table row. Only the stack count
        // is set besides, so every other instance field stays at zero.
        ActorItem item     = new ActorItem();
        item.ItemID        = itemID;
        item.count         = num;
        return item;
    }

    // 创建可以兑换的物品(属性可查看)
    public static ActorItem CreateExchangeAbleItem(int itemId)
    {
        ActorItem item = new ActorItem();
        item.ItemID = itemId;
        return item;
    }

    // 创建游戏真实物品
    public static ActorItem CreateItem()
    {
        // No table row is loaded here. Members that read BaseItem's row need ItemID set first,
        // either directly or through UpdateAttributeByJava or FromBytes.
        ActorItem item = new ActorItem();
        return item;
    }

    #endregion

    #region 功能函数

    /// <summary>
    /// 是否可以镶嵌并替換(镶嵌成功概率 50%)
    /// </summary>
    public static bool canInlayReplace(ActorItem selectItem, ActorItem gemItem)
    {
        // Returns true only when both items exist, both power ids are positive and the ids differ.
        // Example: InlayPowerID 5 with gem Power1 7 gives true, while 5 with 5 gives false.
        if (selectItem == null || gemItem == null) return false;
        
        if (selectItem.InlayPowerID <= 0 || gemItem.Power1 <= 0) return false;
        
        if (selectItem.InlayPowerID != gemItem.Power1) return true;

        return false;
    }

    #endregion



    #region 操作接口

	/// <summary>
	/// InlayPowerID and InlayPowerValue expose the attrPower/attrPowerValue pair. GetPowerValue,
	/// GetInlayIcon and the inlay text all read this pair.
	/// </summary>
	public int InlayPowerID
	{
		get { return attrPower; }
		set { attrPower = value; }
	}
	public int InlayPowerValue
	{
		get { return attrPowerValue; }
		set { attrPowerValue = value; }
	}

	public long IndexID
	{
		get { return id; }
		set { id = value; }
	}

	public int IntensAttrBaseRandomValue
	{
		get { return intensAttrBaseRandomValue; }
		set { intensAttrBaseRandomValue = value; }
	}

	public int IntensUpRandomValue
	{
		get { return intensUpRandomValue; }
		set { intensUpRandomValue = value; }
	}

	public int RoleID
	{
		get { return heroId; }
		set { heroId = value; }
	}

	public int Count
	{
		get { return count; }
		set { count = value; }
	}

    /// <summary>
    /// Quality is stored as a plain int and cast to and from e_type_itemDegree here. GetFightValue
    /// uses its numeric value.
    /// </summary>
    public e_type_itemDegree Degree
    {
        get { return (e_type_itemDegree)quality; }
        set { quality = (int)value; }	
    }

    /// <summary>
    /// 将java服务端传来的协议数据更新到客户端物品数据
    /// </summary>
    public void UpdateAttributeByJava(Proto_JavaNet.Item data)
    {
        // A -1 in any message field means the field was not sent, so only fields carrying a value
        // overwrite local state and a partial update keeps the rest. The ItemID setter reloads the
        // table row only when the model id differs from the loaded one.
        if (data.id != -1) id = data.id;
        if (data.modelId != -1) ItemID = data.modelId;
        if (data.quality != -1) quality = data.quality;
        if (data.count != -1) count = data.count;
        if (data.heroMiniId != -1) heroId = data.heroMiniId;
        if (data.status != -1) status = data.status;
        if (data.intensCount != -1) intensCount = data.intensCount;
        if (data.qualityRandomValue != -1) intensAttrBaseRandomValue = data.qualityRandomValue;
        if (data.qualityRandomValue2 != -1) intensUpRandomValue = data.qualityRandomValue2;
        if (data.inlayCount != -1) inlayCount = data.inlayCount;
        if (data.attrPower != -1) attrPower = data.attrPower;
        if (data.attrPowerValue != -1) attrPowerValue = data.attrPowerValue;
        if (data.times != -1) times = data.times;

        Debug.Log("  [ 物品数据]" + toStringItemBase());

        // The flag is set after the merge and the log. isDetailWasLoaded therefore turns true only
        // once server data has been applied at least once.
        setDetailLoaded();
    }

    #endregion

    #region  计算物品属性相关

    // 单件装备的属性加成
    public float GetPowerValue(int power)
    {
        // Adds every source whose power id equals the requested one: the two table powers, the two
        // bind powers, the intensified attribute and the inlaid attribute. A power found in
        // several slots is counted once per slot, and a power matching none gives 0.
        var value = 0.0f;
        if (Power1 == power) value += PowerValue1;
        if (Power2 == power) value += PowerValue2;
        if (BindPower1 == power) value += BindPowerValue1;
        if (BindPower2 == power) value += BindPowerValue2;
        // Example: AttrValue 25, intensAttrBaseRandomValue 80, UpValue 5, intensUpRandomValue 60
        // and intensCount 4. That gives 80*25/100 = 20 plus 60*5/100*4 = 12, so 32 is added.
        if (AttrType == power) value += GetIntensifyBaseValue() + GetIntensifyValue();
        if (attrPower == power) value += attrPowerValue;

        // The targeted damage and defence percentages count only when the table's DmgType or
        // DefType names the target class of the requested power. For example, ePower_DmgMonster
        // adds DmgPer only when DmgType is eMonster.
        switch (power)
        {
            #region switch
            case (int)e_type_power.ePower_DmgPlayer:   // 对玩家伤害百分比
                if (DmgType == (int)e_item_dmgtype.ePlayer) value += DmgPer;
                break;

            case (int)e_type_power.ePower_DmgMonster:  // 对boss伤害百分比
                if (DmgType == (int)e_item_dmgtype.eMonster) value += DmgPer;
                break;
            case (int)e_type_power.ePower_DmgDemons:   // 对精英伤害百分比
                if (DmgType == (int)e_item_dmgtype.eDemons) value += DmgPer;
                break;
            case (int)e_type_power.ePower_DefPlayer:   // 减玩家伤害百分比
                if (DefType == (int)e_item_dmgtype.ePlayer) value += DefPer;
                break;
            case (int)e_type_power.ePower_DefMonster: // 减boss伤害百分比
                if (DefType == (int)e_item_dmgtype.eMonster) value += DefPer;
                break;
            case (int)e_type_power.ePower_DefDemons:  // 减精英伤害百分比
                if (DefType == (int)e_item_dmgtype.eDemons) value += DefPer;
                break;
            #endregion switch
        }//end switch

        return value;
    }

    #endregion

    #region 强化

    public int GetIntensifyPrice()
    {
        // The upgrade row is keyed by GetIntensifyLevel (intensify count + 1), the table grade and
        // the sort type. A result of -1 means no row exists, not a cost.
        CSVItem_upgrade upgradeTable = CSVItem_upgrade.GetItem_upgrade(GetIntensifyLevel(), (int)GetGrade(), (int)SortType);
        if (upgradeTable == null) return -1;
        return upgradeTable.money3;
    }

    #endregion

    #region 物品详细数据通过网络协议加载标记

    public bool isDetailWasLoaded()
    {
        // In local mode the flag is ignored, so this returns true even before any
        // UpdateAttributeByJava call.
        if (SettingManager.Local) return true;//本地数据只存在精简数据, 因此建议是true
        return detailLoaded;
    }

    private void setDetailLoaded()
    {
        detailLoaded = true;
    }

    #endregion

    #region 属性相关

    /// <summary>
    /// status is a bit set of the ITEM_STATUS_* values, so several can hold at once. Status 6 (2|4)
    /// reads as bound and GM-locked but not new. isNew and isBinded can set or clear their bit,
    /// while the two lock flags are only readable here.
    /// </summary>
    public bool isNew
    {
        get { return Utility.IsBit(status, ITEM_STATUS_NEW); }
        set { Utility.SetBit(ref status, ITEM_STATUS_NEW, value); }
    }

    public bool isBinded
    {
        get { return Utility.IsBit(status, ITEM_STATUS_BINDED); }
        set { Utility.SetBit(ref status, ITEM_STATUS_BINDED, value); }
    }

    public bool IsLockByGm
    {
        get { return Utility.IsBit(status, ITEM_STATUS_LOCK_BY_GM); }
    }

    public bool IsExchangeLock
    {
        get { return Utility.IsBit(status, ITEM_STATUS_LOCK_BY_SELL); }
    }

    // 物品的物理位置 0:包裹, 1:英雄身上(已装备)
    public e_type_item_pos GetItemSite()
    {
        // Only a positive heroId counts as equipped; 0 means the pack.
        return heroId > 0 ? e_type_item_pos.ITEM_POS_TYPE_ROLE : e_type_item_pos.ITEM_POS_TYPE_PACK;
    }

    // 物品堆叠数量
    public uint GetStackNum()
    {
        return (uint)count;
    }

    // 销售价格(UnitPrice x StackNum)
    public int GetPrice()
    {
        // Table unit price times the stack count, e.g. price 10 with count 5 gives 50.
        return (int)(GetUnitPrice() * GetStackNum());
    }

    // 装备的战斗力(全身计算)
    public int GetFightValue()
    {
        // The score is (Degree+1) * 2 * (Grade+1) * intensify level, plus the inlay count.
        // Example: Degree 2, Grade 1 and intensCount 3 (level 4) give 3*2*2*4 = 48, plus 2 inlays
        // = 50. A never-intensified item is still level 1, so the product is not zero.
        int fightValue = 0;

        // 物品综合指数
        fightValue = ((int)Degree + 1) * 2 * ((int)GetGrade() + 1) * GetIntensifyLevel();

        // 镶嵌属性
        fightValue += GetInlayCount();

        return fightValue;
    }

    #endregion

    #region 强化相关

    /// <summary>
    /// 已经强化的基础属性(装备基础属性x基础属性强化概率%)
    /// </summary>
    /// <returns></returns>
    private float GetIntensifyBaseValue()
    {
        // AttrValue is already the table value divided by 100, and the random value is a
        // percentage of it. Example: d100_attrvalue 2500 gives AttrValue 25, and a random value of
        // 80 gives 25*80/100 = 20.
        return intensAttrBaseRandomValue * AttrValue / 100.0f;
    }

    /// <summary>
    /// 强化1次可以强化的成长属性(装备成长属性x成长属性强化概率%)
    /// </summary>
    /// <returns></returns>
    private float GetIntensifyGrowValue()
    {
        // Growth per intensify step, again as a percentage. Example: d100_upvalue 500 gives
        // UpValue 5, and intensUpRandomValue 60 gives 3.0 per step.
        return intensUpRandomValue * UpValue / 100.0f;
    }

    /// <summary>
    /// 已经强化总的成长属性(单次强化成长属性x强化次数)
    /// </summary>
    /// <returns></returns>
    private float GetIntensifyValue()
    {
        // Per-step growth times the steps done. With 3.0 per step and intensCount 4 the total is
        // 12; with no intensify it is 0.
        return GetIntensifyGrowValue() * GetIntensifyCount();
    }

    /// <summary>
    /// 已强化次数
    /// </summary>
    public int GetIntensifyCount()
    {
        return intensCount;
    }

    /// <summary>
    /// 当前强化等级(已强化次数+1)
    /// </summary>
    /// <returns></returns>
    public int GetIntensifyLevel()
    {
        // Levels are 1-based: an item with no intensify is level 1, which both the upgrade table
        // lookup and the fight value use.
        return GetIntensifyCount() + 1;
    }

    public bool isCanIntensify(int guildLevel)
    {
        // Only weapons, meaning the type range tested by BaseItem.isWeapon, can be intensified at
        // all.
        if (!isWeapon()) return false;

        // A positive table maxstar caps the count; only when maxstar is 0 or less does guildLevel
        // act as the cap. Example: maxstar 0, guildLevel 5 and intensCount 5 give false, while
        // intensCount 4 gives true.
        int maxLevel = GetIntensifyMax();
        if (maxLevel > 0) return GetIntensifyCount() < maxLevel;

        return GetIntensifyCount() < guildLevel;
    }

    #endregion

    #region 镶嵌相关

    public int GetInlayCount()
    {
        return inlayCount;
    }

    public int GetInlayIcon()
    {
        // Returns 0 (no icon) when nothing is inlaid. Otherwise one of two fixed icon ids is
        // picked by whether the inlaid power is eActor_Dmg.
        if (GetInlayCount() <= 0) return 0;
        return InlayPowerID == (int)e_eactor_power.eActor_Dmg ? 1108002 : 1108007;
    }

    #endregion

    #region 获取属性描述(装备等通过获得的属性 界面 - spath, ssort, sequip ; 与服务端约定绑定的属性...)

    /// <summary>
    /// 合成功能描述
    /// </summary>
    public string GetDoCompositeInfo()
    {
        // The composite text is exactly GetInfo's text.
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append(GetInfo());
        return sb.ToString();
    }

    /// <summary>
    /// 强化增益描述
    /// </summary>
    /// <returns></returns>
    public string GetIntensifyGrowInfo()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        // Both values are truncated toward zero for display, so 31.9 shows as 31.
        int value = (int)(GetIntensifyBaseValue() + GetIntensifyValue());
        int growValue = (int)GetIntensifyGrowValue();
        sb.Append(Singleton<GameText>.Instance.GetText(eGameText.Let_Be_Grow, Power.GetPowerMsg(AttrType, value), growValue));
        return sb.ToString();
    }

    /// <summary>
    /// 进行强化的信息描述
    /// </summary>
    public string GetDoIntensifyInfo()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        // 当前强化等级 + 1
        // 当前功能对应单件强化的属性增幅;

        sb.Append(Singleton<GameText>.Instance.GetText(eGameText.Title_Colon, Singleton<GameText>.Instance.GetText(eGameText.Lv), Singleton<GameText>.Instance.GetText(eGameText.LEVEL, GetIntensifyLevel())));
        // The level line is followed by a green "+1", marking the level after one more intensify.
        sb.Append(Utility.makeColorString("+1", Singleton<GameColor>.Instance.GetColorHex(eColor.Green)));
        sb.Append("\n");
        sb.Append(GetIntensifyGrowInfo());

        return sb.ToString();
    }

    /// <summary>
    /// 准备镶嵌的信息描述
    /// </summary>
    public string GetDoInlayInfo()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        sb.Append(Singleton<GameText>.Instance.GetText(eGameText.Title_Colon, Singleton<GameText>.Instance.GetText(eGameText.MosaicTimes), Singleton<GameText>.Instance.GetText(eGameText.Fraction, GetInlayCount(), GetInlayMax())));
        sb.Append("\n");
        sb.Append(Power.GetPowerMsg(InlayPowerID, InlayPowerValue));
        sb.Append("\n");
        // The success rate shown is the constant 50, not a table value.
        sb.Append(Singleton<GameText>.Instance.GetText(eGameText.Success_Percent, 50));

        return sb.ToString();
    }

    /// <summary>
    /// 单件物品基础详描
    /// </summary>
    public string GetInfo()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        // Lines go in a fixed order: table powers, bind powers, inlay, damage modifier, then
        // defence modifier. Each ends with a newline and is skipped when its id or count is zero,
        // so an item with none of them yields an empty string.
        if (Power1 != 0)
        {
            sb.Append(Power.GetPowerMsg(Power1, PowerValue1));
            sb.Append("\n");
        }

        if (Power2 != 0)
        {
            sb.Append(Power.GetPowerMsg(Power2, PowerValue2));
            sb.Append("\n");
        }

        if (BindPower1 != 0)
        {
            sb.Append(Power.GetPowerMsg(BindPower1, BindPowerValue1));
            sb.Append("\n");
        }

        if (BindPower2 != 0)
        {
            sb.Append(Power.GetPowerMsg(BindPower2, BindPowerValue2));
            sb.Append("\n");
        }


        if (GetInlayCount() > 0)
        {
            sb.Append(Singleton<GameText>.Instance.GetText(eGameText.Let_Be_Perctnt, Singleton<GameText>.Instance.GetText(eGameText.Gem), string.Empty));
            // The [hex]...[-] pair is colour markup wrapping the inlaid power text and its
            // used/max count, such as (2/3).
            sb.AppendFormat("[{0}]{1} ({2}/{3})[-]",Singleton<GameColor>.Instance.GetColorHex(eColor.Green), Power.GetPowerMsg(InlayPowerID, InlayPowerValue), GetInlayCount(), GetInlayMax());
            sb.Append("\n");
        }

        if (DmgType != 0)
        {
            // The sign is chosen separately and the absolute value is passed, so a DmgPer of -15
            // is shown as "-" and 15.
            sb.Append(Singleton<GameText>.Instance.GetText(eGameText.Let_Be_Perctnt, Singleton<GameText>.Instance.GetText(Singleton<GameText>.Instance.Text_MonsterType,DmgType), Singleton<GameColor>.Instance.GetColorHex(eColor.White), Singleton<GameText>.Instance.GetText(eGameText.Hurt), DmgPer>=0 ? "+" : "-", Mathf.Abs(DmgPer)));
            sb.Append("\n");
        }

        if (DefType != 0)
        {
            sb.Append(Singleton<GameText>.Instance.GetText(eGameText.Let_Be_Perctnt, Singleton<GameText>.Instance.GetText(Singleton<GameText>.Instance.Text_MonsterType,DefType), Singleton<GameColor>.Instance.GetColorHex(eColor.White), Singleton<GameText>.Instance.GetText(eGameText.Defense), DefPer >= 0 ? "+" : "-", Mathf.Abs(DefPer)));
            sb.Append("\n");
        }

        return sb.ToString();
    }

    #endregion

    public string toStringItemBase()
    {
        // Builds the comma-separated dump that UpdateAttributeByJava logs. Every entry, including
        // the last, ends with a comma.
        string ret = string.Empty;
        ret += "id = " + id + ",";
        ret += "heroId = " + heroId + ",";
        ret += "quality = " + quality + ",";
        ret += "intensUpRandomValue = " + intensUpRandomValue + ",";
        ret += "count = " + count + ",";
        ret += "intensCount = " + intensCount + ",";
        ret += "inlayCount = " + inlayCount + ",";
        ret += "status = " + status + ",";
        ret += "attrPower = " + attrPower + ",";
        ret += "attrPowerValue = " + attrPowerValue + ",";
        return ret;
    }

    #region 序列化函数

    public void FromBytes(BinaryReader reader)
    {
        // The read order and widths must match ToBytes: a 4-byte ItemID, the 8-byte id, then
        // eleven 4-byte ints, 56 bytes per item. Reading ItemID first also loads the table row.
        ItemID = reader.ReadInt32();
        id = reader.ReadInt64();
        heroId = reader.ReadInt32();
        quality = reader.ReadInt32();
        count = reader.ReadInt32();
        status = reader.ReadInt32();
        intensCount = reader.ReadInt32();
        intensAttrBaseRandomValue = reader.ReadInt32();
        intensUpRandomValue = reader.ReadInt32();
        inlayCount = reader.ReadInt32();
        attrPower = reader.ReadInt32();
        attrPowerValue = reader.ReadInt32();
        times = reader.ReadInt32();

        // 计算服务端新物品id
        Singleton<ServerItemManager>.Instance.UpdateCreateID(id);
    }

    public void ToBytes(BinaryWriter writer)
    {
        // Writes fields in the order FromBytes reads them. Reordering or adding a field here needs
        // the same change there, or every later item in the stream is misread.
        writer.Write(ItemID);
        writer.Write(id);
        writer.Write(heroId);
        writer.Write(quality);
        writer.Write(count);
        writer.Write(status);
        writer.Write(intensCount);
        writer.Write(intensAttrBaseRandomValue);
        writer.Write(intensUpRandomValue);
        writer.Write(inlayCount);
        writer.Write(attrPower);
        writer.Write(attrPowerValue);
        writer.Write(times);
    }

    #endregion

}

#endregion
