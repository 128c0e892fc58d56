using System;
using System.Collections.Generic;

/// <summary>
/// Turns each server reply into an event: the handlers of the replies call the static do/Notify
/// methods, which raise the events the screens and controllers subscribe to.
/// </summary>
public class MsgHandler : Singleton<MsgHandler>
{
    public delegate void OnQuestStoreItemList(int addCount);

    #region 事件
    public event Action<GameActor> RoleAddToScene;
    public event Action<GameActor> BattlePlayerExitResult;
    public event Action<AttackHandleData> AnimationDamage;
    public event Action<GameActor, GameActor> BattleBuff;
    public event Action BattleEndResult;
    public event Action BattleKickNotify;
    public event Action BattleLeaveResult;
    public event Action<int> EnterBattleResult;
    public event Action<SingHandleData> AttackSingResult;
    public event Action<List<ServerPoint>, GameActor> RoleMove;
    public event Action<GameActor, int, ServerPoint, int> ActorTurnDirection;
    public event Action<GameActor, int, int, ServerPoint, ServerAngle> AnimationPlayResult;
    public event Action<GameActor, int> MonsterPartDestroyResult;
    public event Action<GameActor, int, ServerPoint, int, e_type_stiff> ActorStiffNotify;
    public event Action<List<Raid>> RaidListResult;
    public event Action HeroFightPosResult;
    public event OnQuestStoreItemList QuestStoreItemList;
    public event Action<Mail> GetMailDetailResult;
    public event Action<int, List<MailBase>, int> FindMailListResult;
    public event Action GetAttachmentResult;
    public event Action SendPlayerMailResult;
    public event Action SendGmMailResult;
    public event Action DeleteMailResult;
    public event Action<long, string> NewMailNoticeResult;
    public event Action<List<long>, int, int, int, int, int, List<ActorItem>> ExtractAttachmentByTypeResult;
    public event Action<Dictionary<e_type_MAIL, MailStatusNum>> GetMailNumResult;
    #endregion

    #region 登录
    public static void doPlatformLoginResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void doServerListResult(List<ServerInfo> serverList)
    {
        throw new NotImplementedException("[local]");
    }

    public static void doLoginGameServerCheck()
    {
        throw new NotImplementedException("[local]");
    }

    public static void NotifyGameLoginResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void doCreateRoleResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void doCreateSocietyResult()
    {
        throw new NotImplementedException("[local]");
    }
    #endregion

    #region 英雄
    public static void doHeroInfo()
    {
        throw new NotImplementedException("[local]");
    }

    public static void doRoleAttrUpdate(GameActor actor)
    {
        throw new NotImplementedException("[local]");
    }

    public static void doHeroUpGrade()
    {
        throw new NotImplementedException("[local]");
    }

    public static void doHeroFightPosResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void doHeroFixRecruitList()
    {
        throw new NotImplementedException("[local]");
    }

    public static void doHeroFixRecruitResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void doHeroSoulRecruitResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void doRefreshSoulResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void doSoulExchangeResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void doEnterHeroExchangeSoulResult(ExchangeSoulData exchangeSoulData)
    {
        throw new NotImplementedException("[local]");
    }

    public static void doEnterHeroSearchResult(HeroSearchData heroSearchData)
    {
        throw new NotImplementedException("[local]");
    }

    public static void doHeroSearchResult(HeroSearchReward reward)
    {
        throw new NotImplementedException("[local]");
    }

    public static void NotifyHeroGodhoodUp()
    {
        throw new NotImplementedException("[local]");
    }

    public static void NotifyHeroGodhoodReset()
    {
        throw new NotImplementedException("[local]");
    }

    public static void NotifyHeroTrainingStart(List<Power> powerList)
    {
        throw new NotImplementedException("[local]");
    }

    public static void NotifyHeroTrainingSave()
    {
        throw new NotImplementedException("[local]");
    }

    public static void NotifyHeroTrainingReset()
    {
        throw new NotImplementedException("[local]");
    }

    public static void doSkillLearnResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void doSkillResetResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void doSkillOperateResult()
    {
        throw new NotImplementedException("[local]");
    }
    #endregion

