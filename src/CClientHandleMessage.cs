/*
 * Routes each server message the client receives to a handler chosen by its numeric message ID,
 * and turns the decoded protocol payload into game-side state. The constructor fills m_HandleMap
 * once, and ClientHandleMessage looks up the ID and calls the handler with the raw CNetRecvMsg;
 * each handler deserializes its own message type. Handlers write into shared singletons and
 * statics such as GameWorld.MyGuild, GameWorld.GlobalBattle, SceneCity.scene_city and
 * Singleton<UserInfo>, then pass results to MsgHandler. Several handlers rely on an earlier
 * message: battle updates read the GlobalBattle that a battle-enter or scene-refresh message
 * built, and soul exchange reads data that the exchange-soul entry message created.
 */
using UnityEngine;
using Proto_JavaNet;
using System.Collections.Generic;

public partial class CClientHandleMessage : ILogicHandleMessage 
{
	/// <summary>
	/// Maps a message ID to its handler and is filled only in the constructor. Entries are written
	/// with the indexer, so a second registration for the same ID replaces the first instead of
	/// throwing. If two command codes cast to the same int, only the later handler is kept.
	/// </summary>
	private Dictionary<int, OnHandleOneMessage> m_HandleMap = new Dictionary<int, OnHandleOneMessage>();

	/// <summary>
	/// Registers every handler. Most keys are CmdCode members cast to int, but the item-store list
	/// key comes from CClientSendMessage.ITEM_STORE_LIST. The hero-upgrade, item-add and
	/// stall-bought handlers are keyed by literal numbers, so renumbering CmdCode does not move
	/// those three. An ID with no entry here reaches the warning branch of ClientHandleMessage.
	/// </summary>
	public CClientHandleMessage()
	{
		//普通协议返回值
		m_HandleMap[(int)Proto_JavaNet.CmdCode.COMMON_RESULT] = new OnHandleOneMessage(HandleCommonResult);
		
		//游戏开始校验
		m_HandleMap[(int)Proto_JavaNet.CmdCode.GAME_CHECK_START] = new OnHandleOneMessage(HandleGameStartCheck);
		//服务器列表
		m_HandleMap[(int)Proto_JavaNet.CmdCode.AREA_LIST] = new OnHandleOneMessage(handleServerListResult);
		//平台登录
		m_HandleMap[(int)Proto_JavaNet.CmdCode.PLAT_LOGIN] = new OnHandleOneMessage(HandlePlatformLogin);
		//游戏服登录校验
		m_HandleMap[(int)Proto_JavaNet.CmdCode.GAME_PRIME_LOGIN_CHECK] = new OnHandleOneMessage(HandleCheckLogin);
		
		//创建工会回应
		m_HandleMap[(int)Proto_JavaNet.CmdCode.GAME_CREATE_GUILD] = new OnHandleOneMessage(HandleCreateGuildResult);

		//登录帐号成功，发送帐号包含的信息通知
		m_HandleMap[(int)Proto_JavaNet.CmdCode.GAME_PRIME_LOGIN_CONFIM] = new OnHandleOneMessage(HandleLoginNotify);

		//工会信息更新
		m_HandleMap[(int)Proto_JavaNet.CmdCode.GAME_PRIME_NOTIFY] = new OnHandleOneMessage(HandleGuildUpdate);

		//客户端场景刷新
		m_HandleMap[(int)Proto_JavaNet.CmdCode.SCENE_REFURBISH] = new OnHandleOneMessage(HandleSceneRefresh);
		
		//通知英雄信息更新
		m_HandleMap[(int)Proto_JavaNet.CmdCode.HERO_UPDATE] = new OnHandleOneMessage(HandleHeroUpdate);
		//固定招募列表
		m_HandleMap[(int)Proto_JavaNet.CmdCode.NEW_HERO_LIST] = new OnHandleOneMessage(HandleHeroFixRecruitList);
		//增加英雄朋友
		m_HandleMap[(int)Proto_JavaNet.CmdCode.NEW_HERO_GET] = new OnHandleOneMessage(HandleHeroAdd);
		//请求英雄信息返回消息
		m_HandleMap[(int)Proto_JavaNet.CmdCode.HERO_INFO] = new OnHandleOneMessage(HandleHeroInfo);
		
		//英雄进阶
		m_HandleMap[3311] = new OnHandleOneMessage(HandleHeroUpGrade);

		//请求兑换英灵石场景初始化
		m_HandleMap[(int)Proto_JavaNet.CmdCode.ENTER_EXCHANGE_SOUL] = new OnHandleOneMessage(HandleEnterHeroExchangeSoul);
		//英灵石兑换
		m_HandleMap[(int)Proto_JavaNet.CmdCode.EXCHANGE_SOUL] = new OnHandleOneMessage(HandleSoulExchangeResult);
		//刷新英灵召唤
		m_HandleMap[(int)Proto_JavaNet.CmdCode.REFRESH_SOUL] = new OnHandleOneMessage(HandleRefreshSoulResult);
		
		//进入英雄探索
		m_HandleMap[(int)Proto_JavaNet.CmdCode.ENTER_RANDOM_RECRUIT] = new OnHandleOneMessage(HandleEnterHeroSearchResult);
		//英雄探索
		m_HandleMap[(int)Proto_JavaNet.CmdCode.RANDOM_RECRUIT] = new OnHandleOneMessage(HandleHeroSearchResult);

		//英雄锻炼开始
		m_HandleMap[(int)Proto_JavaNet.CmdCode.HERO_START_TRAINING] = new OnHandleOneMessage(HandleHeroTrainingStart);
		//英雄锻炼保存
		m_HandleMap[(int)Proto_JavaNet.CmdCode.HERO_SAVE_TRAINING] = new OnHandleOneMessage(HandleHeroTrainingSave);
		//英雄锻炼重置
		m_HandleMap[(int)Proto_JavaNet.CmdCode.HERO_RESET_TRAINING] = new OnHandleOneMessage(HandleHeroTrainingReset);

		//英雄技能更新
		m_HandleMap[(int)Proto_JavaNet.CmdCode.HERO_SKILL_UPDATE] = new OnHandleOneMessage(HandleSkillUpdate);
		//英雄技能重置
		m_HandleMap[(int)Proto_JavaNet.CmdCode.HERO_SKILL_RESET] = new OnHandleOneMessage(HandleSkillReset);

		//公会技能（建筑）更新
		m_HandleMap[(int)Proto_JavaNet.CmdCode.GUILD_SKILL_UPDATE] = new OnHandleOneMessage(HandleGuildBuildingUpdate);
		//工会技能（建筑）删除
		m_HandleMap[(int)Proto_JavaNet.CmdCode.GUILD_SKILL_DELETE] = new OnHandleOneMessage(HandleGuildBuildingDelete);

		//获取沙盘点协议
		m_HandleMap[(int)Proto_JavaNet.CmdCode.SCENE_ZNM_MAP_KNOW_NEW_ONE_RES] = new OnHandleOneMessage(HandleSandMapList);
		
		//进入交互场景
		m_HandleMap[(int)Proto_JavaNet.CmdCode.SCENE_MAP_ENTER] = new OnHandleOneMessage(HandleEnterCity);
		//推送玩家进入
		m_HandleMap[(int)Proto_JavaNet.CmdCode.SCENE_MAP_PLAYER_ENTER] = new OnHandleOneMessage(HandleMapPlayerIn);
		//推送玩家离开
		m_HandleMap[(int)Proto_JavaNet.CmdCode.SCENE_MAP_PLAYER_LEAVE] = new OnHandleOneMessage(HandleMapPlayerOut);
		//获取城市频道列表
		m_HandleMap[(int)Proto_JavaNet.CmdCode.SCENE_CHANGE_SCENE_LIST] = new OnHandleOneMessage(HandleCityLineList);
		//地图玩家状态改变
		m_HandleMap[(int)Proto_JavaNet.CmdCode.SCENE_MAP_PLAYER_CHANGE] = new OnHandleOneMessage(HandleMapPlayerChange);
		//生成队伍
		m_HandleMap[(int)Proto_JavaNet.CmdCode.SCENE_TEAM_CREATE] = new OnHandleOneMessage(HandleTeamCreate);
		//队伍解散
		m_HandleMap[(int)Proto_JavaNet.CmdCode.SCENE_TEAM_DISBAND] = new OnHandleOneMessage(HandleTeamDisband);
		//添加队员
		m_HandleMap[(int)Proto_JavaNet.CmdCode.SCENE_TEAM_ADD_MEMBER] = new OnHandleOneMessage(HandleTeamPlayerIn);
		//移除队员
		m_HandleMap[(int)Proto_JavaNet.CmdCode.SCENE_TEAM_EXIT] = new OnHandleOneMessage(HandleTeamPlayerOut);
		//队长改变
		m_HandleMap[(int)Proto_JavaNet.CmdCode.SCENE_TEAM_CHANGE_LEADER] = new OnHandleOneMessage(HandleTeamLeaderChange);
		
		//物品仓库物品列表
		m_HandleMap[(int)CClientSendMessage.ITEM_STORE_LIST] = new OnHandleOneMessage(HandleItemStoreList);
		//物品更新
		m_HandleMap[(int)Proto_JavaNet.CmdCode.ITEM_UPDATE] = new OnHandleOneMessage(HandleItemUpdate);
		//删除物品
		m_HandleMap[(int)Proto_JavaNet.CmdCode.ITEM_DELETE] = new OnHandleOneMessage(HandleItemDelete);
		//添加物品
		m_HandleMap[5004] = new OnHandleOneMessage(HandleItemAdd);

		//装备强化
		m_HandleMap[(int)Proto_JavaNet.CmdCode.ITEM_STRONGHOLD_EQUIP] = new OnHandleOneMessage(HandleItemIntensifyResult);
		//装备镶嵌
		m_HandleMap[(int)Proto_JavaNet.CmdCode.ITEM_INLAY_GEM] = new OnHandleOneMessage(HandleItemInlayResult);

		//进入商店
		m_HandleMap[(int)Proto_JavaNet.CmdCode.ENTER_SHOP] = new OnHandleOneMessage(HandleEnterItemShop);
		//购买商品
		m_HandleMap[(int)Proto_JavaNet.CmdCode.SHOP_ITEM_BUY] = new OnHandleOneMessage(HandleShopItemBuy);
		//刷新商店物品
		m_HandleMap[(int)Proto_JavaNet.CmdCode.SHOP_ITEM_REFRESH] = new OnHandleOneMessage(HandleShopItemRefresh);
		
		//--------------- 战场协议
		//--------------- S->C
		//进入任务关卡战场
		m_HandleMap[(int)Proto_JavaNet.CmdCode.BATTLE_ENTER_ROOM] = new OnHandleOneMessage(HandleEnterRoom);
		//进入特定战场
		m_HandleMap[(int)Proto_JavaNet.CmdCode.BATTLE_ENTER_BATTLE] = new OnHandleOneMessage(HandleEnterBattle);
		//玩家加载完成
		m_HandleMap[(int)Proto_JavaNet.CmdCode.BATTLE_LOAD_FINISH] = new OnHandleOneMessage(HandleBattleLoadNotify);
		//战斗开始
		m_HandleMap[(int)Proto_JavaNet.CmdCode.BATTLE_START] = new OnHandleOneMessage(HandleBattleStartNotify);
		//战斗期间加入的怪物或者队友
		m_HandleMap[(int)Proto_JavaNet.CmdCode.BATTLE_ROLE_ENTER] = new OnHandleOneMessage(HandleBattleRoleEnterNotify);
		//怪物或队友属性更新
		m_HandleMap[(int)Proto_JavaNet.CmdCode.BATTLE_ATTRITUBE] = new OnHandleOneMessage(HandleBattleAttributeUpdate);
		//队友或怪物移动
		m_HandleMap[(int)Proto_JavaNet.CmdCode.BATTLE_MOVE] = new OnHandleOneMessage(HandleRoleMove);
		//队友或者怪物停止移动
		m_HandleMap[(int)Proto_JavaNet.CmdCode.BATTLE_MOVE_STOP] = new OnHandleOneMessage(HandleRoleMoveStop);
			
		//怪物或队友技能消息
		m_HandleMap[(int)Proto_JavaNet.CmdCode.BATTLE_SKILL] = new OnHandleOneMessage(HandleSkillStart);
		//美术帧伤害广播
		m_HandleMap[(int)Proto_JavaNet.CmdCode.BATTLE_ANIMATION_DAMAGE_NOTIFY] = new OnHandleOneMessage(HandleAnimationDamageNotify);
		
		//战场Buff
		m_HandleMap[(int)Proto_JavaNet.CmdCode.BATTLE_BUFF] = new OnHandleOneMessage(HandleBattleBuff);	
		//怪物转方向
		m_HandleMap[(int)Proto_JavaNet.CmdCode.BATTLE_TURN] = new OnHandleOneMessage(HandleActorTurnDir);
		//子弹击中
		m_HandleMap[(int)Proto_JavaNet.CmdCode.BATTLE_BULLET_HIT] = new OnHandleOneMessage(HandleBulletHit);
		//发射口创建
		m_HandleMap[(int)Proto_JavaNet.CmdCode.BATTLE_EMITTER_CREATE] = new OnHandleOneMessage(HandleEmitterCreate);
		//动画播放广播
		m_HandleMap[(int)Proto_JavaNet.CmdCode.BATTLE_MONSTER_ANIM_PLAY] = new OnHandleOneMessage(HandleAnimationPlay);
		//战场数据同步
		m_HandleMap[(int)Proto_JavaNet.CmdCode.BATTLE_SYN_BOCAST] = new OnHandleOneMessage(HandleBattleSync);
		//僵直（击飞）同步
		m_HandleMap[(int)Proto_JavaNet.CmdCode.BATTLE_STIFF_SYN] = new OnHandleOneMessage(HandleStiffSync);
		//战场强制踢出
		m_HandleMap[(int)Proto_JavaNet.CmdCode.BATTLE_KICK] = new OnHandleOneMessage(HandleBattleKick);
		//战场结束
		m_HandleMap[(int)Proto_JavaNet.CmdCode.BATTLE_END] = new OnHandleOneMessage(HandleBattleEnd);
		//战场离开
		m_HandleMap[(int)Proto_JavaNet.CmdCode.BATTLE_LEAVE] = new OnHandleOneMessage(HandleBattleLeave);
		//战场触发事件通知
		m_HandleMap[(int)Proto_JavaNet.CmdCode.BATTLE_TRIGGER_NOTIFY] = new OnHandleOneMessage(HandleBattleTriggerNotify);
		//战斗锁屏事件
		m_HandleMap[(int)Proto_JavaNet.CmdCode.BATTLE_SCREEN_LOCK] = new OnHandleOneMessage(HandleBattleScreenLockNotify);
		//修改服务器广播主机
		m_HandleMap[(int)Proto_JavaNet.CmdCode.BATTLE_CHANGE_SENDER] = new OnHandleOneMessage(HandleBattleDataSenderChange);
		//玩家退出
		m_HandleMap[(int)Proto_JavaNet.CmdCode.BATTLE_ROLE_EXIT] = new OnHandleOneMessage(HandleRoleRemove);

		//通知副本列表
		m_HandleMap[(int)Proto_JavaNet.CmdCode.PK_NOTIFY_PK_TASKS] = new OnHandleOneMessage(HandleRaidList);
		
		//进入狩猎任务
		m_HandleMap[(int)Proto_JavaNet.CmdCode.ENTER_HUNT] = new OnHandleOneMessage(HandleEnterHuntMission);
		//狩猎搜索
		m_HandleMap[(int)Proto_JavaNet.CmdCode.PROBE_HUNT] = new OnHandleOneMessage(HandleHuntMissionSearch);
		//狩猎任务信息刷新
		m_HandleMap[(int)Proto_JavaNet.CmdCode.HUNT_UPDATE] = new OnHandleOneMessage(HandleHuntMissionUpdate);


		//成就列表
		m_HandleMap[(int)Proto_JavaNet.CmdCode.ACHIEVEMENT_LIST] = new OnHandleOneMessage(HandleAchievementList);
		//领取成就奖励
		m_HandleMap[(int)Proto_JavaNet.CmdCode.ACHIEVEMENT_RECEIVE] = new OnHandleOneMessage(HandleAchiGetReward);
		
		//活动列表
		m_HandleMap[(int)Proto_JavaNet.CmdCode.ACTIVITY_LIST] = new OnHandleOneMessage(HandleActivityList);
		//领取活动奖励
		m_HandleMap[(int)Proto_JavaNet.CmdCode.ACTIVITY_RECEIVE] = new OnHandleOneMessage(HandleActivityGetReward);
		
		//聊天——状态
		m_HandleMap[(int)Proto_JavaNet.CmdCode.CHAT_STATUS] = new OnHandleOneMessage(HandleChatStatusUpdate);
		//聊天——广播消息
		m_HandleMap[(int)Proto_JavaNet.CmdCode.CHAT_COMMON_MSG] = new OnHandleOneMessage(HandleChatMsg);
		
		//获取好友列表
		m_HandleMap[(int)Proto_JavaNet.CmdCode.FRIEND_LIST] = new OnHandleOneMessage(HandleGetFriendList);
		//搜索好友结果
		m_HandleMap[(int)Proto_JavaNet.CmdCode.FRIEND_FIND] = new OnHandleOneMessage(HandleSearchFriendList);

		//提交挂售商品
		m_HandleMap[(int)Proto_JavaNet.CmdCode.EXCHANGE_SELL_SUBMIT] = new OnHandleOneMessage(HandleSubmitSellGoods);
		//查找挂售商品
		m_HandleMap[(int)Proto_JavaNet.CmdCode.EXCHANGE_SELL_FIND_MY_GOODS] = new OnHandleOneMessage(HandleFindMySellGoods);
		//通过id查找挂售商品
		m_HandleMap[(int)Proto_JavaNet.CmdCode.EXCHANGE_FIND_SELL_BY_ID] = new OnHandleOneMessage(HandleFindSellGoodsById);
		//查找挂售商品
		m_HandleMap[(int)Proto_JavaNet.CmdCode.EXCHANGE_SELL_FIND] = new OnHandleOneMessage(HandleFindSellGoods);
		//获取物品参考价格
		m_HandleMap[(int)Proto_JavaNet.CmdCode.EXCHANGG_BUY_PRICE] = new OnHandleOneMessage(HandleGetPurchasePrice);
		//提交求购订单
		m_HandleMap[(int)Proto_JavaNet.CmdCode.EXCHANGE_BUY_SUBMIT] = new OnHandleOneMessage(HandleSubmitOrders);
		//查找我的求购
		m_HandleMap[(int)Proto_JavaNet.CmdCode.EXCHANGE_BUY_FIND_MY_GOODS] = new OnHandleOneMessage(HandleFindMyOrders);
		//查找求购订单
		m_HandleMap[(int)Proto_JavaNet.CmdCode.EXCHANGE_BUY_FIND] = new OnHandleOneMessage(HandleFindOrders);
		//通过id查找求购订单
		m_HandleMap[(int)Proto_JavaNet.CmdCode.EXCHANGE_FIND_BUY_BY_ID] = new OnHandleOneMessage(HandleFindOrdersById);
		
		//获取摆摊物品列表
		m_HandleMap[(int)Proto_JavaNet.CmdCode.ITEM_STALL_GOODS_LIST_UPDATE] = new OnHandleOneMessage(HandleFindStallGoodsList);
		
		//获得自己摆摊的交易记录
		m_HandleMap[(int)Proto_JavaNet.CmdCode.ITEM_STALL_LOG] = new OnHandleOneMessage(HandleStallGetLog);
		//结束摆摊
		m_HandleMap[(int)Proto_JavaNet.CmdCode.ITEM_STALL_OVER] = new OnHandleOneMessage(HandleStallEnd);
		//物品被购买的交易通知
		m_HandleMap[5206] = new OnHandleOneMessage(HandleStallGoodsWasBoughtNotify);
		
		//进入竞技场
		m_HandleMap[(int)Proto_JavaNet.CmdCode.ENTER_COLOSEUM] = new OnHandleOneMessage(HandleEnterArena);

		//竞技场排行榜
		m_HandleMap[(int)Proto_JavaNet.CmdCode.COLOSEUM_RANK] = new OnHandleOneMessage(HandleArenaRankList);

		//查找邮件列表
		m_HandleMap[(int)Proto_JavaNet.CmdCode.MAIL_QUERY_ALL] = new OnHandleOneMessage(HandleFindMailList);
		//获取邮件详情（读取邮件）
		m_HandleMap[(int)Proto_JavaNet.CmdCode.MAIL_READ] = new OnHandleOneMessage(HandleGetMailDetail);
		//新邮件到达通知
		m_HandleMap[(int)Proto_JavaNet.CmdCode.MAIL_NEW_MSG_NOTICE] = new OnHandleOneMessage(HandleNewMailNotify);
		//按类型批量提取附件
		m_HandleMap[(int)Proto_JavaNet.CmdCode.MAIL_EXTRACT_ATTACHMENT_BY_TYPE] = new OnHandleOneMessage(HandleExtractAttachmentByType);
		//获取邮件数量信息
		m_HandleMap[(int)Proto_JavaNet.CmdCode.MAIL_GET_NUM_BY_TYPE] = new OnHandleOneMessage(HandleGetMailNum);

		//查询官衔信息
		m_HandleMap[(int)Proto_JavaNet.CmdCode.GET_COUNTRY_MEMBER_INFO] = new OnHandleOneMessage(HandleGetCountryMemberInfo);
		//查询国家信息
		m_HandleMap[(int)Proto_JavaNet.CmdCode.GET_COUNTRY_INFO] = new OnHandleOneMessage(HandleGetCountryInfo);

		//推送系统通知
		m_HandleMap[(int)Proto_JavaNet.CmdCode.NOTICE] = new OnHandleOneMessage(HandlePushNotice);
		//推送系统通知弹出选择框
		m_HandleMap[(int)Proto_JavaNet.CmdCode.NOTICE_MESSAGE_BOX] = new OnHandleOneMessage(HandlePushMessageBoxNotify);

		//客户端测试协议
		m_HandleMap[(int)Proto_JavaNet.CmdCode.T_TABLE_UPDATE] = new OnHandleOneMessage(TestHandleTableData);
		// The test registrations feed the Test* handlers at the end of the class, which replace
		// loaded data tables, map files or emitter XML at runtime.
		m_HandleMap[(int)Proto_JavaNet.CmdCode.T_MAP_UPDATE] = new OnHandleOneMessage(TestHandleMapData);
		m_HandleMap[(int)Proto_JavaNet.CmdCode.T_XML_UPDATE] = new OnHandleOneMessage(TestHandleXmlData);
	}
	
