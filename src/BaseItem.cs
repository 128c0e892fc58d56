/*
 * Supplies the static side of an item: it caches the CSVItem row for the current ItemID and
 * exposes its columns as typed getters, which ActorItem builds on. Setting ItemID triggers the
 * lookup, and every getter then reads the cached row, so none can be used before an id has been
 * assigned.
 */
using UnityEngine;

#region 50 类, 界面显示和游戏功能使用的物品 stones

/// <summary>
/// 服务端物品的基本抽象.
/// used as itemCache in CS_ServerItemManages
/// </summary>
public class BaseItem
{
    /// <summary>
    /// Null until ItemID is first set; after that it is never null, because a failed lookup
    /// substitutes an empty row.
    /// </summary>
    private CSVItem itemDatabase;
    public BaseItem()
    {

    }


    protected bool UpdateCSVItem(int newItemId)
    {
        // Returns false and skips the lookup when the same id is already loaded, so reassigning
        // the current id costs nothing.
        if(itemDatabase != null && itemDatabase.id == newItemId)
        {
            return false;
        }
        itemDatabase = CSVItem.GetItem(newItemId);
        if(itemDatabase == null)
        {
            Debug.LogWarning("BaseItem.UpdateCSVItem() itemDataBase is null!!!!!!!!");
            // A missing id logs a warning and leaves a default-constructed row. The getters then
            // return that row's defaults, and ItemID may not give back the id that was set.
            itemDatabase = new CSVItem();
        }
        return true;
    }

    public int ItemID
    {
        set
        {
            UpdateCSVItem(value);
        }
        get
        {
            return itemDatabase.id;
        }
    }
    public e_type_item GetItemType()
    {
        return (e_type_item)itemDatabase.type;
    }

    public string GetName()
    {
        return itemDatabase.strname;
    }

    public string GetDesc()
    {
        return itemDatabase.strinfo;
    }

    public int GetUnitPrice()
    {
        return itemDatabase.price;
    }

    public int GetIcon()
    {
        return itemDatabase.icon;
    }

    public int GetBagIcon()
    {
        return itemDatabase.bagicon;
    }

    public int GetLevel()
    {
        return itemDatabase.level;
    }

    public e_type_itemDegree BaseDegree
    {
        get { return (e_type_itemDegree)itemDatabase.degree; }
    }

    public e_type_itemGrade GetGrade()
    {
        return (e_type_itemGrade)itemDatabase.grade;
    }

    public int GetInlayMax()
    {
        return itemDatabase.attachcount;
    }

    protected int GetIntensifyMax()
    {
        return itemDatabase.maxstar;
    }

    public int StackNumMax
    {
        get
        {
            return itemDatabase.stacknum;
        }
    }
    /// <summary>
    /// 属于武器范围
    /// </summary>
    /// <returns></returns>
    public bool isWeapon()
    {
        e_type_item type = GetItemType();
        // Depends on the weapon types being contiguous in e_type_item, from eAssaultRifle through
        // eUnarmedWeapon inclusive.
        return type >= e_type_item.eAssaultRifle && type <= e_type_item.eUnarmedWeapon;
    }

    public bool isCanDecom()
    {
        return itemDatabase.decom_type != 0;
    }

    public bool isCanHeroUse()
    {
        // Decided only by the power type of the first table power.
        return Power.GetPowerType(Power1) == Power.PowerType.HeroPower;
    }

    public e_type_item_sort SortType
    {
        get { return (e_type_item_sort)itemDatabase.sort_type; }
    }

    #region 基础属性相关

    public int Power1
    {
        get { return itemDatabase.power1; }
    }

    public int PowerValue1
    {
        get { return itemDatabase.powerValue1; }
    }

    public int Power2
    {
        get { return itemDatabase.power2; }
    }

    public int PowerValue2
    {
        get { return itemDatabase.powerValue2; }
    }

    public int BindPower1
    {
        get { return itemDatabase.bindPower1; }
    }

    public int BindPowerValue1
    {
        get { return itemDatabase.bindPowerValue1; }
    }

    public int BindPower2
    {
        get { return itemDatabase.bindPower2; }
    }

    public int BindPowerValue2
    {
        get { return itemDatabase.bindPowerValue2; }
    }

    public int AttrType
    {
        get { return itemDatabase.attrtype; }
    }

    public float AttrValue
    {
        // The table stores these values times 100, so d100_attrvalue 2550 gives 25.5; UpValue
        // converts the same way.
        get { return itemDatabase.d100_attrvalue / 100.0f; }
    }

    public float UpValue
    {
        get { return itemDatabase.d100_upvalue / 100.0f; }
    }

    public int DmgType
    {
        get { return itemDatabase.dmgtype; }
    }

    public int DmgPer
    {
        get { return itemDatabase.dmgper; }
    }

    public int DefType
    {
        get { return itemDatabase.deftype; }
    }

    public int DefPer
    {
        get { return itemDatabase.defper; }
    }
    #endregion

    #region 新增属性

    public e_type_job Job
    {
        get { return (e_type_job)itemDatabase.job; }
    }

    #endregion
}

#endregion