    #region 公会
    public static void doBuildingUpgradeResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void doBuildingRemoveResult()
    {
        throw new NotImplementedException("[local]");
    }
    #endregion

    #region 物品
    public static void doQuestStoreItemList(int addCount)
    {
        throw new NotImplementedException("[local]");
    }

    public static void doItemEquipResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void doItemUnEquipResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void doItemSellResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void doItemIntensifyResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void doItemInlayResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void doItemInlayReplaceResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void doItemDecomResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void doItemIndentifyResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void doItemUseResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void doItemComposeResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void doShopItemListResult(List<ShopItem> shopItemList, ShopData shopData)
    {
        throw new NotImplementedException("[local]");
    }

    public static void doShopItemBuyResult(int goodWill, ShopGoodWillRewardShow reward)
    {
        throw new NotImplementedException("[local]");
    }

    public static void doShopItemRefreshResult(ShopItem shopItem)
    {
        throw new NotImplementedException("[local]");
    }
    #endregion

    #region 任务
    public static void doRaidListResult(List<Raid> raidList)
    {
        throw new NotImplementedException("[local]");
    }

    public static void EnterBattleScene(int taskID)
    {
        throw new NotImplementedException("[local]");
    }

    public static void doEnterHuntMissionResult(MissionHuntData huntData)
    {
        throw new NotImplementedException("[local]");
    }

    public static void doHuntMissionUpdateResult(MissionHuntData huntData)
    {
        throw new NotImplementedException("[local]");
    }

    public static void doAchievementListResult(List<Achievement> achievementList)
    {
        throw new NotImplementedException("[local]");
    }

    public static void doAchievementRewardResult(List<Achievement> rewardList, List<Achievement> newShowList)
    {
        throw new NotImplementedException("[local]");
    }

    public static void doActivityListResult(List<Activity> activityList)
    {
        throw new NotImplementedException("[local]");
    }

    public static void doActivityRewardResult(List<Activity> changedList, List<Activity> activityList)
    {
        throw new NotImplementedException("[local]");
    }

    public static void doEnterArenaResult(ArenaData arenaData)
    {
        throw new NotImplementedException("[local]");
    }

    public static void doGetArenaRankListResult(ArenaData arenaData)
    {
        throw new NotImplementedException("[local]");
    }

    public static void doQuitArenaApplyResult()
    {
        throw new NotImplementedException("[local]");
    }
    #endregion

    #region 战斗
    public static void NotifyRoleAddToScene(GameActor actor)
    {
        throw new NotImplementedException("[local]");
    }

    public static void NotifyBattlePlayerExit(GameActor actor)
    {
        throw new NotImplementedException("[local]");
    }

    public static void NotifyAnimationDamage(AttackHandleData data)
    {
        throw new NotImplementedException("[local]");
    }

    public static void NotifyBattleBuff(GameActor actor, GameActor attacker)
    {
        throw new NotImplementedException("[local]");
    }

    public static void NotifyBattleLeave()
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoBattleEndNotify()
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoBattleKickNotify()
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoBattleLockNotify(bool isLock, int lockTime)
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoBattleTriggerNotify(int triggerID)
    {
        throw new NotImplementedException("[local]");
    }

    public static void doAttackSingResult(SingHandleData data)
    {
        throw new NotImplementedException("[local]");
    }

    public static void doRoleMove(List<ServerPoint> moveList, GameActor actor)
    {
        throw new NotImplementedException("[local]");
    }

    public static void doActorTurnDirection(GameActor actor, int angle, ServerPoint point, int speed)
    {
        throw new NotImplementedException("[local]");
    }

    public static void doAnimationPlayResult(GameActor actor, int animeStateID, int loopTime, ServerPoint point, ServerAngle angle)
    {
        throw new NotImplementedException("[local]");
    }

    public static void doActorStiffNotify(GameActor actor, int angle, ServerPoint point, int time, e_type_stiff type)
    {
        throw new NotImplementedException("[local]");
    }

    public static void NotifyMonsterPartDestroy(GameActor monster, int animeID)
    {
        throw new NotImplementedException("[local]");
    }
    #endregion