	/// <summary>
	/// This is an explicit interface implementation, so it can only be reached through an
	/// ILogicHandleMessage reference. It is the single entry point that dispatches every received
	/// message.
	/// </summary>
	void ILogicHandleMessage.ClientHandleMessage (CNetRecvMsg msg)
	{
		// Negative IDs are dropped without logging or dispatch. Zero and positive IDs go on to the
		// lookup.
		if(msg.m_nMsgID < 0)
		{			
			return;
		}

		OnHandleOneMessage _OneHandler = null;
		// TryGetValue leaves _OneHandler null when the ID is not registered. That sends unknown
		// IDs to the warning branch instead of throwing KeyNotFoundException.
		m_HandleMap.TryGetValue(msg.m_nMsgID, out _OneHandler);
		if(_OneHandler != null)
		{
			// The handler runs synchronously and receives the still-encoded message; each handler
			// picks its own protocol type to deserialize.
			_OneHandler(msg);
		}
		else
		{
			// An unregistered ID only produces a warning, and the message is otherwise discarded.
			Debug.LogWarning(" ######### 收到未处理的消息: msgID = " + msg.m_nMsgID);
		}
	}
	
	/// <summary>
	/// 通用结果处理
	/// </summary>
	private void HandleCommonResult(CNetRecvMsg msg)
	{
		// Handles the shared acknowledgement message: cmdCode names the request being answered and
		// result is zero on success.
		Proto_JavaNet.S2CCommontMsg resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CCommontMsg>();
		int cmdCode = resMsg.cmdCode;
		int result = resMsg.result;
		string errorInfo = resMsg.resultInfo;
		Debug.Log ("###收到消息 - 操作结果：cmdCode=" + cmdCode + " Result=" + result + " errorInfo=" + errorInfo);
		// Any nonzero result shows the server's error text and returns, so none of the per-request
		// callbacks in the switch run for a failed request.
		if (result != 0)
		{
			Singleton<MessageManager>.Instance.ShowInfo("协议【" + cmdCode + "】请求结果失败，错误信息:" + errorInfo);			
			return;
		}
		// The int is cast to CmdCode and dispatched. For example, result 0 with cmdCode ITEM_EQUIP
		// calls doItemEquipResult. A code with no case below, including one that matches no enum
		// member, falls to the default message box.
		switch((Proto_JavaNet.CmdCode)cmdCode)
		{
			case Proto_JavaNet.CmdCode.PLAT_LOGIN:
				MsgHandler.doPlatformLoginResult();
				break;
			case Proto_JavaNet.CmdCode.GAME_PRIME_LOGIN:
				MsgHandler.NotifyGameLoginResult();
				break;
			case Proto_JavaNet.CmdCode.GAME_CREATE_HERO:
				MsgHandler.doCreateRoleResult();
				break;
			case Proto_JavaNet.CmdCode.HERO_GODHOOD_UP:
				MsgHandler.NotifyHeroGodhoodUp();
				break;
			case Proto_JavaNet.CmdCode.HERO_GODHOOD_RESET:
				MsgHandler.NotifyHeroGodhoodReset();
				break;
			case Proto_JavaNet.CmdCode.NEW_HERO_BUY:
				MsgHandler.doHeroFixRecruitResult();
				break;
			case Proto_JavaNet.CmdCode.EXCHANGE_HERO:
				MsgHandler.doHeroSoulRecruitResult();
				break;
			case Proto_JavaNet.CmdCode.PRIME_SET_FIGTH_HERO:
				MsgHandler.doHeroFightPosResult();
				break;	
			case Proto_JavaNet.CmdCode.HERO_SKILL_SET_POS:
				MsgHandler.doSkillOperateResult();
				break;
			case Proto_JavaNet.CmdCode.HERO_SKILL_LEARN:
				MsgHandler.doSkillLearnResult();
				break;			
			case Proto_JavaNet.CmdCode.SCENE_MAP_LEAVE:
				MsgHandler.NotifyExitSceneCity();
				break;
			case Proto_JavaNet.CmdCode.GUILD_SKILL_LEARN:
				MsgHandler.doBuildingUpgradeResult();
				break;			
			case Proto_JavaNet.CmdCode.ITEM_EQUIP:
				MsgHandler.doItemEquipResult();
				break;
			// Automatic equip shares the manual equip callback, so both end in the same completion
			// callback.
			case Proto_JavaNet.CmdCode.ITEM_EQUIP_AUTO:
				MsgHandler.doItemEquipResult();
				break;
			case Proto_JavaNet.CmdCode.ITEM_UNLOAD:
				MsgHandler.doItemUnEquipResult();
				break;
			case Proto_JavaNet.CmdCode.ITEM_SELL:
				MsgHandler.doItemSellResult();
				break;			
			case Proto_JavaNet.CmdCode.ITEM_INLAY_REPICK_GEM:
				MsgHandler.doItemInlayReplaceResult();
				break;
			case Proto_JavaNet.CmdCode.ITEM_RESOLVE:
				MsgHandler.doItemDecomResult();
				break;
			case Proto_JavaNet.CmdCode.ITEM_IDENTIFY:
				MsgHandler.doItemIndentifyResult();
				break;
			case Proto_JavaNet.CmdCode.ITEM_COMPOSITEN:
				MsgHandler.doItemComposeResult();
				break;
			case Proto_JavaNet.CmdCode.ITEM_USE:
				MsgHandler.doItemUseResult();
				break;
			// A case with only a break acknowledges success silently; listing it keeps that code
			// out of the default warning box.
			case Proto_JavaNet.CmdCode.ITEM_CLEAN_NEW_TAG:
				break;
			case Proto_JavaNet.CmdCode.FRIEND_ADD:
				MsgHandler.DoAddFriendResult();
				break;
			case Proto_JavaNet.CmdCode.FRIEND_DELETE:
				MsgHandler.DoDeleteFriendResult();
				break;
			case Proto_JavaNet.CmdCode.FRIEND_SHIELD:
				MsgHandler.DoShieldFriendResult();
				break;			
			case Proto_JavaNet.CmdCode.FRIEND_OFF_SHIELD:
				MsgHandler.DoOffShieldFriendResult();
				break;
			case Proto_JavaNet.CmdCode.ITEM_EXCHANGE_RETRIEVE_SELLGOODS:
				MsgHandler.DoRetrieveSellGoodsResult();
				break;
			case Proto_JavaNet.CmdCode.ITEM_EXCHANGE_BUY_SELLGOODS:
				MsgHandler.DoBuySellGoodsResult();
				break;
			case Proto_JavaNet.CmdCode.ITEM_EXCHANGE_CANCEL_PURCHASEGOODS:
				MsgHandler.DoRetrieveOrderResult();
				break;			
			case Proto_JavaNet.CmdCode.ITEM_EXCHANGE_PROVIDE_PURCHASEGOODS:
				MsgHandler.DoProvideGoodsResult();
				break;
			case Proto_JavaNet.CmdCode.ITEM_STALL_BUY_GOODS:
				MsgHandler.DoStallGoodsBuyResult();
				break;
			case Proto_JavaNet.CmdCode.ITEM_STALL_START:
				MsgHandler.DoStallStartResult();
				break;
			case Proto_JavaNet.CmdCode.PK_HUNT_BOSS:
				break;
			case Proto_JavaNet.CmdCode.OPEN_HUNT_CHESTS:
				break;
			case Proto_JavaNet.CmdCode.RECEIVE_HUNT_CHESTS:
				break;			
			case Proto_JavaNet.CmdCode.APPLY_COLISEUM:
				break;
			case Proto_JavaNet.CmdCode.QUIT_APPLY_COLISEUM:
				MsgHandler.doQuitArenaApplyResult();
				break;
			case Proto_JavaNet.CmdCode.MAIL_EXTRACT_ATTACHMENT:
				MsgHandler.DoGetAttachmentResult();
				break;
			case Proto_JavaNet.CmdCode.MAIL_SEND_PLAYER:
				MsgHandler.DoSendPlayerMailResult();
				break;
			case Proto_JavaNet.CmdCode.MAIL_SEND_GM:
				MsgHandler.DoSendGmMailResult();
				break;			
			case Proto_JavaNet.CmdCode.MAIL_DELETE:
				MsgHandler.DoDeleteMailResult();
				break;
			case Proto_JavaNet.CmdCode.GAME_PUSH_MEASSAGE_BOX:
				MsgHandler.DoPushMessageResult();
				break;
			case Proto_JavaNet.CmdCode.SCENE_MAP_MOVE:
				break;
			case Proto_JavaNet.CmdCode.SCENE_TEAM_INVITE:
				break;
			case Proto_JavaNet.CmdCode.SCENE_TEAM_REMOVE_MEMBER:
				break;
			case Proto_JavaNet.CmdCode.SCENE_TEAM_CHENAGE_CAPTAIN:
				break;
				
			case Proto_JavaNet.CmdCode.SCENE_TEAM_EXIT:
				break;
			default:
			{
				// Shows a box naming the code, so an acknowledgement the client does not handle
				// yet is visible at runtime.
				new MessageBox().Show("协议【" + cmdCode  + "】请求结果已下发,客户端还未做任何处理");
				break;
			}
		}
			
	}
	
