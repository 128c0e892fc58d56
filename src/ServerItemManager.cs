/*
 * Handles guild item requests for selling, equipping, one-click equipping, composing and clearing
 * new flags, and holds the shared helpers that create, stack-add and delete items. Each item
 * created here gets its IndexID from item_create_id, and UpdateCreateID lets loaders push that
 * counter past stored ids. Composing needs CurComposeRequest to be set first; ProcessItemCompose
 * checks materials, charges the stored costs through ServerGuildManager.AddValue, removes the
 * materials and adds the prepared item. An item belongs to a hero through RoleID, and 0 means
 * unequipped.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ServerItemManager : Singleton<ServerItemManager>
{
    /// <summary>
    /// Set through CurComposeRequest. ProcessItemCompose fails when it or its ComposeItem is null,
    /// and it is not cleared after a successful compose.
    /// </summary>
    ComposeData m_curComposeRequestData = null;

    int item_create_id = 1;

    //----------------------

    public void UpdateCreateID(long itemIndexId)
    {
        // Keeps item_create_id above every id seen; the long id is narrowed to int before
        // comparing.
        int indexID = (int)itemIndexId;
        if (indexID >= item_create_id)
            item_create_id = indexID + 1;
    }

    public ActorItem CreateItem(int itemID, int num)
    {
        // An unknown item id returns null without using an IndexID.
        CSVItem csvItem = CSVItem.GetItem(itemID);
        if (csvItem == null)
        {
            Debug.LogError("CreateItem() ERROR, csvItem is null, itemID = " + itemID);
            return null;
        }
        
        ActorItem item = ActorItem.CreateRewardItem(csvItem.id, num);
        item.IndexID = item_create_id++;
        item.Degree = (e_type_itemDegree)csvItem.degree;
        item.isNew = true;
		
        // The two values are drawn separately from the quality's band, so they can differ.
        item.IntensAttrBaseRandomValue = getDegreeRandomValue(csvItem.degree); 
        item.IntensUpRandomValue = getDegreeRandomValue(csvItem.degree); 
		
        return item;
    }

    public bool DoDeleteGuildItem(int itemID, int num)
    {
		GameGuild myGuild = GameWorld.MyGuild;
		if (myGuild == null)
		{
			Debug.LogError("DoDeleteGuildItem() ERROR, myGuild is null!!");
			return false;
		}
		
		// Removes up to num units across this item id's stacks in list order, deleting each stack
		// brought to zero. Example: stacks of 3 and 5 with num 4 delete the first and leave 4 in
		// the second. Returns false only when there is no guild.
		int leftDeleteNum = num;
		List<ActorItem> itemList = myGuild.GetItemListByItemID(itemID);
        for (int i = 0; i < itemList.Count; i++)
        {
            ActorItem item = itemList[i];
            if (item == null)
                continue;

            int deleteNum = item.Count;
            if (item.Count > leftDeleteNum)
                deleteNum = leftDeleteNum;

            item.Count -= deleteNum;
            if (item.Count <= 0)
            {
                myGuild.DeleteItem(item.IndexID);
            }

            leftDeleteNum -= deleteNum;
			Debug.LogWarning(" ---- > 物品扣除: itemIndexID =" + item.IndexID + "[" + item.ItemID + "], deleteCount = " + deleteNum + "," + item.Count + "/" + item.StackNumMax);
            if (leftDeleteNum <= 0)
            {
				break;
			}
		}
		
		return true;
	}

	public List<ActorItem> DoAddItemToGuild(int itemID, int num)
	{
		GameGuild myGuild = GameWorld.MyGuild;
		if (myGuild == null)
		{
			Debug.LogError("DoAddItemToGuild() ERROR, myGuild is null!!");
			return null;
		}
		
		CSVItem csvItem = CSVItem.GetItem(itemID);
		if (csvItem == null)
		{
			Debug.LogError("DoAddItemToGuild() ERROR, csvItem is null, itemID = " + itemID);
			return null;
		}

		// First fills existing stacks up to StackNumMax, then puts the rest into new items of at
		// most the table's stacknum each, treating a stacknum of zero or less as 1. Example:
		// stacknum 10, a stack of 8 and 15 added give stacks of 10, 10 and 3. Only the new items
		// are returned.
		int num_left = num;
		List<ActorItem> itemList = myGuild.GetItemListByItemID(itemID);
		for (int i = 0; i < itemList.Count; i++)
        {
            ActorItem item = itemList[i];
            if (item == null)
                continue;
			
            int max_add = item.StackNumMax - item.Count;
            if (max_add <= 0)
				continue;

            int add_num = max_add;
            if (add_num > num_left)
                add_num = num_left;

            item.Count = item.Count + add_num;
			
            num_left -= add_num;
			Debug.LogWarning(" ---- > 物品叠加: itemIndexID =" + item.IndexID + "[" + item.ItemID + "], addCount = " + add_num + "," + item.Count + "/" + item.StackNumMax);
            if (num_left <= 0)
            {
				break;
			}
		}
		
		List<ActorItem> addList = new List<ActorItem>();
		while (num_left > 0)
		{
			int maxNum = csvItem.stacknum;
			if (maxNum <= 0)
				maxNum = 1;
			if (maxNum > num_left)
				maxNum = num_left;
			num_left -= maxNum;
			ActorItem item = CreateItem(itemID, maxNum);
			Debug.LogWarning(" -----> 新添加物品: itemIndexID =" + item.IndexID + "[" + item.ItemID + "], addCount = " + maxNum + "/" + item.StackNumMax);
			myGuild.AddItem(item);
			addList.Add(item);
		}
		
		return addList;
	}
	
    public void ProcessItemSell(int cmdCode, Proto_JavaNet.C2SItemSell data)
    {
        Debug.Log("#####Server消息处理: ProcessItemSell() sellItemNum = " + data.deleteIds.Count);
        
		GameGuild guild = GameWorld.MyGuild;
        for (int i = 0; i < data.deleteIds.Count; i++)
        {
            // Ids not in the guild are skipped. Each item found adds its GetPrice to money3 before
            // it is deleted, and success is sent either way.
            long indexID = data.deleteIds[i];
			ActorItem item = guild.GetItem(indexID);
			if (item == null)
			{
				continue;
			}
			
			int getMoney = item.GetPrice();
			Debug.Log(" -------- > serverSell GetMoney = " + getMoney);
			Singleton<ServerGuildManager>.Instance.AddValue(ServerGuildManager.Attribute_type.money3, getMoney);
		
			guild.DeleteItem(item.IndexID);
        }
		
        LocalServer.SendCommontSuccess(cmdCode);
    }

    public void ProcessItemEquip(int cmdCode, Proto_JavaNet.C2SItemEquip data)
    {
		int roleID = data.heroMiniId;
		long itemIndexID = data.itemId;
        Debug.Log("#####Server消息处理: ProcessItemEquip() roleID = " + roleID + ", itemIndexID = " + itemIndexID);

		GameGuild guild = GameWorld.MyGuild;
		ActorItem item = guild.GetItem(itemIndexID);
		if (item == null)
		{
			LocalServer.SendCommontError(cmdCode, "找不到该物品");
			return;
		}
		
		//卸载之前装备
		List<ActorItem> oldItemList = guild.GetItemListByRoleId(roleID);
		if (oldItemList != null)
		{
			for (int i = 0; i < oldItemList.Count; i ++)
			{
				ActorItem oldItem = oldItemList[i];
				if (oldItem == null)
					continue;
				if (oldItem.SortType == item.SortType)
				{
					oldItem.RoleID = 0;
				}
			}
		}

		item.RoleID = roleID;
        LocalServer.SendCommontSuccess(cmdCode);
    }

    public void ProcessItemEquipAuto(int cmdCode, Proto_JavaNet.C2SItemEquipAuto data)
    {
        int roleID = data.heroMiniId;
        Debug.Log("#####Server消息处理: ProcessItemEquipAuto() roleID = " + roleID);
		
		if (GameWorld.MyGuild.GetHeroByRoleId(roleID) == null)
		{
			LocalServer.SendCommontError(cmdCode, "找不到该英雄");
			return;
		}
		
		// Starts from the hero's current gear, keeping the first item found for each SortType.
		List<ActorItem> oldItemList = GameWorld.MyGuild.GetItemListByRoleId(roleID);
		Dictionary<int, ActorItem> newItemList = new Dictionary<int, ActorItem>();
		for (int i = 0; i < oldItemList.Count; i ++)
		{
			ActorItem oldItem = oldItemList[i];
			if (oldItem == null)
			{
				continue;
			}
			
			if (!newItemList.ContainsKey((int)oldItem.SortType))
			{
				newItemList.Add((int)oldItem.SortType, oldItem);
			}
		}
		
		// Among pack items of the six equipment sorts, keeps the one with the highest
		// GetFightValue for each sort. The comparison is strict, so on a tie the earlier pick
		// stays, including gear already worn.
		Dictionary<long, ActorItem> itemList = GameWorld.MyGuild.ItemList;
		foreach (ActorItem item in itemList.Values)
		{
			if (item == null)
				continue;
			if (item.GetItemSite() != e_type_item_pos.ITEM_POS_TYPE_PACK)
				continue;
			switch (item.SortType)
			{
			case e_type_item_sort.sort_weapon:
			case e_type_item_sort.sort_helmet:
			case e_type_item_sort.sort_clothes:
			case e_type_item_sort.sort_trousers:
			case e_type_item_sort.sort_shoes:
			case e_type_item_sort.sort_ornament:
				{
					//一键装备　检测
					ActorItem oldItem;
					// TryGetValue leaves oldItem null when the sort has no pick yet.
					newItemList.TryGetValue((int)item.SortType, out oldItem);
					if (oldItem == null)
					{
						newItemList.Add((int)item.SortType, item);
					}
					else
					{
						//优先装备战斗力强的装备
						if(item.GetFightValue() > oldItem.GetFightValue())
						{
							newItemList.Remove((int)item.SortType);
							newItemList.Add((int)item.SortType, item);
						}
					}
				}
				break;
			default:
				break;
			}
		}
		
		// All current gear is unequipped before the chosen set is bound, so any old item that lost
		// its slot ends with RoleID 0.
		for (int i = 0; i < oldItemList.Count; i ++)
		{
			ActorItem oldItem = oldItemList[i];
			if (oldItem == null)
			{
				continue;
			}
			oldItem.RoleID = 0;
		}
		
		foreach(ActorItem newItem in newItemList.Values)
		{
			if (newItem == null)
			continue;
			newItem.RoleID = roleID;
		}
		
		LocalServer.SendCommontSuccess(cmdCode);
    }
	
	public ComposeData CurComposeRequest
	{
		set{ m_curComposeRequestData = value; }
		get{ return m_curComposeRequestData; }
	}
	
	public void ProcessItemCompose(int cmdCode, Proto_JavaNet.C2SItemCompositen data)
	{
        int shopId = data.shopId;
        int itemID = data.defineItemId;
        int itemType = data.defineType;
        List<long> indexIdList = data.equipIds;
        Debug.Log("#####Server消息处理: ProcessItemCompose() shopId = " + shopId + ",composeItemID = " + itemID + ", type = " + itemType + ", selectItemCount = " + indexIdList.Count);

		GameGuild guild = GameWorld.MyGuild;

		if (m_curComposeRequestData == null || m_curComposeRequestData.ComposeItem == null)
		{
			LocalServer.SendCommontError(cmdCode, "系统错误");
			return;
		}
		
		//判断合成素材是否足够
		List<ActorItem> neededItemList = m_curComposeRequestData.NeedItemList;
        for (int i = 0; i < neededItemList.Count; i++)
        {
            ActorItem needItem = neededItemList[i];
            if (needItem == null)
                continue;
            if (guild.GetItemCount(needItem.ItemID) < needItem.Count)
            {
				LocalServer.SendCommontError(cmdCode, "合成素材不足");
				return;
			}
		}

		//扣除金钱
		Singleton<ServerGuildManager>.Instance.AddValue(ServerGuildManager.Attribute_type.money1, -m_curComposeRequestData.NeedMoney1);
		Singleton<ServerGuildManager>.Instance.AddValue(ServerGuildManager.Attribute_type.money2, -m_curComposeRequestData.NeedMoney2);
		Singleton<ServerGuildManager>.Instance.AddValue(ServerGuildManager.Attribute_type.money3, -m_curComposeRequestData.NeedMoney3);
		
		//扣除精华
		Singleton<ServerGuildManager>.Instance.AddValue(ServerGuildManager.Attribute_type.elite, -m_curComposeRequestData.NeedElite);
		
		//扣除素材
		for (int i = 0; i < neededItemList.Count; i ++)
		{
			ActorItem needItem = neededItemList[i];
			if (needItem == null)
				continue;

			//先扣除物品栏中某索引处的物品, 如果没有 则扣除相同itemID的物品
			ActorItem selItem = m_curComposeRequestData.GetItemByComposeIndex(i);
			if (selItem != null)
			{
				guild.DeleteItem(selItem.IndexID);
			}
			else
			{
				DoDeleteGuildItem(needItem.ItemID, needItem.Count);
			}
		}

		//添加合成后的新物品到背包中
		guild.AddItem(m_curComposeRequestData.ComposeItem);

		LocalServer.SendCommontSuccess(cmdCode);
	}

    public void ProcessItemCleanNewFlag(int cmdCode, Proto_JavaNet.C2SCleanItemNewTag data)
	{
        List<long> itemIndexIDList = data.itemIds;
        Debug.Log("#####Server消息处理: ProcessItemCleanNewFlag() itemIndexIDList.Count = " + itemIndexIDList.Count);

        // With no guild the method returns without sending a reply.
        if (GameWorld.MyGuild == null)
            return;

		for (int i = 0; i < itemIndexIDList.Count; i ++)
		{
            long indexID = itemIndexIDList[i];
			ActorItem item = GameWorld.MyGuild.GetItem(indexID);
			if (item == null)
				continue;
			item.isNew = false;
		}
		
		LocalServer.SendCommontSuccess(cmdCode);
    }

    //---------------

    //此处是读表逻辑
    public List<CSVBorn_item> GetHeroBornItemList(int heroID)
    {
        // Returns a new list, empty when no row matches, so callers can loop over it without a
        // null check.
        List<CSVBorn_item> bornItemList = new List<CSVBorn_item>();
        foreach (CSVBorn_item bornItem in CSVBorn_item.CSVDataBase_Born_items.Values)
        {
			if (bornItem.heroid != heroID)
				continue;
	        bornItemList.Add(bornItem);
	    }
        return bornItemList;
    }

	//----------------------

	int getDegreeRandomValue(int degree)
	{
		// Degree_1 to Degree_4 each map to a ten-value band, from 60-69 up to 90-99, and Degree_5
		// always gives 100. Random.Range with int arguments excludes its upper bound, which is why
		// max_upper + 1 is passed. An unknown quality logs a warning, leaves both bounds at 0 and
		// returns 0.
		int random_value = 0;
		int min_base    = 0;
		int max_upper    = 0;
		switch ((e_type_itemDegree)degree)
		{
		case e_type_itemDegree.Degree_1 : 
			min_base = 60;    
			max_upper = 69;    
			break;
		case e_type_itemDegree.Degree_2 : 
			min_base = 70;    
			max_upper = 79;    
			break;
		case e_type_itemDegree.Degree_3 : 
			min_base = 80;    
			max_upper = 89;    
			break;
		case e_type_itemDegree.Degree_4 : 
			min_base = 90;    
			max_upper = 99;    
			break;
		case e_type_itemDegree.Degree_5 : 
			min_base = 100;    
			max_upper = 100;    
			break;
		default:
			Debug.LogWarning("getDegreeRandomValue() 错误的品质="+degree);    
			break;
		}
		
		if (min_base != max_upper)
		{
			random_value  = UnityEngine.Random.Range(min_base,max_upper + 1);  
		}else
		{
			random_value  = max_upper;  
		}
		
		return  random_value;
	}
	
}