    #region 城市
    public static void NotifyEnterSceneCity()
    {
        throw new NotImplementedException("[local]");
    }

    public static void NotifyExitSceneCity()
    {
        throw new NotImplementedException("[local]");
    }

    public static void NotifyCityLineList()
    {
        throw new NotImplementedException("[local]");
    }

    public static void NotifySandMapPointList()
    {
        throw new NotImplementedException("[local]");
    }

    public static void NotifyMapPlayerIn(GameGuild guild)
    {
        throw new NotImplementedException("[local]");
    }

    public static void NotifyMapPlayerOut()
    {
        throw new NotImplementedException("[local]");
    }

    public static void NotifyMapPlayerChange(GameGuild guild)
    {
        throw new NotImplementedException("[local]");
    }

    public static void NotifyTeamCreate()
    {
        throw new NotImplementedException("[local]");
    }

    public static void NotifyTeamDisband(TeamDisbandType type)
    {
        throw new NotImplementedException("[local]");
    }

    public static void NotifyTeamLeaderChange()
    {
        throw new NotImplementedException("[local]");
    }

    public static void NotifyTeamPlayerIn()
    {
        throw new NotImplementedException("[local]");
    }

    public static void NotifyTeamPlayerOut()
    {
        throw new NotImplementedException("[local]");
    }

    public static void doChatReciveNotify(List<ChatMsg> chatList)
    {
        throw new NotImplementedException("[local]");
    }

    public static void NotifyPushMessageBox(PushMessage pushMessage)
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoPushMessageResult()
    {
        throw new NotImplementedException("[local]");
    }
    #endregion

    #region 好友
    public static void DoGetFriendListResult(List<GameGuild> friendList)
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoSearchFriendListResult(List<GameGuild> guildList)
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoAddFriendResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoDeleteFriendResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoShieldFriendResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoOffShieldFriendResult()
    {
        throw new NotImplementedException("[local]");
    }
    #endregion

    #region 邮件
    public static void DoFindMailListResult(int allCount, List<MailBase> mailList, int newCount)
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoGetMailDetailResult(Mail mail)
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoGetAttachmentResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoSendPlayerMailResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoSendGmMailResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoDeleteMailResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoNewMailNotifyResult(long mailID, string senderName)
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoExtractAttachmentByType(List<long> mailIDs, int money1, int money2, int money3, int elite, int prestige, List<ActorItem> itemList)
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoGetMailNumResult(Dictionary<e_type_MAIL, MailStatusNum> mailNums)
    {
        throw new NotImplementedException("[local]");
    }
    #endregion

    #region 国家
    public static void DoGetCountryResult(Country country)
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoGetCountryMemberResult(CountryMember countryMember)
    {
        throw new NotImplementedException("[local]");
    }
    #endregion

    #region 交易
    public static void DoFindSellGoodsResult(int allCount, List<Goods> goodsList)
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoFindSellGoodsByIdResult(Goods goods)
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoFindMySellGoodsResult(List<Goods> goodsList)
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoSubmitSellGoodsResult(List<Goods> goodsList)
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoRetrieveSellGoodsResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoBuySellGoodsResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoFindOrdersResult(int allCount, List<Order> orderList)
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoFindOrderByIdResult(Order order)
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoFindMyOrderResult(List<Order> orderList)
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoSubmitOrderResult(List<Order> orderList)
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoRetrieveOrderResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoProvideGoodsResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoGetPurchasePriceResult(int price)
    {
        throw new NotImplementedException("[local]");
    }
    #endregion

    #region 摆摊
    public static void DoStallStartResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoStallEndResult(int moneyAdd, int sumSell)
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoFindStallGoodsListResult(List<StallGoods> goodsList)
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoStallGoodsBuyResult()
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoStallGoodsBoughtNotify(SellLog log, bool isOver, int allCount, int allPrice)
    {
        throw new NotImplementedException("[local]");
    }

    public static void DoStallGetLogResult(List<SellLog> logList)
    {
        throw new NotImplementedException("[local]");
    }
    #endregion
}