	/// <summary>
	/// 游戏开始校验
	/// </summary>
	private void HandleGameStartCheck(CNetRecvMsg msg)
	{
		// Stores the maximum server ID and converts the server's default area into a ServerInfo.
		Proto_JavaNet.S2CLoginServerCheck resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CLoginServerCheck>();
		//载入游戏信息
		Singleton<UserInfo>.Instance.MaxServerNum = resMsg.maxServerId;
		ServerInfo temServerInfo = new ServerInfo();
		temServerInfo.updateData(resMsg.area);		
		// The default server is taken only when there is no previous selection or its ServerID is
		// zero or negative. A stored choice with ServerID 3 stays; one with ServerID 0 is
		// replaced.
		if(Singleton<UserInfo>.Instance.LastSelectServerInfo == null || Singleton<UserInfo>.Instance.LastSelectServerInfo.ServerID <= 0)
		{
			//第一次选择跳转
			Singleton<UserInfo>.Instance.LastSelectServerInfo = temServerInfo;
		}
		Debug.Log ("###收到消息 - 启动游戏服务器校验信息，maxServerId = " + Singleton<UserInfo>.Instance.MaxServerNum + "," + "defaultServer=" + temServerInfo.ToString());
	}
	
	/// <summary>
	/// 获取服务器信息列表
	/// </summary>
	private void handleServerListResult(CNetRecvMsg msg)
	{
		// Converts every AreaInfo into a ServerInfo in received order and passes the whole list to
		// MsgHandler. An empty list still leads to a call with an empty list.
		Proto_JavaNet.S2CAreaList resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CAreaList>();
		List<Proto_JavaNet.AreaInfo> infolist = resMsg.areas;
		Debug.Log ("###收到消息 - 服务器列表信息，num = " + infolist.Count);
		List<ServerInfo> serverList = new List<ServerInfo>();
		for (int i = 0; i < infolist.Count; i++)
		{
			Proto_JavaNet.AreaInfo temAreaInfo = infolist[i];
			ServerInfo temServerInfo = new ServerInfo();
			temServerInfo.updateData(temAreaInfo);				
			serverList.Add(temServerInfo);
		}		
		MsgHandler.doServerListResult(serverList);		
	}
	
    /// <summary>
    /// 平台登录请求
    /// </summary>
	private void HandlePlatformLogin(CNetRecvMsg msg)
	{
		// The platform login reply carries only a token.
		Proto_JavaNet.S2CLogin resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CLogin>();
		Singleton<UserInfo>.Instance.Token = resMsg.token;
		Debug.Log ("###收到消息 - 平台登录 Token =" + Singleton<UserInfo>.Instance.Token);
		// The token is stored in UserInfo before doLoginGameServerCheck is called, so it is
		// already in place when that next login step runs.
		MsgHandler.doLoginGameServerCheck();
	}
		
	/// <summary>
	/// 游戏服校验登录
	/// </summary>
	private void HandleCheckLogin(CNetRecvMsg msg)
	{
		// The guildId returned by the game-server login check is kept as the client ID.
		Proto_JavaNet.S2CCheckLogin resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CCheckLogin>();
		Singleton<UserInfo>.Instance.ClientID = resMsg.guildId;
		// isHasRole is true only for a positive roleNum; a roleNum of 0 gives false.
		Singleton<UserInfo>.Instance.isHasRole = (resMsg.roleNum > 0);
		Debug.Log ("###收到消息 - 游戏服登录校验 guildId = " + Singleton<UserInfo>.Instance.ClientID + " isHasRole = " + Singleton<UserInfo>.Instance.isHasRole);
		// This ends in the same callback that the PLAT_LOGIN case of HandleCommonResult uses.
		MsgHandler.doPlatformLoginResult();
	}
	
    /// <summary>
    /// 创建工会     
    /// </summary>    
	private void HandleCreateGuildResult(CNetRecvMsg msg)
	{
		// Creating a guild replaces the stored client ID with the new guild's ID before the UI is
		// told.
		Proto_JavaNet.S2CGuildCreate resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CGuildCreate>();
		Singleton<UserInfo>.Instance.ClientID = resMsg.guildId;
		Debug.Log ("###收到消息 - 创建工会结果 guildId = " + Singleton<UserInfo>.Instance.ClientID);
		MsgHandler.doCreateSocietyResult();
	}
	
	/// <summary>
	/// 登录通知，接收并生成玩家自身的工会、英雄、物品等信息
	/// </summary>
	private void HandleLoginNotify(CNetRecvMsg msg)
	{
		// CreateMyGuild runs first, and the guild is then read back through GameWorld.MyGuild. If
		// it is still null, nothing from the message is applied; the message is not even
		// deserialized.
		Singleton<GameWorld>.Instance.CreateMyGuild();
		GameGuild myGuild = GameWorld.MyGuild;
		if (myGuild == null)
		{
			Debug.LogError("HandleGuildInfo() myGuild is null!!!!!!!!");
			return;
		}
		Proto_JavaNet.S2CLoginNotify resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CLoginNotify>();
		//创建工会上场英雄数据
		List<Proto_JavaNet.Hero> fightHeroList = resMsg.figthHeros;
		// Heroes in the fight lineup get full Hero data applied with PRIME_INFO as the source
		// command, while the rest below get only HeroBase data. In both loops InitParam runs after
		// the attributes are set and before the hero is added to the guild.
		for(int i=0; i<fightHeroList.Count; i++)
		{
			GameHero hero = (GameHero)GameActor.CreateGameActor(ACTOR_TYPE.TYPE_PLAYER);
			hero.UpdateAttribute(fightHeroList[i], Proto_JavaNet.CmdCode.PRIME_INFO);
			hero.InitParam();
			myGuild.AddHero(hero);
		}		
		//创建工会其它英雄数据
		List<Proto_JavaNet.HeroBase> otherHeroList = resMsg.allNotFigthHeroBases;
		for(int i=0; i<otherHeroList.Count; i++)
		{			
			GameHero hero = (GameHero)GameActor.CreateGameActor(ACTOR_TYPE.TYPE_PLAYER);
			hero.UpdateAttributeBase(otherHeroList[i]);
			hero.InitParam();
			myGuild.AddHero(hero);
		}
		//修改工会数据
		Proto_JavaNet.Guild guildInfo = resMsg.guild;
		// Guild attributes are applied only after all heroes have been added.
		myGuild.UpdateAttributeByJava(guildInfo);
		//创建工会装备道具
		List<Proto_JavaNet.Item> equipItemList = resMsg.equipItems;
		// Only equipped items arrive in this message; each becomes a new ActorItem added to the
		// guild.
		for(int i=0; i<equipItemList.Count; i++)
		{
			Proto_JavaNet.Item item = equipItemList[i];
			ActorItem	temItem = ActorItem.CreateItem();
			temItem.UpdateAttributeByJava(item);
			myGuild.AddItem(temItem);
		}				
		//创建工会技能
		List<Proto_JavaNet.GuildSkill> guildSkillList = resMsg.skills;
		for(int i=0; i<guildSkillList.Count; i++)
		{
			Proto_JavaNet.GuildSkill skill = guildSkillList[i];
			// Guild skills are built from position, model ID and level, the same three values that
			// HandleGuildBuildingUpdate uses.
			GuildSkill	guildSkill = GuildSkill.CreateGuildSkill(skill.position, skill.modelId, skill.level);
			myGuild.AddSkill(guildSkill);
		}		
		int bagItemCount = resMsg.allItemCount;
		// Only the total bag item count comes with login; the bag items are requested afterwards
		// in pages, and those pages are handled by HandleItemStoreList.
		Singleton<AsynManager>.Instance.QuestStoreItemList(resMsg.allItemCount);
		// The scene type reported at login is stored globally as an e_type_scene; nothing here
		// switches scenes.
		GameWorld.gLoginServerSceneType = (e_type_scene)resMsg.sceneType;

		Debug.LogWarning ("###收到消息 - 登录工会信息: name=" + guildInfo.name + ",fightHeroCount=" + fightHeroList.Count + ",otherHeroCount=" + otherHeroList.Count +
			",equipItemsCount=" + equipItemList.Count + ",BagItemCount=" + bagItemCount + ",skillCount=" + guildSkillList.Count + ",SceneType=" + GameWorld.gLoginServerSceneType);
	}
	
	/// <summary>
	/// 通知工会信息变化
	/// </summary>
	private void HandleGuildUpdate(CNetRecvMsg msg)
	{
		// Applies a full Guild record to the existing GameWorld.MyGuild, which the login notify
		// creates.
		Proto_JavaNet.S2CGuildUPdateNotify resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CGuildUPdateNotify>();
		Proto_JavaNet.Guild guild = resMsg.guild;
		GameWorld.MyGuild.UpdateAttributeByJava(guild);
		Debug.Log ("###收到消息 工会信息更新 !!!");
	}

	/// <summary>
	/// 请求客户端场景刷新
	/// </summary>
	private void HandleSceneRefresh(CNetRecvMsg msg)
	{
		// The refresh message can carry scene data or battle data, chosen by sceneType.
		Proto_JavaNet.S2CSceneRefurbish resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CSceneRefurbish>();
		e_type_scene typeScene = (e_type_scene)resMsg.sceneType;
		switch(typeScene)
		{
			case e_type_scene.Guild:
				// The guild case switches state only when the state machine is not already in
				// STATE_GUIDE, so an active state is not faded out and entered again.
				if (Singleton<StateManager>.Instance.GetStateType() != StateManager.StateDefine.STATE_GUIDE)
				{
					Singleton<StateTransform>.Instance.TransformState(StateManager.StateDefine.STATE_GUIDE, StateTransform.TransformType.FadeInOut);
				}
				break;
			case e_type_scene.City:
				// City and battle refreshes use the same helpers as entering a city or a battle
				// room, so the scene is rebuilt from the payload.
				Common_HandleSceneCity(resMsg.sceneData);
				break;
			case e_type_scene.Battle:
				// SCENE_REFURBISH is passed on to UpdateFightAttribute as the source command.
				// Scene types other than these three cases do nothing except the log below.
				Common_HandleBattleData(resMsg.battleData, Proto_JavaNet.CmdCode.SCENE_REFURBISH);
				break;
		}
		Debug.LogWarning ("###收到消息 场景刷新 type = " + typeScene);		
	}	
		
	/// <summary>
	/// 英雄锻炼开始
	/// </summary>
	private void HandleHeroTrainingStart(CNetRecvMsg msg)
	{
		// Training start only reports the rolled powers to the UI. Nothing is written to the hero,
		// and heroMiniId is used only for the log.
		Proto_JavaNet.S2CTriaining resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CTriaining>();
        int heroMiniId = resMsg.heroMiniId;
		List<Power> powerList = new List<Power>();
		for(int i = 0; i<resMsg.trainingPowers.Count; i++)
		{
			// Each training power is wrapped in a Power in received order.
			powerList.Add(new Power(resMsg.trainingPowers[i]));
		}
		Debug.LogWarning("###收到消息 英雄锻炼开始 roleId = " + heroMiniId);		
		MsgHandler.NotifyHeroTrainingStart(powerList);
	}

	/// <summary>
	/// 英雄锻炼保存
	/// </summary>
	private void HandleHeroTrainingSave(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CTriainingSave resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CTriainingSave>();
		int heroMiniId = resMsg.heroMiniId;
		// Save writes the power list onto the hero found by its mini ID. An unknown ID logs and
		// returns without telling the UI.
		GameHero myHero = GameWorld.MyGuild.GetHeroByRoleId(heroMiniId);
		if (myHero == null)
		{
			Debug.LogError("");
			return;
		}
		myHero.SetTrainingPowerList(resMsg.trainingPowers);
		Debug.LogWarning("###收到消息 英雄锻炼保存 roleId = " + heroMiniId);
		MsgHandler.NotifyHeroTrainingSave();
	}

	/// <summary>
	/// 英雄锻炼重置
	/// </summary>
	private void HandleHeroTrainingReset(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CTriainingReset resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CTriainingReset>();
        int heroMiniId = resMsg.heroMiniId;
		GameHero myHero = GameWorld.MyGuild.GetHeroByRoleId(heroMiniId);
		if (myHero == null)
		{
			Debug.LogError("");
			return;
		}
		// Reset clears the hero's stored training powers. As with save, the notification is sent
		// only when the hero is found.
		myHero.ClearTrainingPowerList();
        Debug.LogWarning("###收到消息 英雄锻炼重置 roleId = " + heroMiniId);
		MsgHandler.NotifyHeroTrainingReset();
	}

	/// <summary>
	/// 固定招募列表
	/// </summary>
	private void HandleHeroFixRecruitList(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CNewHeroList resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CNewHeroList>();
		// An empty list logs a warning and returns, so doHeroFixRecruitList is not called.
		if (resMsg.dataIds.Count <= 0)
		{
			Debug.LogWarning("没有可以招募的英雄");
            return;
		}		
		// Only the first table ID is used, even when several arrive. A grade-D display hero is
		// built from it and cached in GameWorld.gUICacheHero.
		int tableID = resMsg.dataIds[0];
		GameWorld.gUICacheHero = GameHero.CreateTableHero(tableID, e_type_heroGrade.Grade_D);
		Debug.Log ("###收到消息 - 英雄固定招募列表:  tableID = " + tableID);
		MsgHandler.doHeroFixRecruitList();
	}
				
	/// <summary>
	/// 增加英雄
	/// </summary>
	private void HandleHeroAdd(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CNewHeroGet resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CNewHeroGet>();
		// A new player actor is created, filled from the Hero data with HERO_ADD as the source
		// command, initialised and then added to the guild, in the same order as the login notify.
		GameHero heroTem = (GameHero)GameActor.CreateGameActor(ACTOR_TYPE.TYPE_PLAYER);
		Proto_JavaNet.Hero hero = resMsg.hero;
		heroTem.UpdateAttribute(hero, Proto_JavaNet.CmdCode.HERO_ADD);
		heroTem.InitParam();
		GameWorld.MyGuild.AddHero(heroTem);
		// The server's info text is shown only when it is not empty.
		if (!resMsg.info.Equals(string.Empty))
		{
			Singleton<MessageManager>.Instance.ShowInfo(resMsg.info);
		}
		Debug.Log ("###收到消息 - 添加英雄: tableID=" + hero.@base.tableId + " info=" + resMsg.info);
	}

