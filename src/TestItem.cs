/*
 * Debug component that turns key presses into item requests. Each frame, Update checks the number
 * keys and A and B. For each key it picks a target by scanning GameWorld.MyGuild's hero list and
 * ItemList for the first entry that fits, and passes it to a CClientSendMessage call. Nothing is
 * kept between presses, since every branch searches afresh, so "first" means first in ItemList's
 * enumeration order. Three Inspector context-menu commands request a guild compose, open the item
 * shop, and buy the item given by buyItemId and buyItemNum.
 */
using UnityEngine;
using System.Collections.Generic;

public class TestItem : MonoBehaviour {
	/// <summary>
	/// Item id and count that the Buy context command sends; set them in the Inspector before
	/// running it.
	/// </summary>
	public int buyItemId = 1;
    public int buyItemNum = 1;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

        // 添加测试物品.
        if (Input.GetKeyDown(KeyCode.Alpha0))
        {
            // Asks the cheat command to add every item id from 1 to 320 inclusive, with one
            // request per id.
            for (int itemIndex = 1; itemIndex <= 320; itemIndex++)
            {
                // Unity's integer Random.Range excludes the upper bound, so each id gets between 1
                // and 29 copies.
                int itemNum = Random.Range(1, 30);
                CClientSendMessage.SendCheatCode_AddItem(itemIndex, itemNum);
            }
        }
        // 装备物品. 装备背包中第一个物品到第一个英雄身上.
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            // 获取角色
            GameHero hero = null;
            List<GameHero> heroList = GameWorld.MyGuild.GetAllHeroList();
            // Takes the first non-null hero; if the list is empty or holds only nulls, hero ends
            // as null.
            for (int index = 0; index < heroList.Count; index++)
            {
                hero = heroList[index];
                if (hero != null)
                {
                    break;
                }
            }
            // 查找装备.
            ActorItem item = null;
            // Only items whose site is the pack qualify, so worn gear is skipped; item stays null
            // when nothing matches and the request is sent either way.
            foreach(KeyValuePair<long,ActorItem> itemPair in GameWorld.MyGuild.ItemList)
            {
                if(itemPair.Value != null && itemPair.Value.GetItemSite() == e_type_item_pos.ITEM_POS_TYPE_PACK)
                {
                    item = itemPair.Value;
                    break;
                }
            }
            // 发送装备请求.
            CClientSendMessage.SendItemEquip(item, hero);
        }
        // 脱下物品. 脱下第一件穿在角色身上的物品.
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            // 获取角色
            GameHero hero = null;
            List<GameHero> heroList = GameWorld.MyGuild.GetAllHeroList();
            for (int index = 0; index < heroList.Count; index++)
            {
                hero = heroList[index];
                if (hero != null)
                {
                    break;
                }
            }
            // 查找装备.
            ActorItem item = null;
            // The reverse of the equip search: it takes the first item whose site is the role. It
            // is not matched to the chosen hero, so whichever worn item comes first is sent with
            // that hero.
            foreach (KeyValuePair<long, ActorItem> itemPair in GameWorld.MyGuild.ItemList)
            {
                if (itemPair.Value != null && itemPair.Value.GetItemSite() == e_type_item_pos.ITEM_POS_TYPE_ROLE)
                {
                    item = itemPair.Value;
                    break;
                }
            }
            // 发送脱下请求.
            CClientSendMessage.SendItemUnEquip(item, hero);
        }
        //出售物品
        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            ActorItem item = null;
            // Same pack-only search as the equip branch, but only the item is sent, with no hero.
            foreach (KeyValuePair<long, ActorItem> itemPair in GameWorld.MyGuild.ItemList)
            {
                if (itemPair.Value != null && itemPair.Value.GetItemSite() == e_type_item_pos.ITEM_POS_TYPE_PACK)
                {
                    item = itemPair.Value;
                    break;
                }
            }
            CClientSendMessage.SendItemSell(item);
        }

        // 强化装备. 强化第一个物品.
        if (Input.GetKeyDown(KeyCode.Alpha5))
        {
            // 查找装备.
            ActorItem item = null;
            // No site or type filter here: the first non-null entry is picked, whether it is in
            // the pack or worn.
            foreach (KeyValuePair<long, ActorItem> itemPair in GameWorld.MyGuild.ItemList)
            {
                if (itemPair.Value != null)
                {
                    item = itemPair.Value;
                    break;
                }
            }
            
            // 发送强化请求.
            CClientSendMessage.SendItemIntensify(item);
        }
        // 镶嵌装备, 将宝石镶嵌到第一件带有镶嵌孔的武器中.
        if (Input.GetKeyDown(KeyCode.Alpha6))
        {
            // 查找装备.
            ActorItem item = null;
            foreach (KeyValuePair<long, ActorItem> itemPair in GameWorld.MyGuild.ItemList)
            {
                // The target must be a weapon that is not a gem and has at least one inlay slot
                // (GetInlayMax above zero); the gem search below then takes the first gem anywhere
                // in ItemList.
                if (itemPair.Value != null && itemPair.Value.GetItemType() != e_type_item.ITEM_gem
                    && itemPair.Value.SortType == e_type_item_sort.sort_weapon && itemPair.Value.GetInlayMax() > 0)
                {
                    item = itemPair.Value;
                    break;
                }
            }
            // 查找宝石.
            ActorItem gemItem = null;
            foreach (KeyValuePair<long, ActorItem> itemPair in GameWorld.MyGuild.ItemList)
            {
                if (itemPair.Value != null && itemPair.Value.GetItemType() == e_type_item.ITEM_gem)
                {
                    gemItem = itemPair.Value;
                    break;
                }
            }
            // 发送镶嵌请求.
            CClientSendMessage.SendItemInlay(item, gemItem);
        }
        // 替换镶嵌宝石请求. 将宝石替换到第一件已镶嵌宝石的装备中.
        if (Input.GetKeyDown(KeyCode.Alpha7))
        {
            // 查找已镶嵌宝石的装备.
            ActorItem item = null;
            foreach (KeyValuePair<long, ActorItem> itemPair in GameWorld.MyGuild.ItemList)
            {
                // Unlike the inlay branch, any sort type qualifies, but the item must already hold
                // a gem, meaning GetInlayCount is above zero.
                if (itemPair.Value != null && itemPair.Value.GetItemType() != e_type_item.ITEM_gem
                    && itemPair.Value.GetInlayMax() > 0 && itemPair.Value.GetInlayCount() > 0)
                {
                    item = itemPair.Value;
                    break;
                }
            }
            // 查找宝石.
            ActorItem gemItem = null;
            foreach (KeyValuePair<long, ActorItem> itemPair in GameWorld.MyGuild.ItemList)
            {
                if (itemPair.Value != null && itemPair.Value.GetItemType() == e_type_item.ITEM_gem)
                {
                    gemItem = itemPair.Value;
                    break;
                }
            }
            // 发送替换镶嵌宝石请求.
            if (gemItem != null)
            {
                // Only gemItem is checked because its ItemID is read here; the request carries the
                // gem's id rather than the gem item itself.
                CClientSendMessage.SendItemInlayReplace(item, gemItem.ItemID);
            }
        }
        // 分解物品.
        if (Input.GetKeyDown(KeyCode.Alpha8))
        {
            // 查找可分解物品.
            ActorItem item = null;
            foreach (KeyValuePair<long, ActorItem> itemPair in GameWorld.MyGuild.ItemList)
            {
                if (itemPair.Value != null)
                {
                    // Items that cannot be decomposed are skipped with continue, so the search
                    // goes on to the next entry instead of stopping.
                    if (!itemPair.Value.isCanDecom())
                    {
                        continue;
                    }

                    item = itemPair.Value;
                    break;
                }
            }
            // 发送分解请求.
            CClientSendMessage.SendItemDecom(item);
        }
        // 鉴定物品.
        if (Input.GetKeyDown(KeyCode.Alpha9))
        {
            // 查找物品.
            ActorItem item = null;
            // Like the intensify branch, this takes the first non-null item of any kind and sends
            // it for identification.
            foreach (KeyValuePair<long, ActorItem> itemPair in GameWorld.MyGuild.ItemList)
            {
                if (itemPair.Value != null)
                {
                    item = itemPair.Value;
                    break;
                }
            }
            // 发送鉴定物品请求.
            CClientSendMessage.SendItemIndentify(item);
        }

        // 使用物品;
        if (Input.GetKeyDown(KeyCode.A))
        {
            // 查找道具.
            ActorItem item = null;
            foreach(KeyValuePair<long,ActorItem> itemPair in GameWorld.MyGuild.ItemList)
            {
                // Takes an ITEM_use item that a hero cannot use, which is why the request below
                // carries no hero; the B branch covers the hero-usable case.
                if(itemPair.Value != null && itemPair.Value.GetItemType() == e_type_item.ITEM_use && !itemPair.Value.isCanHeroUse())
                {
                    item = itemPair.Value;
                    break;
                }
            }
            // 使用物品.
            CClientSendMessage.SendItemUse(item);
            
        }
        // Hero-targeted use: the first non-null hero and the first ITEM_use item that isCanHeroUse
        // accepts are sent together.
        if (Input.GetKeyDown(KeyCode.B))
        {
            // 获取角色
            GameHero hero = null;
            List<GameHero> heroList = GameWorld.MyGuild.GetAllHeroList();
            for (int index = 0; index < heroList.Count; index++)
            {
                hero = heroList[index];
                if (hero != null)
                {
                    break;
                }
            }
            // 查找道具.
            ActorItem item = null;
            foreach (KeyValuePair<long, ActorItem> itemPair in GameWorld.MyGuild.ItemList)
            {
                if (itemPair.Value != null && itemPair.Value.GetItemType() == e_type_item.ITEM_use && itemPair.Value.isCanHeroUse())
                {
                    item = itemPair.Value;
                    break;
                }
            }
            // 使用物品 - 给角色使用.
            CClientSendMessage.SendItemUse(item, hero);
        }
	}

    /// <summary>
    /// Runs from the component's Inspector context menu; it requests the first entry of the guild
    /// compose list and does nothing when the list is empty.
    /// </summary>
    [ContextMenu("请求物品合成")]
    public void Compose()
    {
        // 获取合成列表.
        List<ComposeData> composeList = ComposeData.GetGuildComposeItemList();
        if (composeList.Count > 0)
        {
            // 请求合成.
            CClientSendMessage.SendGuildItemCompose(composeList[0]);
        }
    }
    [ContextMenu("请求商店1")]
    void openShop()
    {
        CClientSendMessage.SendEnterItemShop();
    }
    /// <summary>
    /// Sends buyItemId and buyItemNum exactly as they are set on this component.
    /// </summary>
    [ContextMenu("请求购买商店物品")]
    void Buy()
    {
        CClientSendMessage.SendShopItemBuy(buyItemId, buyItemNum);
    }
}