	/// <summary>
	/// 请求英雄信息
	/// </summary>
	private void HandleHeroInfo(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CHeroInfo resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CHeroInfo>();	
		// The hero is looked up by its base miniId and updated in place, and CheckTable runs on it
		// before the UI is notified.
		int roleId = resMsg.hero.@base.miniId;
		GameHero hero = GameWorld.MyGuild.GetHeroByRoleId(roleId);
		hero.UpdateAttribute(resMsg.hero, Proto_JavaNet.CmdCode.HERO_INFO);
		hero.CheckTable();
		MsgHandler.doHeroInfo();
		Debug.Log("###收到消息 - 英雄详情: roleID=" + roleId);
	}
	
	///<summary>
	/// 通知英雄进阶
	/// </summary>
	private void HandleHeroUpGrade(CNetRecvMsg msg)
	{
		// No payload is deserialized; the message alone triggers the UI callback.
		Debug.Log ("###收到消息 - 英雄进阶");
		MsgHandler.doHeroUpGrade();
	}
		
	/// <summary>
	/// 英雄属性更新
	/// </summary>
	private void HandleHeroUpdate(CNetRecvMsg msg)
	{
		// Updates an existing hero in place. The guild is left unchanged when the hero is missing,
		// and no UI callback follows in either case.
		Proto_JavaNet.S2CHeroUpdate resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CHeroUpdate>();
		Proto_JavaNet.Hero hero = resMsg.hero;
		int roleId = hero.@base.miniId;
		GameHero heroTem = GameWorld.MyGuild.GetHeroByRoleId(roleId);
		if (heroTem == null)
		{
			Debug.LogError("hero = null?");
			return;
		}
		heroTem.UpdateAttribute(hero, Proto_JavaNet.CmdCode.HERO_UPDATE);
		heroTem.CheckTable();
		Debug.Log ("###收到消息 - 英雄属性更新 roleId=" + roleId);	
	}
	
	/// <summary>
	/// 更新技能列表
	/// </summary>
	private void HandleSkillUpdate(CNetRecvMsg msg)
	{
		// level and level2 are read as two separate skill levels and always passed to the skill
		// together.
		Proto_JavaNet.S2CHeroSkillUpdate resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CHeroSkillUpdate>();
		Proto_JavaNet.HeroSkill skillTem = resMsg.skill;
		int roleId = skillTem.heroMiniId;
		int skillId = skillTem.modelId;
		int skillLv1 = skillTem.level;
		int skillLv2 = skillTem.level2;
		GameHero heroTem = GameWorld.MyGuild.GetHeroByRoleId(roleId);
		if (heroTem == null)
		{
			Debug.LogError("hero = null?");
			return;
		}
		// A skill the hero does not have yet is created and added, and UpdateData then runs in
		// both cases. A new skill therefore gets the same two levels twice, while an existing one
		// gets the new levels. Example: skill 5 is missing with levels 2 and 0, so it is created
		// with 2,0 and then updated to 2,0.
		ActorSkill	skill = heroTem.GetSkillById(skillId);
		if (skill == null)
		{	
			skill = ActorSkill.CreateActorSkill(skillId, skillLv1, skillLv2);
			heroTem.AddSkill(skill);
		}
		skill.UpdateData(skillLv1, skillLv2);
		
		Debug.Log ("###收到消息 - 技能更新协议 roleId=" + roleId + " skillId=" + skillId + " level=" + skillLv1);
	}
	
	/// <summary>
	/// 重置英雄技能
	/// </summary>
	private void HandleSkillReset(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CHeroSkillReset resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CHeroSkillReset>();
		List<Proto_JavaNet.HeroSkill> skillList = resMsg.skills;
		// An empty skill list logs and returns before anything is cleared, so the hero keeps its
		// old skills.
		if (skillList.Count <= 0)
		{
			Debug.LogError("");
			return;
		}
		// The hero is found from the first entry's heroMiniId only; the heroMiniId of the other
		// entries is not read.
		int roleId = skillList[0].heroMiniId;
		GameHero heroTem = GameWorld.MyGuild.GetHeroByRoleId(roleId);		
		if (heroTem == null)
		{
			Debug.LogError("hero = null?");
			return;
		}
		// The old skill list is cleared and rebuilt from the message, so the hero ends up with
		// exactly the received skills.
		heroTem.ClearSkillList();
		for (int i = 0; i<skillList.Count; i++)
		{
			Proto_JavaNet.HeroSkill skillTem = skillList[i];
			int skillId = skillTem.modelId;
			int skillLv1 = skillTem.level;
			int skillLv2 = skillTem.level2;
			Debug.Log("重置后英雄技能: skillId=" + skillId + " level=" + skillLv1 + " level2=" + skillLv2);
			ActorSkill	skill = ActorSkill.CreateActorSkill(skillId, skillLv1, skillLv2);
			heroTem.AddSkill(skill);
		}
		Debug.Log ("###收到消息 - 英雄技能重置 roleId=" + roleId);
		MsgHandler.doSkillResetResult();
	}		

	/// <summary>
	/// 请求兑换英灵石场景初始化
	/// </summary>
	private void HandleEnterHeroExchangeSoul(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CEnterExchangeSoul resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CEnterExchangeSoul>();
		// The exchange data is a static shared with the exchange and refresh handlers below. It is
		// created once, then reused and updated on each later entry.
		if(ExchangeSoulData.curExchangeSoulData == null)
		{
			ExchangeSoulData.curExchangeSoulData = new ExchangeSoulData();
		}
		ExchangeSoulData.curExchangeSoulData.updateData(resMsg);
		MsgHandler.doEnterHeroExchangeSoulResult(ExchangeSoulData.curExchangeSoulData);
	}

	/// <summary>
	/// 英灵石兑换
	/// </summary>
	private void HandleSoulExchangeResult(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CExchangeSoul resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CExchangeSoul>();
		int oldID = resMsg.recruitSoulId;
		int newID = resMsg.newRecruitSoulId;
		Debug.Log ("###收到消息 - 英灵石兑换, " + oldID + "->" + newID);
		// Exchange and refresh need the data created by the enter message; without it they log and
		// return without notifying the UI.
		if(ExchangeSoulData.curExchangeSoulData == null)
		{
			Debug.LogWarning("HandleSoulExchangeResult() ERROR, curExchangeSoulData is null!!!!!");
			return;
		}
		// Replaces soul ID oldID with newID in the shared data.
		ExchangeSoulData.curExchangeSoulData.updateExchangeObj(oldID, newID);
		MsgHandler.doSoulExchangeResult();
	}

	/// <summary>
	/// 刷新英灵召唤
	/// </summary>
	private void HandleRefreshSoulResult(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CRefreshSoul resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CRefreshSoul>();
		List<int> intList = resMsg.recruitIds;
		Debug.Log ("###收到消息 - 英刷新英灵召唤, recruitIds = " + Utility.GetIntListStr(intList));
		if(ExchangeSoulData.curExchangeSoulData == null)
		{
			Debug.LogWarning("HandleRefreshSoulResult() ERROR, curExchangeSoulData is null!!!!!");
			return;
		}
		// Replaces the shared data's hero list with the received recruit IDs.
		ExchangeSoulData.curExchangeSoulData.InitHeroList(intList);
		MsgHandler.doRefreshSoulResult();
	}

	/// <summary>
	/// 进入英雄探索功能
	/// </summary>
	private void HandleEnterHeroSearchResult(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CEnterRandomRecruit resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CEnterRandomRecruit>();
		int freeCount = resMsg.freeCount;
		int freeTime = resMsg.freeTime;
		// Entering always replaces the shared search data with a new instance that holds the free
		// count and free time.
		HeroSearchData.curHeroSearchData = new HeroSearchData();
		HeroSearchData.curHeroSearchData.updateData(freeCount, freeTime);
		Debug.Log ("###收到消息 - 进入英雄探索功能, freeCount = " + freeCount + ", freeTime = " + freeTime);
		MsgHandler.doEnterHeroSearchResult(HeroSearchData.curHeroSearchData);
	}

	/// <summary>
	/// 英雄探索协议
	/// </summary>
	private void HandleHeroSearchResult(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CRandomRecruit resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CRandomRecruit>();
		List<Proto_JavaNet.GoodsInfo> goodsInfoList = resMsg.goodsInfoList;
		int freeCount = resMsg.freeCount;
		int freeTime = resMsg.freeTime;
		// The search result updates those counts only when the enter message has created the data;
		// the reward is built and reported either way.
		if(HeroSearchData.curHeroSearchData != null)
		{
			HeroSearchData.curHeroSearchData.updateData(freeCount, freeTime);
		}
		HeroSearchReward reward = new HeroSearchReward();
		for(int i = 0; i < goodsInfoList.Count; i++)
		{
			Proto_JavaNet.GoodsInfo temGoodsInfo = goodsInfoList[i];			
			// Every GoodsInfo is added to one HeroSearchReward, which is passed to the UI as a
			// single result.
			reward.addRewardData(temGoodsInfo);
		}
		Debug.Log ("###收到消息 - 进行英雄探索, freeCount = " + freeCount + ", freeTime = " + freeTime + ",rewardList.count = " + goodsInfoList.Count);
		MsgHandler.doHeroSearchResult(reward);
	}

	/// <summary>
	/// 公会技能更新
	/// </summary>
	private void HandleGuildBuildingUpdate(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CGuildSkillUpdate resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CGuildSkillUpdate>();
		Proto_JavaNet.GuildSkill guildSkill = resMsg.skill;
		int buildPos = guildSkill.position;
		int model = guildSkill.modelId;
		int level = guildSkill.level;
		// Guild skills are keyed by building position. A position with no skill gets a new one
		// from model and level. An existing one only gets its level updated, with 0 as the second
		// level, so its model ID is not changed here.
		GuildSkill skill = GameWorld.MyGuild.GetSkillByPos(buildPos);
		if (skill == null)
		{
			skill = GuildSkill.CreateGuildSkill(buildPos, model, level);
			GameWorld.MyGuild.AddSkill(skill);
		}
		else
		{
			skill.UpdateData(level, 0);
		}
		Debug.Log ("###收到消息 - 工会技能更新协议 buildPos = " + buildPos + ",skillId=" + model + ",level=" + level);		
	}
	
	///<summary>
	/// 工会技能(建筑)删除
	/// </summary>
	public void HandleGuildBuildingDelete(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CGuildSkillDelete resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CGuildSkillDelete>();
		int buildPos = resMsg.position;
		// Removes whatever skill sits at the position before telling the UI.
		GameWorld.MyGuild.DeleteSkillByPos(buildPos);
		Debug.Log ("###收到消息 - 删除工会技能 pos = " + buildPos);
		MsgHandler.doBuildingRemoveResult();
	}

	/// <summary>
	/// 对城市下发的通用处理
	/// </summary>
	void Common_HandleSceneCity(Proto_JavaNet.SceneData data)
	{
		//加载城市数据
		SceneCity.CheckSceneCity();
		// CheckSceneCity is called before scene_city is read, and the city data is loaded before
		// the enter notification goes out. The city case of scene refresh and SCENE_MAP_ENTER both
		// use this path.
		SceneCity.scene_city.LoadData(data);
		MsgHandler.NotifyEnterSceneCity();
	}
	
	///<summary>
	/// 沙盘地图地点列表
	/// 返回沙盘地图中已探索过的地点状态
	/// </summary>
	private void HandleSandMapList(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CGetWorldMap resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CGetWorldMap>();
		for( int i = 0; i < resMsg.worldMapInfo.Count; i ++ )
		{
			// Each entry becomes a SandMapPoint with its ID and met flag and is registered through
			// the static AddSandMapPoint. One notification follows the whole list.
			Proto_JavaNet.WorldMapInfo mapObj = resMsg.worldMapInfo[ i ];
			int pointID = mapObj.id;
			bool isHave = mapObj.isMeet;
			SandMapPoint point = new SandMapPoint( pointID, isHave );
			SandMapPoint.AddSandMapPoint( point );		
		}
		Debug.Log ("###收到消息 获取沙盘地图列表 数量=" + resMsg.worldMapInfo.Count );
		MsgHandler.NotifySandMapPointList ();
	}
	
	/// <summary>
	/// 获取城市频道列表
	/// 返回场景分线列表
	/// </summary>
	private void HandleCityLineList(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CCityLineList resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CCityLineList>();
		SceneCity.scene_city.LoadLine(resMsg);
		Debug.Log ("###收到消息 获取城市频道列表");
		MsgHandler.NotifyCityLineList();
	}
	
	/// <summary>
	/// 进入交互场景
	/// </summary>
	private void HandleEnterCity(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CEnterMap resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CEnterMap>();
		Debug.Log ("###收到消息 进入交互场景");	
		// Entering an interactive scene uses the same city loading path as a city scene refresh.
		Common_HandleSceneCity(resMsg.data);
	}

	/// <summary>
	/// 推送玩家进入
	/// </summary>
	private void HandleMapPlayerIn(CNetRecvMsg msg)
	{
		// Player-in is dropped with an error log when no city scene exists, and this check runs
		// before deserializing.
		if(SceneCity.scene_city == null)
		{
			Debug.LogError("");
			return;
		}
		Proto_JavaNet.S2CMapNoticePlayerIn resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CMapNoticePlayerIn>();
		// NotifyAddGuild turns the player record into a GameGuild, which is then passed to the UI.
		GameGuild guild = SceneCity.scene_city.NotifyAddGuild(resMsg.player);
		Debug.Log ("###收到消息 推送玩家进入");
		MsgHandler.NotifyMapPlayerIn(guild);
	}
	
	/// <summary>
	/// 推送玩家离开
	/// </summary>
	private void HandleMapPlayerOut(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CMapNoticePlayerOut resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CMapNoticePlayerOut>();
		SceneCity.scene_city.NotifyDelGuild(resMsg.playerId);
		Debug.Log ("###收到消息 推送玩家离开 公会ID=" + resMsg.playerId);
		MsgHandler.NotifyMapPlayerOut();
	}	

	/// <summary>
	/// 地图玩家状态改变
	/// </summary>
	private void HandleMapPlayerChange(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CMapNoticePlayerChange resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CMapNoticePlayerChange>();
		// The whole change message is passed to the city object, and no UI callback follows.
		SceneCity.scene_city.NotifyPlayerChange(resMsg);
		Debug.Log ("###收到消息 地图玩家改变");
	}
	
	/// <summary>
	/// 生成队伍
	/// </summary>
	private void HandleTeamCreate(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CTeamUpdateAll resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CTeamUpdateAll>();
		// Every team handler logs and returns when no city scene exists, which skips both the city
		// update and its UI notification.
		if(SceneCity.scene_city == null)
		{
			Debug.LogError("");
			return;
		}
		//收集队伍成员信息
		SceneCity.scene_city.LoadTeam(resMsg.myTeam);
		Debug.Log ("###收到消息 队伍生成");
		MsgHandler.NotifyTeamCreate();
	}

	/// <summary>
	/// 队伍解散
	/// </summary>
	private void HandleTeamDisband(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CTeamDisband resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CTeamDisband>();
		if(SceneCity.scene_city == null)
		{
			Debug.LogError("");
			return;
		}
		SceneCity.scene_city.ClearTeam();
		Debug.Log ("###收到消息 队伍解散");
		// The raw disband type is cast to TeamDisbandType for the UI.
		MsgHandler.NotifyTeamDisband((TeamDisbandType)resMsg.type);
	}
	
	/// <summary>
	/// 队伍添加队员
	/// </summary>
	private void HandleTeamPlayerIn(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CTeamPlayerIn resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CTeamPlayerIn>();
		if(SceneCity.scene_city == null)
		{
			Debug.LogError("");
			return;
		}
		SceneCity.scene_city.NotifyTeamAddPlayer(resMsg.player);
		Debug.Log ("###收到消息 队伍添加队员：" + resMsg.player.name);
		MsgHandler.NotifyTeamPlayerIn();
	}
		
	/// <summary>
	/// 队伍移除队员
	/// </summary>
	private void HandleTeamPlayerOut(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CTeamPlayerOut resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CTeamPlayerOut>();
		if(SceneCity.scene_city == null)
		{
			Debug.LogError("");
			return;
		}
		SceneCity.scene_city.NotifyTeamDelPlayer(resMsg.playerId);		
		Debug.Log ("###收到消息 队伍移除队员：" + resMsg.playerId);
		MsgHandler.NotifyTeamPlayerOut();
	}
	
	/// <summary>
	/// 队伍队长改变
	/// </summary>
	private void HandleTeamLeaderChange(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CTeamUpdateCaptain resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CTeamUpdateCaptain>();
		if(SceneCity.scene_city == null)
		{
			Debug.LogError("");
			return;
		}
		SceneCity.scene_city.NotifyTeamLeaderChange(resMsg.playerId);
		Debug.Log ("###收到消息 队长改变：" + resMsg.playerId);
		MsgHandler.NotifyTeamLeaderChange();
	}
	
	/// <summary>
	/// 通知关卡信息
	/// </summary>
	private void HandleRaidList(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CTaskList resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CTaskList>();
		List<Proto_JavaNet.TaskObj> list = resMsg.tasks;
		List<Raid> resList = new List<Raid>();
		for(int i = 0; i < list.Count; i++)
		{
			Proto_JavaNet.TaskObj taskObj = list[i];
			// Raids are looked up by point ID and updated in place rather than created. Unknown
			// IDs are skipped with a warning.
			Raid temRaid = Raid.GetRaidByID(taskObj.pointsid);
			if(temRaid == null)
			{
				Debug.LogWarning("HandleRaidList() raid is null, raidId = " + taskObj.pointsid);
				continue;
			}
			temRaid.update(taskObj);
			resList.Add(temRaid);
		}
		// The log shows the received count, not the count passed on: 5 tasks with one unknown ID
		// log 5 and pass 4 raids.
		Debug.Log ("###收到消息 - 关卡列表 count =" + list.Count);
		MsgHandler.doRaidListResult(resList);
	}
	
	/// <summary>
	/// 进入狩猎任务
	/// </summary>
	private void HandleEnterHuntMission(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CEnterHunting resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CEnterHunting>();
		Debug.Log("###收到消息 - 进入狩猎任务结果 !!!!!! ");
		// DoHuntEnter builds the hunt data from the message. Search and update below share one UI
		// callback, each with its own builder method.
		MissionHuntData huntData = MissionHuntData.DoHuntEnter(resMsg);
		MsgHandler.doEnterHuntMissionResult(huntData);
	}

	/// <summary>
	/// 狩猎任务搜索
	/// </summary>
	private void HandleHuntMissionSearch(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CProbeHunting resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CProbeHunting>();
		Debug.Log("###收到消息 - 进行狩猎搜索结果 !!!!!! ");
		MissionHuntData huntData = MissionHuntData.DoHuntUpdateSearchData(resMsg);
		MsgHandler.doHuntMissionUpdateResult(huntData);
	}

	/// <summary>
	/// 狩猎任务信息刷新
	/// </summary>
	private void HandleHuntMissionUpdate(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CHuntUpdate resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CHuntUpdate>();
		Debug.Log("###收到消息 - 狩猎任务信息刷新 !!!!!! ");
		MissionHuntData huntData = MissionHuntData.DoHuntUpdate(resMsg);
		MsgHandler.doHuntMissionUpdateResult(huntData);
	}
	
	/// <summary>
	/// 成就列表
	/// </summary>
	private void HandleAchievementList(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CAchievementList resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CAchievementList>();
		List<Proto_JavaNet.AchievementObj> objList = resMsg.achievementks;
		List<Achievement> resList = new List<Achievement>();
		for(int i = 0; i < objList.Count; i++)
		{
			Proto_JavaNet.AchievementObj obj = objList[i];			
			// Each entry creates a new Achievement from its ID and fills it from the entry, in
			// received order.
			Achievement temAchi = Achievement.CreateAchievement(obj.id);
			temAchi.updateData(obj);
			resList.Add(temAchi);
		}
		Debug.Log ("###收到消息 - 成就列表 count =" + objList.Count);
		MsgHandler.doAchievementListResult(resList);
	}
	
	/// <summary>
	/// 领取成就奖励
	/// </summary>
	private void HandleAchiGetReward(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CAchievementReceive resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CAchievementReceive>();
		//已经领取成就
		List<Proto_JavaNet.AchievementObj> rewardAchiedList = resMsg.receivedAchievementks;
		// The claimed achievements and the ones offered next are built the same way into two
		// lists, which are passed to the UI together.
		List<Achievement> rewardAchiList = new List<Achievement>();
		for(int i = 0; i < rewardAchiedList.Count; i++)
		{
			Proto_JavaNet.AchievementObj obj = rewardAchiedList[i];			
			Achievement temAchi = Achievement.CreateAchievement(obj.id);
			temAchi.updateData(obj);
			rewardAchiList.Add(temAchi);
		}
		//可领取成就
		List<Proto_JavaNet.AchievementObj> newShowAchiedList = resMsg.nextAchievementks;
		List<Achievement> newShowAchiList = new List<Achievement>();
		for(int i = 0; i < newShowAchiedList.Count; i++)
		{
			Proto_JavaNet.AchievementObj obj = newShowAchiedList[i];			
			Achievement temAchi = Achievement.CreateAchievement(obj.id);
			temAchi.updateData(obj);
			newShowAchiList.Add(temAchi);
		}
		
		Debug.Log ("###收到消息 -  领取成就奖励, rewardAchiCount =" + rewardAchiedList.Count + ", newShowAchiCount = " + newShowAchiedList.Count);
		MsgHandler.doAchievementRewardResult(rewardAchiList, newShowAchiList);
	}
	
	/// <summary>
	/// 活动列表
	/// </summary>
	private void HandleActivityList(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CActivityList resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CActivityList>();
		List<Proto_JavaNet.ActivityObj> objList = resMsg.activitys;
		List<Activity> resList = new List<Activity>();
		for(int i = 0; i < objList.Count; i++)
		{
			Proto_JavaNet.ActivityObj obj = objList[i];			
			Activity temActivity = Activity.CreateActivity(obj.id);
			temActivity.updateData(obj);
			resList.Add(temActivity);
		}
		Debug.Log ("###收到消息 - 活动列表 count =" + objList.Count);
		MsgHandler.doActivityListResult(resList);
	}
		
	/// <summary>
	/// 领取活动奖励
	/// </summary>
	private void HandleActivityGetReward(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CActivityReceive resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CActivityReceive>();
		//成功后服务器下发的最新活动信息
		List<Activity> changedList = new List<Activity>();
		//原有活动列表
		List<Activity> activityList = Activity.GetActivityShowList();
		//领取活活动奖励后返回的活动data信息
		List<Proto_JavaNet.ActivityObj> objList = resMsg.activitys;
		// Unlike the activity list, a reward updates existing Activity objects found by ID instead
		// of creating them, and unknown IDs are skipped with a warning. The show list passed along
		// with them is fetched before these updates run.
		for(int i = 0; i < objList.Count; i++)
		{
			Proto_JavaNet.ActivityObj obj = objList[i];
			Activity temActivity = Activity.GetActivityByID(obj.id);
			if(temActivity == null)
			{
				Debug.LogWarning("HandleActivityGetReward() activity is null, id = " + obj.id);
				continue;
			}
			temActivity.updateData(obj);
			changedList.Add(temActivity);
		}
		Debug.Log ("###收到消息 -  领取活动奖励, num = " + objList.Count);
		MsgHandler.doActivityRewardResult(changedList, activityList);
	}
	
	/// <summary>
	/// 聊天————状态更新
	/// </summary>
	private void HandleChatStatusUpdate(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CChatResultMsg resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CChatResultMsg>();
		// Only the remaining chat count is read, and it is only logged.
		int leaveCount = resMsg.chatCount;
		Debug.Log ("###收到消息 -  聊天状态信息更新, leaveCount = " + leaveCount);
	}
	
	/// <summary>
	/// 新消息通知
	/// </summary>
	private void HandleChatMsg(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CChatCommonMsg resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CChatCommonMsg>();
		List<Proto_JavaNet.ChatMsgInfo> msgInfoList = resMsg.charMsgInfo;
		Debug.Log ("###收到消息 -  聊天广播, count = " + msgInfoList.Count);
		List<ChatMsg> retList = new List<ChatMsg>();
		for(int i = 0; i < msgInfoList.Count; i++)
		{
			Proto_JavaNet.ChatMsgInfo temMsgInfo = msgInfoList[i];
			// Null entries are skipped. Every other entry is registered through
			// ChatMsg.AddChatMsg, and the returned messages go to the UI in order.
			if(temMsgInfo == null)
			{
				continue;
			}
			ChatMsg tem = ChatMsg.AddChatMsg(temMsgInfo);
			retList.Add(tem);
		}
		MsgHandler.doChatReciveNotify(retList);
	}
	
	/// <summary>
	/// 获取好友列表
	/// </summary>
	private void HandleGetFriendList(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CGetFriendList resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CGetFriendList>();
		List<GameGuild> resList = new List<GameGuild>();
		List<Proto_JavaNet.FriendInfo> retList = resMsg.friends;
		int maxFriendNum = resMsg.maxFriendNum;
		// The friend limit is stored in the static Friend.maxFriendNum before the list is built.
		// The search handler below leaves it unchanged.
		Friend.maxFriendNum = maxFriendNum;
		for(int i = 0; i < retList.Count; i++)
		{
			Proto_JavaNet.FriendInfo info = retList[i];
			GameGuild friend = Friend.CreateFriend(info);
			resList.Add(friend);
		}
		Debug.Log ("###收到消息 -  获取好友列表, 好友数量 = " + resList.Count +", 好友上限人数 = " + maxFriendNum);
		MsgHandler.DoGetFriendListResult(resList);
	}
	
	/// <summary>
	/// 搜索好友
	/// </summary>
	private void HandleSearchFriendList(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CFindFriendList resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CFindFriendList>();
		List<GameGuild> resList = new List<GameGuild>();
		List<Proto_JavaNet.FriendInfo> retList = resMsg.friends;
		for(int i = 0; i < retList.Count; i++)
		{
			Proto_JavaNet.FriendInfo info = retList[i];
			GameGuild friend = Friend.CreateFriend(info);
			resList.Add(friend);
		}
		Debug.Log ("###收到消息 -  搜索好友, 搜索结果数量 = " + resList.Count);
		MsgHandler.DoSearchFriendListResult(resList);
	}
	
	/// <summary>
	/// 提交挂售商品
	/// </summary>
	private void HandleSubmitSellGoods(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CSellSubmit resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CSellSubmit>();
		List<Goods> resList = new List<Goods>();
		List<Proto_JavaNet.Goods> retList = resMsg.goodsList;
		for(int i = 0; i < retList.Count; i++)
		{
			// Each received goods record becomes a Goods through Goods.CreateGoods. The exchange
			// handlers below differ only in message type and callback.
			Goods goods = Goods.CreateGoods(retList[i]);
			resList.Add(goods);
		}
		Debug.Log ("###收到消息 -  提交挂售商品，挂售商品数量 = " + resList.Count);
		MsgHandler.DoSubmitSellGoodsResult(resList);
	}
	
	/// <summary>
	/// 查找我的挂售商品
	/// </summary>
	private void HandleFindMySellGoods(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CSellMyList resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CSellMyList>();
		List<Goods> resList = new List<Goods>();
		List<Proto_JavaNet.Goods> retList = resMsg.goodsList;
		for(int i = 0; i < retList.Count; i++)
		{
			Goods goods = Goods.CreateGoods(retList[i]);
			resList.Add(goods);
		}
		Debug.Log ("###收到消息 -  查找我的挂售商品，挂售商品数量 = " + resList.Count);
		MsgHandler.DoFindMySellGoodsResult(resList);
	}
		
	/// <summary>
	/// 通过id查找挂售商品
	/// </summary>
	private void HandleFindSellGoodsById(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CFindGoodsById resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CFindGoodsById>();
		Proto_JavaNet.Goods goodsRet = resMsg.goods;
		Goods goods = Goods.CreateGoods(goodsRet);
		Debug.Log ("###收到消息 -  通过id查找挂售商品");
		MsgHandler.DoFindSellGoodsByIdResult(goods);
	}
	
	/// <summary>
	/// 查找挂售商品
	/// </summary>
	private void HandleFindSellGoods(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CFindGoods resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CFindGoods>();
		List<Goods> resList = new List<Goods>();
		List<Proto_JavaNet.Goods> retList = resMsg.goodsList;
		// allCount is passed separately from the list, so it can differ from resList.Count.
		int allCount = resMsg.allCount;
		for(int i = 0; i < retList.Count; i++)
		{
			Goods goods = Goods.CreateGoods(retList[i]);
			resList.Add(goods);
		}
		Debug.Log ("###收到消息 -  查找挂售商品，挂售商品数量 = " + resList.Count);
		MsgHandler.DoFindSellGoodsResult(allCount, resList);
	}
		
	/// <summary>
	/// 获取物品的参考价格
	/// </summary>
	private void HandleGetPurchasePrice(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CGetPurchasePrice resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CGetPurchasePrice>();
		int price = resMsg.price;
		Debug.Log ("###收到消息 -  获取物品的参考价格");
		MsgHandler.DoGetPurchasePriceResult(price);
	}
		
	/// <summary>
	/// 提交求购订单
	/// </summary>
	private void HandleSubmitOrders(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2COrderSubmit resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2COrderSubmit>();
		List<Order> resList = new List<Order>();
		List<Proto_JavaNet.PurchaseOrder> retList = resMsg.orders;
		for(int i = 0; i < retList.Count; i++)
		{
			Order order = Order.CreateOrder(retList[i]);
			resList.Add(order);
		}
		Debug.Log ("###收到消息 -  提交求购订单。订单数量:" + resList.Count);
		MsgHandler.DoSubmitOrderResult(resList);
	}
		
	/// <summary>
	/// 查找我的求购订单
	/// </summary>
	private void HandleFindMyOrders(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2COrderMyList resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2COrderMyList>();
		List<Order> resList = new List<Order>();
		List<Proto_JavaNet.PurchaseOrder> retList = resMsg.orders;
		for(int i = 0; i < retList.Count; i++)
		{
			Order order = Order.CreateOrder(retList[i]);
			resList.Add(order);
		}
		Debug.Log ("###收到消息 -  查找我的求购订单。订单数量：" + resList.Count);
		MsgHandler.DoFindMyOrderResult(resList);
	}
	
	/// <summary>
	/// 查找求购订单
	/// </summary>
	private void HandleFindOrders(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CFindOrder resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CFindOrder>();
		List<Order> resList = new List<Order>();
		List<Proto_JavaNet.PurchaseOrder> retList = resMsg.orders;
		// As with goods, allCount is passed alongside the built list and may differ from its
		// count.
		int allCount = resMsg.allCount;
		for(int i = 0; i < retList.Count; i++)
		{
			Order order = Order.CreateOrder(retList[i]);
			resList.Add(order);
		}
		Debug.Log ("###收到消息 -  查找求购订单" + resList.Count);
		MsgHandler.DoFindOrdersResult(allCount, resList);
	}
		
	/// <summary>
	/// 通过id查找求购订单
	/// </summary>
	private void HandleFindOrdersById(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CFindOrderById resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CFindOrderById>();
		Proto_JavaNet.PurchaseOrder orderRet = resMsg.order;
		// A single order record becomes one Order for the UI.
		Order order = Order.CreateOrder(orderRet);
		Debug.Log ("###收到消息 -  通过id查找订单信息");
		MsgHandler.DoFindOrderByIdResult(order);
	}
		
	/// <summary>
	/// 获取交易物品列表
	/// </summary>
	private void HandleFindStallGoodsList(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CStallGoodsList resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CStallGoodsList>();
		List<Proto_JavaNet.StallGoods> goodsList = resMsg.goodsList;
		List<StallGoods> resList = new List<StallGoods>();
		for(int i = 0; i < goodsList.Count; i++)
		{
			// Stall goods and sell logs are built with new and updateData rather than a factory
			// method.
			StallGoods temGoods = new StallGoods();
			temGoods.updateData(goodsList[i]);
			resList.Add(temGoods);
		}
		Debug.Log ("###收到消息 -  获得摆摊物品列表。列表总数:" + resList.Count);
		MsgHandler.DoFindStallGoodsListResult(resList);
	}
		
	/// <summary>
	/// 获取自己摆摊的交易记录
	/// </summary>
	private void HandleStallGetLog(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CStallGetLog resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CStallGetLog>();
		List<SellLog> resList = new List<SellLog>();
		List<Proto_JavaNet.StallSellLog> logList = resMsg.logs;
		for(int i = 0; i < logList.Count; i++)
		{
			SellLog temLog = new SellLog();
			temLog.updateData(logList[i]);
			resList.Add(temLog);
		}
		Debug.Log ("###收到消息 -  获得自己摆摊的交易记录。交易记录条数: " + resList.Count);
		MsgHandler.DoStallGetLogResult(resList);
	}
		
	/// <summary>
	/// 结束摆摊
	/// </summary>
	private void HandleStallEnd(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CStallEnd resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CStallEnd>();
		// The stall totals come from allMoney1 and allSellCount, and the UI receives the count
		// first and the money second.
		int sellMoney = resMsg.allMoney1;
		int sellCount = resMsg.allSellCount;
		Debug.Log ("###收到消息 -  结束摆摊。卖出商品总数: " + sellCount + ", 卖出商品总金额: " + sellMoney);
		MsgHandler.DoStallEndResult(sellCount, sellMoney);
	}
	
	/// <summary>
	/// 物品被购买的交易通知
	/// </summary>
	private void HandleStallGoodsWasBoughtNotify(CNetRecvMsg msg)
	{
		// This handler is registered under a literal ID. It builds one sell-log entry and passes
		// it on with the isOver flag and the totals from the same message.
		Proto_JavaNet.S2CStallNotice resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CStallNotice>();
		SellLog log = new SellLog();
		log.updateData(resMsg.log);
		bool isOver = resMsg.isOver;
		int allCount = resMsg.allSellCount;
		int allPrice = resMsg.allMoney1;
		Debug.Log ("###收到消息 -  物品被购买的交易通知。 买家名: " + log.PlayerName + ", 总金额: " + allPrice);
		MsgHandler.DoStallGoodsBoughtNotify(log, isOver, allCount, allPrice);
	}
		
	/// <summary>
	/// 进入竞技场
	/// </summary>
	private void HandleEnterArena(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CEnterColiseum resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CEnterColiseum>();
		// UpdateArenaData and UpdateRankData build the arena data passed to the UI from the enter
		// and rank messages.
		ArenaData arenaDataTem = ArenaData.UpdateArenaData(resMsg);
		MsgHandler.doEnterArenaResult(arenaDataTem);
	}
		
	/// <summary>
	/// 竞技场排行榜
	/// </summary>
	private void HandleArenaRankList(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CEnterColiseumRank resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CEnterColiseumRank>();
		ArenaData arenaDataTem = ArenaData.UpdateRankData(resMsg);		
		MsgHandler.doGetArenaRankListResult(arenaDataTem);
	}
	
	/// <summary>
	/// 查找邮件列表信息
	/// </summary>
	private void HandleFindMailList(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CMailList resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CMailList>();
		// allCount and newCount come from the message itself and are passed along with the built
		// mail list.
		int allCount = resMsg.allCount;
		int newCount = resMsg.newCount;
		List<Proto_JavaNet.MailBase> retList = resMsg.mails;
		List<MailBase> resList = new List<MailBase>();
		for(int i = 0; i < retList.Count; i ++)
		{
			MailBase mail = new MailBase();
			mail.updateData(retList[i]);
			resList.Add(mail);
		}
		Debug.Log ("###收到消息 -  查找邮件列表。");
		MsgHandler.DoFindMailListResult(allCount, resList, newCount);
	}
	
	/// <summary>
	/// 获取邮件详情（读取邮件）
	/// </summary>
	private void HandleGetMailDetail(CNetRecvMsg msg)
	{
		Debug.Log ("###收到消息 - 获取邮件详情（读取邮件）。");
		Proto_JavaNet.S2CReadMail resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CReadMail>();
		// The full mail is filled from the read reply in one updateData call.
		Mail mail = new Mail();
		mail.updateData(resMsg);
		MsgHandler.DoGetMailDetailResult(mail);
	}
	
	/// <summary>
	/// 新邮件到达通知
	/// </summary>
	private void HandleNewMailNotify(CNetRecvMsg msg)
	{
		Debug.Log ("###收到消息 - 新邮件到达通知。");
		Proto_JavaNet.S2CNewMailNotice resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CNewMailNotice>();
		// Only the new mail's id and sender name are passed on; the mail itself is not fetched
		// here.
		MsgHandler.DoNewMailNotifyResult(resMsg.id, resMsg.senderName);
	}
	
	/// <summary>
	/// 按类型批量提取附件
	/// </summary>
	private void HandleExtractAttachmentByType(CNetRecvMsg msg)
	{
		Debug.Log ("###收到消息 - 按类型批量提取附件。");
		Proto_JavaNet.S2CExtractAttachmentByType resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CExtractAttachmentByType>();		
		int giveMoney1 = resMsg.giveMoney1;
		int giveMoney2 = resMsg.giveMoney2;
		int giveMoney3 = resMsg.giveMoney3;
		int giveElite = resMsg.giveElite;
		int givePrestige = resMsg.givePrestige;
		List<Proto_JavaNet.MailItem> mailItemList = resMsg.items;
		List<ActorItem> itemList = new List<ActorItem>();
		for(int i=0; i<mailItemList.Count; i++)
		{
			// Attachment items are plain ActorItems with only ItemID and Count set, not items made
			// through ActorItem.CreateItem. They go to the UI with the currency amounts and mail
			// IDs.
			ActorItem item = new ActorItem();
			item.ItemID = mailItemList[i].itemModelId;
			item.Count = mailItemList[i].itemCount;
			itemList.Add(item);
		}
		MsgHandler.DoExtractAttachmentByType(resMsg.ids, giveMoney1, giveMoney2, giveMoney3, giveElite, givePrestige, itemList);
	}
	
	/// <summary>
	/// 获取邮件数量
	/// </summary>
	private void HandleGetMailNum(CNetRecvMsg msg)
	{
		Debug.Log ("###收到消息 - 获取邮件状态，数量。");
		Proto_JavaNet.S2CMailGetNum resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CMailGetNum>();
		Dictionary<e_type_MAIL, MailStatusNum> retDic = new Dictionary<e_type_MAIL, MailStatusNum>();
		for(int i = 0; i < resMsg.nums.Count; i ++)
		{
			MailStatusNum statusNum = MailStatusNum.CreateMailStatusNum(resMsg.nums[i]);
			// An entry whose MailType was already seen is summed into the first entry for that
			// type instead of being added again. Example: two entries of one type with new 1/all 3
			// and new 2/all 4 leave one entry with new 3/all 7.
			if(retDic.ContainsKey(statusNum.MailType))
			{
				// The sums are written onto the first MailStatusNum object itself, which is the
				// one stored in the dictionary.
				retDic[statusNum.MailType].NewNum += statusNum.NewNum;
				retDic[statusNum.MailType].AllNum += statusNum.AllNum;
			}
			else
			{
				retDic.Add(statusNum.MailType, statusNum);
			}
		}
		MsgHandler.DoGetMailNumResult(retDic);
	}
	
	/// <summary>
	/// 查询官衔信息
	/// </summary>
	private void HandleGetCountryMemberInfo(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CCountryMemberInfo resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CCountryMemberInfo>();
		// CountryMember and Country objects are built from the whole reply by their factory
		// methods.
		CountryMember countryMemberInfo = CountryMember.CreateCountryMember(resMsg);
		MsgHandler.DoGetCountryMemberResult(countryMemberInfo);
	}
	
	/// <summary>
	/// 查询国家信息
	/// </summary>
	private void HandleGetCountryInfo(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CCountryInfo resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CCountryInfo>();
		Country countryInfo = Country.CreateCountry(resMsg);
		MsgHandler.DoGetCountryResult(countryInfo);
	}
		
	/// <summary>
	/// 推送系统通知
	/// </summary>
	private void HandlePushNotice(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CNoticeInfo resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CNoticeInfo>();
		// type and title are only logged; the box shows only the text.
		e_tyep_NoticeMsg type = (e_tyep_NoticeMsg)resMsg.type;
		string text = resMsg.contentl;
		string title = resMsg.title;		
		Debug.Log ("###收到消息 -  推送系统通知, type = " + type + ", text = " + text + ", title = " + title);
		MessageBox msgBox = new MessageBox();
		msgBox.Show(text);
	}
		
	/// <summary>
	/// 推送系统通知弹出选择框
	/// </summary>
	private void HandlePushMessageBoxNotify(CNetRecvMsg msg)
    {
        Proto_JavaNet.S2CMessageBox resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CMessageBox>();
		Debug.Log("###收到消息 推送系统通知弹出选择框" + 
			" 消息内容：" + resMsg.contentl +
			" 选择项个数：" + resMsg.optionsList.Count +
			" 消息id：" + resMsg.id);
		// The message options and id are carried to the UI in a PushMessage built from the reply.
		PushMessage pushMessage = PushMessage.CreatePushMessage(resMsg);
		MsgHandler.NotifyPushMessageBox(pushMessage);
    }	
	
    //--------------------------------------------------------
    //---------  物品系统---------------
	/// <summary>
	/// 物品仓库分页物品数据
	/// </summary>
	private void HandleItemStoreList(CNetRecvMsg msg)
	{
		// Appends one page of bag items to the guild. doQuestStoreItemList receives only this
		// page's size, not a running total.
		Proto_JavaNet.S2CItemList resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CItemList>();
		List<Proto_JavaNet.Item> itemList = resMsg.items;
		int curCount = itemList.Count;
		for(int i = 0; i < curCount; i++)
		{
			Proto_JavaNet.Item item = itemList[i];
			ActorItem	temItem = ActorItem.CreateItem();
			temItem.UpdateAttributeByJava(item);
			GameWorld.MyGuild.AddItem(temItem);
		}
		Debug.Log ("###收到消息 物品仓库分页物品数据: count = " + curCount);
		MsgHandler.doQuestStoreItemList(curCount);
	}
	
	/// <summary>
	/// 物品数据更新
	/// </summary>
	private void HandleItemUpdate(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CItemUpdate resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CItemUpdate>();
		List<Proto_JavaNet.Item> itemList = resMsg.items;
		for(int i = 0; i < itemList.Count; i++)
		{
			Proto_JavaNet.Item item = itemList[i];
			// Only items the guild already holds are updated, found by item ID. An unknown ID logs
			// an error and is skipped, so updates never create items; adding is done by
			// HandleItemAdd.
			ActorItem tem = GameWorld.MyGuild.GetItem(item.id);
			if (tem == null)
			{
				Debug.LogError("HandleItemUpdate() item is null, indexID = " + item.id);
				continue;	
			}			
			tem.UpdateAttributeByJava(item);
		}
		Debug.Log ("###收到消息  物品更新 count = " + itemList.Count);
	}
	
	/// <summary>
	/// 删除物品
	/// </summary>
	private void HandleItemDelete(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CItemDelete resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CItemDelete>();
		List<long> indexIDList = resMsg.deleteIds;
		for(int i = 0; i < indexIDList.Count; i++)
		{
			long indexID = indexIDList[i];
			// Each ID is passed to DeleteItem as is, without checking here that the item exists.
			GameWorld.MyGuild.DeleteItem(indexID);
		}		
		Debug.Log ("###收到消息  删除物品 count = " + indexIDList.Count);
	}

	/// <summary>
	/// 增加物品
	/// </summary>
	private void HandleItemAdd(CNetRecvMsg msg)
	{
		// This handler is registered under a literal ID. Each added item is created and filled the
		// same way as bag items.
		Proto_JavaNet.S2CItemAdd resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CItemAdd>();
		List<Proto_JavaNet.Item> itemList = resMsg.items;
		for(int i = 0; i < itemList.Count; i++)
		{
			Proto_JavaNet.Item item = itemList[i];
			ActorItem	temItem = ActorItem.CreateItem();
			temItem.UpdateAttributeByJava(item);
			GameWorld.MyGuild.AddItem(temItem);
		}		
		Debug.Log ("###收到消息  添加物品 item add count = " + itemList.Count);
	}		

	/// <summary>
	/// 装备强化
	/// </summary>
	private void HandleItemIntensifyResult(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CItemStrengthen resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CItemStrengthen>();
		List<long> itemIDList = resMsg.itemId;
		bool isToMaxLevel = resMsg.isToMaxLevel;
		string idinfo = string.Empty;
		for(int i = 0; i < itemIDList.Count; i++)
		{
			// The ID list is built with a leading comma; for example, IDs 11 and 12 give ",11,12".
			idinfo += ("," + itemIDList[i]);						
		}
		Debug.Log ("###收到消息  装备强化，成功的物品 = (" +  idinfo + "), 是否一键强化 = " + isToMaxLevel);
		if(isToMaxLevel)
		{
			MsgHandler.doItemIntensifyResult();
		}
		else
		{
			MsgHandler.doItemIntensifyResult();
		}
	}
	
	/// <summary>
	/// 装备镶嵌
	/// </summary>
	private void HandleItemInlayResult(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CItemInlay resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CItemInlay>();
		long itemID = resMsg.itemId;
		// isSuccess is only logged, and the UI callback takes no arguments.
		bool success = resMsg.isSuccess;		
		Debug.Log ("###收到消息  装备镶嵌 itemIndexID = " + itemID + ", isSuccess = " + success);
		MsgHandler.doItemInlayResult();
	}

	/// <summary>
	/// 进入物品商店
	/// </summary>
	private void HandleEnterItemShop(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CShopList resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CShopList>();
		List<Proto_JavaNet.ShopItem> itemList = resMsg.items;
		List<ShopItem> resShopItemList = new List<ShopItem>();
		for(int i = 0; i < itemList.Count; i++)
		{
			Proto_JavaNet.ShopItem temItem = itemList[i];
			// Null shop entries are skipped; the rest become ShopItems in received order.
			if(temItem == null)
			{
				continue;
			}
			ShopItem tem = new ShopItem();
			tem.updateData(temItem);
			resShopItemList.Add(tem);
		}
		// The shop ID, goodwill and refresh time are passed to the UI in a separate ShopData
		// alongside the item list.
		ShopData temData = new ShopData();
		temData.shopId = resMsg.shopId;
		temData.goodwill = resMsg.goodwill;
		temData.refurbishIimeSec = resMsg.refurbishIimeSec;
		Debug.Log ("###收到消息  打开物品商店 itemList.count = " + itemList.Count + ",shopId = " + temData.shopId + ",goodwill = " + temData.goodwill + ",refurbishIimeSec =" + temData.refurbishIimeSec);
		MsgHandler.doShopItemListResult(resShopItemList, temData);
	}
		
	/// <summary>
	/// 商店物品购买处理
	/// </summary>
	private void HandleShopItemBuy(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CShopBuy resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CShopBuy>();
		int shopId = resMsg.shopId;
		int itemID = resMsg.itemId;
		int totalNow = resMsg.totalNow;
		int personalNow = resMsg.personalNow;
		int goodWill = resMsg.goodwill;
		ShopGoodWillRewardShow temReward = new ShopGoodWillRewardShow();
		// Without a goodwill object, the reward keeps its default money values.
		if (resMsg.goodWillObj != null)
		{
			temReward.money1 = resMsg.goodWillObj.money1;
			temReward.money2 = resMsg.goodWillObj.money2;
			temReward.money3 = resMsg.goodWillObj.money3;		
		}
		// The purchased item's total and personal counts are updated only if it is found by ID;
		// the UI callback runs either way.
		ShopItem temItem = ShopItem.GetItemByID(itemID);
		if (temItem != null)
		{
			temItem.TotalNow = totalNow;
			temItem.PersonalNow = personalNow;
		}
		
		Debug.Log ("###收到消息  购买商店物品 shopId = " + shopId + ", itemID = " + itemID + ", totalNow = " + totalNow + ",personalNow = "+ personalNow +",goodWill="+ goodWill);
		MsgHandler.doShopItemBuyResult(goodWill, temReward);		
	}
			
	/// <summary>
	/// 刷新商店物品
	/// </summary>
	private void HandleShopItemRefresh(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CShopItemRefresh resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CShopItemRefresh>();
		int shopId = resMsg.shopId;
		int itemID = resMsg.itemId;
		int totalNow = resMsg.totalNow;
		// Refresh updates only the total count. The looked-up item is passed to the UI even when
		// the lookup returned null.
		ShopItem temItem = ShopItem.GetItemByID(itemID);
		if (temItem != null)
		{
			temItem.TotalNow = totalNow;
		}
		Debug.Log ("###收到消息  购买商店物品 shopId = " + shopId + ", itemID = " + itemID + ", totalNow = " + totalNow);
		MsgHandler.doShopItemRefreshResult(temItem);
	}

	/// <summary>
	/// 战场数据通用处理
	/// </summary>
	private void Common_HandleBattleData(Proto_JavaNet.BattleData data, Proto_JavaNet.CmdCode cmd)
	{
		// Builds a battle from battle data, and the order matters. CreateBattle comes first
		// because GlobalBattle is read right after it. The group ID is set from the fighter list
		// before AddFightObjToBattle adds actors, and the scene switch is requested last.
		int taskID = data.taskId;
		int battleType = data.battleType;
		List<Proto_JavaNet.FightObj> fightObjList = data.fightObjs;
		Debug.LogWarning("战斗开始数据: 关卡ID=" + taskID + " 参战人数=" + fightObjList.Count);
		// battleType is cast to BattleType, and taskID is also passed to EnterBattleScene.
		GameWorld.CreateBattle((BattleType)battleType, taskID);
		GameWorld.GlobalBattle.InitParam(data.publicDataSender, data.battleLeftTime);
		GameWorld.GlobalBattle.SetMyBattleGroupID (fightObjList);
		AddFightObjToBattle(cmd, fightObjList);	
		MsgHandler.EnterBattleScene(taskID);
	}
		
	private void AddFightObjToBattle(Proto_JavaNet.CmdCode cmd, List<Proto_JavaNet.FightObj> fightPlayerList)
	{
		// A null list does nothing, and an empty list simply adds no actors.
		if (fightPlayerList == null)
		{
            return;
        }
		for (int i = 0; i < fightPlayerList.Count; i++)
		{			
			Proto_JavaNet.FightObj rData = fightPlayerList[i];
			ACTOR_TYPE roleType = rData.target.type;
			int roleID = rData.target.id;
			long guildID = rData.target.guildId;
			int groupID = rData.target.groupId;
			Debug.Log("  ------->创建战场角色 roleID=" + roleID + " roleType=" + roleType + " guildID=" + guildID + " groupID=" + groupID);
			GameActor actor = null;
			// A fighter of player type whose guild ID equals MyGuild.GlobalID reuses the existing
			// guild hero, so fight state attaches to that hero. Every other fighter, monsters
			// included, is created new. Example: a player entry with our guild ID and id 7 gives
			// hero 7 from the guild.
			if((roleType == ACTOR_TYPE.TYPE_PLAYER) && (GameWorld.MyGuild.GlobalID == guildID))
			{
				actor = GameWorld.MyGuild.GetHeroByRoleId (roleID);
			}
			else
			{
				actor = GameActor.CreateGameActor(roleType);
			}
			// A local hero missing from the guild leaves actor null and is skipped with an error.
			if(actor == null)
			{
				Debug.LogError("roleType=" + roleType + " roleID=" + roleID + " guildID=" + guildID);
				continue;
			}
            // The fight object is created before fight attributes are applied, and InitParam runs
            // last. The actor is then added to the battle under its type and shown in the UI.
            actor.CreateGameFight();
            actor.UpdateFightAttribute(rData, cmd);
            actor.InitParam();
			GameWorld.GlobalBattle.AddGameActorByType (roleType, actor);
			//通知UI添加战场角色
			MsgHandler.NotifyRoleAddToScene(actor);
		}
	}
	
	/// <summary>
	/// 进入任务关卡战场
	/// </summary>
	private void HandleEnterRoom(CNetRecvMsg msg)
	{
		// Both battle-enter messages use the same setup; they differ only in the command code
		// passed on to the fighters.
		Proto_JavaNet.S2CEnterRoomNotify resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CEnterRoomNotify>();
		Debug.LogWarning ("###收到消息 - 进入任务关卡战场!");
		Common_HandleBattleData(resMsg.battleData, Proto_JavaNet.CmdCode.BATTLE_ENTER_ROOM);
	}
	
	/// <summary>
	/// 进入特定战场
	/// </summary>
	private void HandleEnterBattle(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CEnterBattleNotify resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CEnterBattleNotify>();
		Debug.LogWarning ("###收到消息 - 进入特定战场!");
		Common_HandleBattleData(resMsg.battleData, Proto_JavaNet.CmdCode.BATTLE_ENTER_BATTLE);
	}
	
	/// <summary>
	/// 玩家加载完成
	/// </summary>
	private void HandleBattleLoadNotify(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CBattleLoadFinishNotify resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CBattleLoadFinishNotify>();
		List<int> idList = resMsg.roleId;
		// The loaded role IDs are only logged, each followed by a comma, as in "1,2,"; nothing
		// else happens.
		string idinfo = string.Empty;
		for(int i = 0; i < idList.Count; i++)
		{
			long roleId = idList[i];
			idinfo += (roleId + ",");		
		}
		Debug.LogWarning ("###收到消息 - 战场玩家(" + idinfo +")加载完毕!  暂不处理!");
	}
	
	/// <summary>
	/// 战斗开始
	/// </summary>
	private void HandleBattleStartNotify(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CBattleStartNotify resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CBattleStartNotify>();
		// Starts the battle held in GlobalBattle; the message content is not read.
		GameWorld.GlobalBattle.DoStart();
		Debug.LogWarning ("###收到消息 - 战斗开始!");
	}
	
	/// <summary>
	/// 战斗期间加入的怪物或者队友
	/// </summary>
	private void HandleBattleRoleEnterNotify(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CNewEnterNotify resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CNewEnterNotify>();
		List<Proto_JavaNet.FightObj> fightList = resMsg.fightObjs;
		Debug.LogWarning ("###收到消息 - 战斗期间加入的怪物或者队友 num=" + fightList.Count);
		// Joining fighters are added to the existing battle, and no new battle is created.
		AddFightObjToBattle(Proto_JavaNet.CmdCode.BATTLE_ROLE_ENTER, fightList);
	}
	
	/// <summary>
	/// 怪物或队友属性更新
	/// </summary>
	private void HandleBattleAttributeUpdate(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CAttritubeNotify resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CAttritubeNotify>();
		List<Proto_JavaNet.FightObj> fightDataList = resMsg.fightObjs;
		Debug.Log ("###收到消息 - 战场角色属性更新 数量=" + fightDataList.Count);
		for (int i = 0; i < fightDataList.Count; i++)
		{
			Proto_JavaNet.FightObj fData = fightDataList[i];
			// Fighters are matched by target, and unknown ones are skipped silently. Each updated
			// actor triggers its own UI refresh.
			GameActor actor = GameWorld.GlobalBattle.GetGameActorByTarget(fData.target);
			if(actor == null)
			{
				continue;
			}
			actor.UpdateFightAttribute(fData, Proto_JavaNet.CmdCode.BATTLE_ATTRITUBE);
			//通知UI刷新角色属性
			MsgHandler.doRoleAttrUpdate(actor);
		}
	}

	/// <summary>
	/// 怪物或队友技能起手
	/// </summary>
	private void HandleSkillStart(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CSkillNotify resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CSkillNotify>();
		// The skill start is converted into SingHandleData and passed to the UI; no battle state
		// changes here.
		SingHandleData data = SingHandleData.parseProtoData_java(resMsg);
		Debug.LogWarning ("###收到消息 - 怪物或队友技能起手 roldID=" + resMsg.target.type + " skillId=" + resMsg.skillId + " skillLevel="+ resMsg.skillLv + " point=" + resMsg.point+ " angle=" + resMsg.angle);
		MsgHandler.doAttackSingResult(data);
	}
		
	/// <summary>
	/// 战场Buff
	/// </summary>
	private void HandleBattleBuff(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CBuff resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CBuff>();
		// A buff on an unknown target is dropped before anything is logged or notified. The
		// attacker lookup may return null, and that null is passed on.
		GameActor actor = GameWorld.GlobalBattle.GetGameActorByTarget(resMsg.target);
		if(actor == null)
		{
			return;
		}
		// Timed states store an absolute end time: the current clock value plus the duration.
		// Example: clock 100000 with duration 3000 gives an end time of 103000.
		long curTimeTick = Utility.CurrentTimeMillis;
		GameActor gAttacker = GameWorld.GlobalBattle.GetGameActorByTarget(resMsg.attacker);
		e_type_buff type = (e_type_buff) resMsg.buffType;
		switch (type)
		{
			// Immune needs no state change, so only the log and notification below run.
			case e_type_buff.buffType_immune: //免疫异常
			break;
			case e_type_buff.buffType_paralysis: //麻痹				
				actor.FightGameObj.IsParalysis = true;
				actor.FightGameObj.time_paralysis = curTimeTick + resMsg.duration;
			break;
			// Frozen and poison also set the actor's move speed from the message's speed field.
			case e_type_buff.buffType_frozen: //冰冻
				actor.FightGameObj.IsFrozen = true;
				actor.FightGameObj.time_forzen = curTimeTick + resMsg.duration;
				actor.MoveSpeed = resMsg.speed;
			break;
			case e_type_buff.buffType_burning: //灼烧
				actor.FightGameObj.IsBurning = true;
				actor.FightGameObj.time_burning = curTimeTick + resMsg.duration;
			break;
			case e_type_buff.buffType_poison: //中毒
				actor.FightGameObj.IsPosion = true;
				actor.FightGameObj.time_posion = curTimeTick + resMsg.duration;
				actor.MoveSpeed = resMsg.speed;
			break;
			case e_type_buff.buffType_stiff: //僵直			
				// Stiffness is applied only to a living actor, and its end time reads the clock
				// again instead of using curTimeTick. Hurt state and AI are cleared only when
				// IsStiff reports true after the new values are set.
				if (!actor.IsDie)
				{
                    actor.FightGameObj.stiff_type = resMsg.stiffType;
                    actor.FightGameObj.time_stiff = Utility.CurrentTimeMillis + resMsg.duration;
					if(actor.FightGameObj.IsStiff)
					{
						actor.ClearHurtState();
						actor.ForceStopAIState();
					}
				}
			break;
			case e_type_buff.buffType_add_atk:
			case e_type_buff.buffType_add_def:
			case e_type_buff.buffType_add_critical_per:
			case e_type_buff.buffType_add_toughness:
				// Stat buffs are stored as Buff objects, with the message's speed field passed as
				// the second Buff argument.
				actor.FightGameObj.AddBuff(new Buff(type, resMsg.speed, resMsg.duration));
				break;
			default:
				// Any other buff type logs an error, but the log and notification below still run.
				Debug.LogError("其它状态未处理");
			break;
		}
		Debug.LogWarning("###收到消息 - 战场Buff RoleType=" + actor.RoleType + " buffType=" + type + " stiffType=" + resMsg.stiffType + " duration="+ resMsg.duration +" speed=" + resMsg.speed + " time=" + Time.time);		
		MsgHandler.NotifyBattleBuff(actor, gAttacker);
	}
	
	/// <summary>	
	/// 美术帧命中对象
	/// </summary>
	private void HandleAnimationDamageNotify(CNetRecvMsg msg)
	{
		// Animation-frame damage goes through DoAnimationDamageNotify, which HandleBulletHit also
		// uses.
		Proto_JavaNet.S2CAnimationDamageNotify resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CAnimationDamageNotify>();
		List<Proto_JavaNet.FightViewObj> fightList = resMsg.fightViewObjs;
		Debug.LogWarning ("###收到消息 - 伤害动画包 命中对象Count=" + fightList.Count);
		DoAnimationDamageNotify(fightList);
	}
		
	private void DoAnimationDamageNotify(List<Proto_JavaNet.FightViewObj> list)
	{
		// Converts the hit list into one AttackHandleData and sends it to the UI.
		AttackHandleData data = AttackHandleData.parseProtoData_java(list);
		MsgHandler.NotifyAnimationDamage(data);
	}
	
	/// <summary>
	/// 怪物转方向
	/// </summary>
	private void HandleActorTurnDir(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CTurnNotify resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CTurnNotify>();
		GameActor actor = GameWorld.GlobalBattle.GetGameActorByTarget(resMsg.target);		
		if(actor == null)
		{
			Debug.LogError("");
			return;
		}
		int angle = resMsg.angle;
		// The position is wrapped in a ServerPoint; the actor, angle, point and speed go to the UI
		// unchanged.
		ServerPoint point = new ServerPoint(resMsg.position);
		int speed = resMsg.speed;
		Debug.LogWarning ("###收到消息 - 怪物转向 angle=" + angle + " speed=" + speed+ " time=" + Time.time);
		MsgHandler.doActorTurnDirection(actor, angle, point, speed);
	}

	/// <summary>
	/// 发射口生成
	/// </summary>
	private void HandleEmitterCreate(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CBattleEmitterCreateNotify resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CBattleEmitterCreateNotify>();
		// Emitters need a known creator, and an unknown creator drops the whole message.
		GameActor creator = GameWorld.GlobalBattle.GetGameActorByTarget(resMsg.creator);
		if(creator == null)
		{
			Debug.LogError("");
			return;
		}
		int tableID = resMsg.tableId;
		int emitterID = resMsg.emitterId;
		List<Proto_JavaNet.EmitterCreate> list = resMsg.emitterCreate;
		for (int i = 0; i < list.Count; i ++)
		{
			Proto_JavaNet.EmitterCreate create = list[i];
			int mouthID = create.mouthId;
			// angle and point are built only for the log. The raw EmitterCreate entry is what goes
			// to the emitter manager, once per entry.
			ServerAngle angle = new ServerAngle(create.angle);
			ServerPoint point = new ServerPoint(create.position);
			Debug.LogWarning ("###收到消息 - 发射口生成 tableId=" + tableID + " emitterId=" + emitterID + " mouthId=" + mouthID
				+ " angle=" + angle.angle + " position=" + point);
			//子弹生成
			Singleton<FlyEmitterManager>.Instance.ServerNotifyAddEmitter(creator, tableID, emitterID, create);
		}
	}
	
	/// <summary>
	/// 子弹击中
	/// </summary>
	private void HandleBulletHit(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CBulletHitNotify resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CBulletHitNotify>();		
		int emitterID = resMsg.emitterId;
		int mouthID = resMsg.mouthId;
		int bulletIndex = resMsg.bulletIndex;
		// The bullet is marked as hit in the emitter manager before the damage it carries is
		// reported.
		Singleton<FlyEmitterManager>.Instance.ServerNotifyBulletHit(emitterID, mouthID, bulletIndex, true);
		List<Proto_JavaNet.FightViewObj> list = resMsg.fightViewObjs;
		DoAnimationDamageNotify(list);
		Debug.LogWarning ("###收到消息 - 子弹击中 emitterId=" + emitterID  + " mouthId=" + mouthID + " bulletIndex=" + bulletIndex+ " list=" + list.Count);
	}
	
	/// <summary>
	/// 僵直（击飞）同步
	/// </summary>
	private void HandleStiffSync(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CStiffSyncNotify resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CStiffSyncNotify>();
		GameActor actor = GameWorld.GlobalBattle.GetGameActorByTarget(resMsg.target);
		if(actor == null)
		{
			Debug.LogError("");
			return;
		}
		int angle = resMsg.angle;
		// statusStiff is cast to e_type_stiff and passed to the UI with the angle, position and
		// stiff time.
		ServerPoint point = new ServerPoint(resMsg.point);
		int time = resMsg.stiffTime;
		e_type_stiff type = (e_type_stiff)resMsg.statusStiff;
		Debug.LogWarning ("###收到消息 - 僵直（击飞）同步, angle=" + angle + ",position=" + point + ",time =" + time + ",stiffType=" + type);
		MsgHandler.doActorStiffNotify(actor, angle, point, time, type);
	}	
	
	/// <summary>
	/// 战场数据同步
	/// </summary>
	private void HandleBattleSync(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CBattleSync resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CBattleSync>();
		long serverTime = resMsg.serverTime;
		int remainTime = resMsg.battleLeftTime;
		List<Proto_JavaNet.FightObj> fightDataList = resMsg.roles;
		// Sync updates known fighters with BATTLE_BATTLE_SYNC as the source command and skips
		// unknown ones. serverTime is only logged, while the remaining battle time is stored on
		// the battle.
		for (int i = 0; i < fightDataList.Count; i++)
		{
			Proto_JavaNet.FightObj fData = fightDataList[i];
			GameActor actor = GameWorld.GlobalBattle.GetGameActorByTarget(fData.target);
			if (actor == null)
			{
				continue;	
			}			
			actor.UpdateFightAttribute(fData, Proto_JavaNet.CmdCode.BATTLE_BATTLE_SYNC);
		}
		GameWorld.GlobalBattle.RemainTime = remainTime;
		Debug.LogWarning ("###收到消息 - 战场数据同步 clientTime=" + Utility.CurrentTimeMillis + " serverTime=" + serverTime + " remainTime=" + remainTime);
	}
	
	/// <summary>
	/// 战场强制踢出
	/// </summary>
	private void HandleBattleKick(CNetRecvMsg msg)
	{
		Debug.LogWarning ("###收到消息 <--------- 战斗被强制踢出了 -------------- >");
		// No payload is read; the kick is passed straight to the UI callback.
		MsgHandler.DoBattleKickNotify();
	}
	
	/// <summary>
	/// 战场结束
	/// </summary>
	private void HandleBattleEnd(CNetRecvMsg msg)
	{
		// The end result is written to BattleResult before the end notification, so it is already
		// stored when that notification runs.
		Proto_JavaNet.S2CFightEndNotify resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CFightEndNotify>();
		//保存战斗结束数据
		Singleton<BattleResult>.Instance.WriteData (resMsg);
		Debug.LogWarning ("###收到消息 <---------- 战斗结束 --------->");
		MsgHandler.DoBattleEndNotify();		
	}
	
	/// <summary>
	/// 战场离开
	/// </summary>
	private void HandleBattleLeave(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CBattleLeave resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CBattleLeave>();
		// The battle is marked ended before the UI is told to leave.
		GameWorld.GlobalBattle.IsBattleEnd = true;
        Debug.LogWarning("###收到消息 <---------- 主动请求退出战场 --------->");
		MsgHandler.NotifyBattleLeave();
	}
	
	/// <summary>
	/// 修改服务器广播数据主机
	/// </summary>
	private void HandleBattleDataSenderChange(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CDataSender resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CDataSender>();
		// The player ID in the message becomes the battle's host ID through NotifySetHostID.
		GameWorld.GlobalBattle.NotifySetHostID(resMsg.playerId);
        Debug.LogWarning("###收到消息 改变主机ID=" + resMsg.playerId);
	}
	
	/// <summary>
	/// 玩家退出
	/// </summary>
	private void HandleRoleRemove(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CBattleRoleExit resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CBattleRoleExit>();
		Debug.LogWarning ("###收到消息 玩家移除 数量=" + resMsg.exitTargets.Count);
		// Each exit target is removed from the battle, and an unknown target or a failed removal
		// is skipped with an error. The UI hears only about actors that were actually removed.
		for (int i = 0; i < resMsg.exitTargets.Count; i++)
		{
			GameActor actor = GameWorld.GlobalBattle.GetGameActorByTarget(resMsg.exitTargets[i]);
			if(actor == null)
			{
				Debug.LogError("玩家找不到");
				continue;
			}
			bool bRes = GameWorld.GlobalBattle.RemoveGameActor(actor);
			if(!bRes)
			{
				Debug.LogError("");
				continue;	
			}
			//通知UI移除角色角色
			MsgHandler.NotifyBattlePlayerExit(actor);
		}
	}
	
	/// <summary>
	/// 战场触发事件通知
	/// </summary>
	private void HandleBattleTriggerNotify(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CBattleTriggle resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CBattleTriggle>();
		// Only the trigger ID is passed on.
		int triggerID = resMsg.triggleId;
		Debug.LogWarning ("###收到消息 战场事件触发通知, triggerID = " + triggerID);
		MsgHandler.DoBattleTriggerNotify(triggerID);
	}
	
	/// <summary>
	/// 战斗锁屏通知
	/// </summary>
	private void HandleBattleScreenLockNotify(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CScreenLock resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CScreenLock>();
		// battleLeftTime is passed as the lock time together with the lock flag.
		bool isLock = resMsg.isLock;
		int lockTime = resMsg.battleLeftTime;
		Debug.LogWarning ("#############收到消息 ------------------------------------战场锁屏事件通知, isLock = "+ isLock +",lockTime = " + lockTime);
		MsgHandler.DoBattleLockNotify(isLock, lockTime);
	}
		
	/// <summary>
	/// 服务器通知更新地图文件数据
	/// </summary>
	private void TestHandleMapData(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CUpdateMapData resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CUpdateMapData>();
		List<Proto_JavaNet.DefineMeg> list = resMsg.datas;
		for(int i = 0; i < list.Count; i++)
		{
			Proto_JavaNet.DefineMeg temMeg = list[i];
			string fileName = temMeg.fileName;
			byte[] bytes = temMeg.data;
			// Each map file's bytes are stored under its file name through GameMap.AddMapData.
			GameMap.AddMapData(fileName, bytes);
			Debug.LogWarning("###收到消息 地图数据: (" + fileName + "," + bytes.Length);
		}
	}
	
	/// <summary>
	/// 服务器xml数据
	/// </summary>
	private void TestHandleXmlData(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CUpdateXmlData resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CUpdateXmlData>();
		List<Proto_JavaNet.DefineMeg> list = resMsg.datas;
		for(int i = 0; i < list.Count; i++)
		{
			Proto_JavaNet.DefineMeg temMeg = list[i];
			string fileName = temMeg.fileName;
			byte[] bytes = temMeg.data;
			// Only fly_emitter.xml is loaded, into the emitter manager, and the name must match
			// exactly, including case. Other files are only logged.
			if (fileName.Equals("fly_emitter.xml"))
			{
				Singleton<FlyEmitterManager>.Instance.Load(bytes);
			}
			Debug.LogWarning ("###收到消息 xml数据 name = " + fileName + ",dataLength = " + bytes.Length);
		}
	}
	
	/// <summary>
	/// 客户端测试协议
	/// </summary>
	private void TestHandleTableData(CNetRecvMsg msg)
	{
		Proto_JavaNet.S2CUpdateDefine resMsg = msg.DeSerializeProtocol<Proto_JavaNet.S2CUpdateDefine>();
		List<Proto_JavaNet.DefineMeg> list = resMsg.datas;
		for(int i = 0; i < list.Count; i++)
		{
			Proto_JavaNet.DefineMeg temMeg = list[i];			
			string fileName = temMeg.fileName;
			byte[] bytes = temMeg.data;
			
			// Each recognised file name clears its table before loading, so rows from the old data
			// do not remain. Names are compared exactly and case-sensitively, so "Setting.xls"
			// needs its capital S, and unrecognised names are ignored.
			if(fileName.Equals("hero.xls"))
			{
				CSVHero.CSVDataBase_Heros.Clear();
				CSVHero.LoadCSVHero(bytes);
			}			
			else if(fileName.Equals("skill.xls"))
			{
				CSVSkill.CSVDataBase_Skills.Clear();
				CSVSkill.LoadCSVSkill(bytes);
			}			
			else if(fileName.Equals("item.xls"))
			{
				CSVItem.CSVDataBase_Items.Clear();
				CSVItem.LoadCSVItem(bytes);
			}
			else if(fileName.Equals("born_skill.xls"))
			{
				CSVBorn_skill.CSVDataBase_Born_skills.Clear();
				CSVBorn_skill.LoadCSVBorn_skill(bytes);
			}
			else if(fileName.Equals("skill_combo.xls"))
			{
				CSVSkill_combo.CSVDataBase_Skill_combos.Clear();
				CSVSkill_combo.LoadCSVSkill_combo(bytes);
			}
			else if(fileName.Equals("skill_combosetting.xls"))
			{
				CSVSkill_combosetting.CSVDataBase_Skill_combosettings.Clear();
				CSVSkill_combosetting.LoadCSVSkill_combosetting(bytes);
			}						
			else if(fileName.Equals("power.xls"))
			{
				CSVPower.CSVDataBase_Powers.Clear();
				CSVPower.LoadCSVPower(bytes);
			}
			else if(fileName.Equals("achievement.xls"))
			{
				CSVAchievement.CSVDataBase_Achievements.Clear();
				CSVAchievement.LoadCSVAchievement(bytes);
			}
			else if(fileName.Equals("activity.xls"))
			{
				CSVActivity.CSVDataBase_Activitys.Clear();
				CSVActivity.LoadCSVActivity(bytes);
			}
			else if(fileName.Equals("mission.xls"))
			{
				CSVMission.CSVDataBase_Missions.Clear();
				CSVMission.LoadCSVMission(bytes);
			}
			else if(fileName.Equals("hero_employ.xls"))
			{
				CSVHero_employ.CSVDataBase_Hero_employs.Clear();
				CSVHero_employ.LoadCSVHero_employ(bytes);
			}			
			else if(fileName.Equals("item_upgrade.xls"))
			{
				CSVItem_upgrade.CSVDataBase_Item_upgrades.Clear();
				CSVItem_upgrade.LoadCSVItem_upgrade(bytes);
			}
			else if(fileName.Equals("hero_talents.xls"))
			{
				CSVHero_talents.CSVDataBase_Hero_talentss.Clear();
				CSVHero_talents.LoadCSVHero_talents(bytes);
			}
			else if(fileName.Equals("monster.xls"))
			{
				CSVMonster.CSVDataBase_Monsters.Clear();
				CSVMonster.LoadCSVMonster(bytes);
			}
			else if(fileName.Equals("monster_ai.xls"))
			{
				CSVMonster_ai.CSVDataBase_Monster_ais.Clear();
				CSVMonster_ai.LoadCSVMonster_ai(bytes);
			}			
			else if(fileName.Equals("hero_exp.xls"))
			{
				CSVHero_exp.CSVDataBase_Hero_exps.Clear();
				CSVHero_exp.LoadCSVHero_exp(bytes);
			}
			else if(fileName.Equals("guild_exp.xls"))
			{
				CSVGuild_exp.CSVDataBase_Guild_exps.Clear();
				CSVGuild_exp.LoadCSVGuild_exp(bytes);
			}
			else if(fileName.Equals("guild_skill.xls"))
			{
				CSVGuild_skill.CSVDataBase_Guild_skills.Clear();
				CSVGuild_skill.LoadCSVGuild_skill(bytes);
			}
			else if(fileName.Equals("born_hero.xls"))
			{
				CSVBorn_hero.CSVDataBase_Born_heros.Clear();
				CSVBorn_hero.LoadCSVBorn_hero(bytes);
			}
			else if(fileName.Equals("composite_shop.xls"))
			{
				CSVComposite_shop.CSVDataBase_Composite_shops.Clear();
				CSVComposite_shop.LoadCSVComposite_shop(bytes);
			}
			else if(fileName.Equals("composite_need.xls"))
			{
				CSVComposite_need.CSVDataBase_Composite_needs.Clear();
				CSVComposite_need.LoadCSVComposite_need(bytes);
			}
			else if(fileName.Equals("hero_recruit_soul.xls"))
			{
				CSVHero_recruit_soul.CSVDataBase_Hero_recruit_souls.Clear();
				CSVHero_recruit_soul.LoadCSVHero_recruit_soul(bytes);
			}
			else if(fileName.Equals("hero_recruit.xls"))
			{
				CSVHero_recruit.CSVDataBase_Hero_recruits.Clear();
				CSVHero_recruit.LoadCSVHero_recruit(bytes);
			}
			else if(fileName.Equals("hero_godhood.xls"))
			{
				CSVHero_godhood.CSVDataBase_Hero_godhoods.Clear();
				CSVHero_godhood.LoadCSVHero_godhood(bytes);
			}
			else if(fileName.Equals("Setting.xls"))
			{
				CSVSetting.CSVDataBase_Settings.Clear();
				CSVSetting.LoadCSVSetting(bytes);
			}
			else if(fileName.Equals("map_sand.xls"))
			{
				CSVMap_sand.CSVDataBase_Map_sands.Clear();
				CSVMap_sand.LoadCSVMap_sand(bytes);
			}
			else if(fileName.Equals("exchange.xls"))
			{
				CSVExchange.CSVDataBase_Exchanges.Clear();
				CSVExchange.LoadCSVExchange(bytes);
			}
			else if(fileName.Equals("arena_reward_rank.xls"))
			{
				CSVArena_reward_rank.CSVDataBase_Arena_reward_ranks.Clear();
				CSVArena_reward_rank.LoadCSVArena_reward_rank(bytes);
			}
		}
		Debug.LogWarning("测试协议：以服务器表格数据更新为准！");
		// InitTableData runs once after the whole list, whether or not any file name matched.
		Singleton<GameWorld>.Instance.InitTableData();
	}
}
