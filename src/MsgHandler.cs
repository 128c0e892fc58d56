/*
 * Turns server replies into C# events that screens and controllers subscribe to with +=. Because
 * these are field-like events, only code inside MsgHandler can raise them, so each one has a
 * static raiser named do…, Do… or Notify… that the reply handlers call. Every raiser fetches the
 * singleton through Instance, copies the event's delegate into a local, and invokes it only when
 * it is not null, passing its arguments through unchanged. Subscribers run synchronously, in the
 * order they subscribed, before the raiser returns; an exception thrown by one stops the later
 * ones and reaches the caller.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Turns each server reply into an event: the handlers of the replies call the static do/Notify
/// methods, which raise the events the screens and controllers subscribe to.
/// </summary>
public class MsgHandler : Singleton<MsgHandler>
{
    /// <summary>
    /// Signature of QuestStoreItemList; subscribers must match this delegate type rather than
    /// Action&lt;int&gt;, though both take one int (addCount).
    /// </summary>
    public delegate void OnQuestStoreItemList(int addCount);

    #region 事件
    /// <summary>
    /// Every event below has exactly one raiser further down; a raiser with no subscribers does
    /// nothing, so a reply that arrives before a screen subscribes is not replayed later.
    /// </summary>
    public event Action<GameActor> RoleAddToScene;
    public event Action<GameActor> BattlePlayerExitResult;
    public event Action<AttackHandleData> AnimationDamage;
    public event Action<GameActor, GameActor> BattleBuff;
    public event Action BattleEndResult;
    public event Action BattleKickNotify;
    public event Action BattleLeaveResult;
    public event Action<int> EnterBattleResult;
    public event Action<SingHandleData> AttackSingResult;
    /// <summary>
    /// Carries the move points first and the actor second, the reverse of most battle events here,
    /// which put the GameActor first.
    /// </summary>
    public event Action<List<ServerPoint>, GameActor> RoleMove;
    /// <summary>
    /// Arguments arrive as actor, angle, point, speed, in the same order as doActorTurnDirection's
    /// parameters.
    /// </summary>
    public event Action<GameActor, int, ServerPoint, int> ActorTurnDirection;
    /// <summary>
    /// The two ints are the animation state id and then the loop count; both are int, so swapping
    /// them when raising would still compile.
    /// </summary>
    public event Action<GameActor, int, int, ServerPoint, ServerAngle> AnimationPlayResult;
    public event Action<GameActor, int> MonsterPartDestroyResult;
    /// <summary>
    /// Same actor, angle, point shape as ActorTurnDirection, but the int is a time and the last
    /// argument gives the stiff type.
    /// </summary>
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
    /// <summary>
    /// Arguments are the mail ids, then five ints in the order money1, money2, money3, elite,
    /// prestige, then the items; the compiler cannot catch a mix-up among the five ints.
    /// </summary>
    public event Action<List<long>, int, int, int, int, int, List<ActorItem>> ExtractAttachmentByTypeResult;
    /// <summary>
    /// Counts keyed by mail type; subscribers get the caller's dictionary object itself, not a
    /// copy.
    /// </summary>
    public event Action<Dictionary<e_type_MAIL, MailStatusNum>> GetMailNumResult;
    public event Action PlatformLoginResult;
    public event Action<List<ServerInfo>> ServerListResult;
    public event Action LoginGameServerCheck;
    public event Action GameLoginResult;
    public event Action CreateRoleResult;
    public event Action CreateSocietyResult;
    public event Action HeroInfo;
    public event Action<GameActor> RoleAttrUpdate;
    public event Action HeroUpGrade;
    public event Action HeroFixRecruitList;
    public event Action HeroFixRecruitResult;
    public event Action HeroSoulRecruitResult;
    public event Action RefreshSoulResult;
    public event Action SoulExchangeResult;
    public event Action<ExchangeSoulData> EnterHeroExchangeSoulResult;
    public event Action<HeroSearchData> EnterHeroSearchResult;
    public event Action<HeroSearchReward> HeroSearchResult;
    public event Action HeroGodhoodUp;
    public event Action HeroGodhoodReset;
    public event Action<List<Power>> HeroTrainingStart;
    public event Action HeroTrainingSave;
    public event Action HeroTrainingReset;
    public event Action SkillLearnResult;
    public event Action SkillResetResult;
    public event Action SkillOperateResult;
    public event Action BuildingUpgradeResult;
    public event Action BuildingRemoveResult;
    public event Action ItemEquipResult;
    public event Action ItemUnEquipResult;
    public event Action ItemSellResult;
    public event Action ItemIntensifyResult;
    public event Action ItemInlayResult;
    public event Action ItemInlayReplaceResult;
    public event Action ItemDecomResult;
    public event Action ItemIndentifyResult;
    public event Action ItemUseResult;
    public event Action ItemComposeResult;
    public event Action<List<ShopItem>, ShopData> ShopItemListResult;
    public event Action<int, ShopGoodWillRewardShow> ShopItemBuyResult;
    public event Action<ShopItem> ShopItemRefreshResult;
    /// <summary>
    /// MissionHuntData's Do… methods all return one shared static object, so a subscriber that
    /// keeps the argument sees it change when a later search or update arrives.
    /// </summary>
    public event Action<MissionHuntData> EnterHuntMissionResult;
    public event Action<MissionHuntData> HuntMissionUpdateResult;
    public event Action<List<Achievement>> AchievementListResult;
    public event Action<List<Achievement>, List<Achievement>> AchievementRewardResult;
    public event Action<List<Activity>> ActivityListResult;
    public event Action<List<Activity>, List<Activity>> ActivityRewardResult;
    public event Action<ArenaData> EnterArenaResult;
    public event Action<ArenaData> GetArenaRankListResult;
    public event Action QuitArenaApplyResult;
    /// <summary>
    /// The bool says whether the battle is locked; the int is the lock time.
    /// </summary>
    public event Action<bool, int> BattleLockNotify;
    public event Action<int> BattleTriggerNotify;
    public event Action EnterSceneCity;
    public event Action ExitSceneCity;
    public event Action CityLineList;
    public event Action SandMapPointList;
    public event Action<GameGuild> MapPlayerIn;
    public event Action MapPlayerOut;
    public event Action<GameGuild> MapPlayerChange;
    public event Action TeamCreate;
    public event Action<TeamDisbandType> TeamDisband;
    public event Action TeamLeaderChange;
    public event Action TeamPlayerIn;
    public event Action TeamPlayerOut;
    public event Action<List<ChatMsg>> ChatReciveNotify;
    public event Action<PushMessage> PushMessageBox;
    public event Action PushMessageResult;
    public event Action<List<GameGuild>> GetFriendListResult;
    public event Action<List<GameGuild>> SearchFriendListResult;
    public event Action AddFriendResult;
    public event Action DeleteFriendResult;
    public event Action ShieldFriendResult;
    public event Action OffShieldFriendResult;
    public event Action<Country> GetCountryResult;
    public event Action<CountryMember> GetCountryMemberResult;
    public event Action<int, List<Goods>> FindSellGoodsResult;
    public event Action<Goods> FindSellGoodsByIdResult;
    public event Action<List<Goods>> FindMySellGoodsResult;
    public event Action<List<Goods>> SubmitSellGoodsResult;
    public event Action RetrieveSellGoodsResult;
    public event Action BuySellGoodsResult;
    public event Action<int, List<Order>> FindOrdersResult;
    public event Action<Order> FindOrderByIdResult;
    public event Action<List<Order>> FindMyOrderResult;
    public event Action<List<Order>> SubmitOrderResult;
    public event Action RetrieveOrderResult;
    public event Action ProvideGoodsResult;
    public event Action<int> GetPurchasePriceResult;
    public event Action StallStartResult;
    public event Action<int, int> StallEndResult;
    public event Action<List<StallGoods>> FindStallGoodsListResult;
    public event Action StallGoodsBuyResult;
    public event Action<SellLog, bool, int, int> StallGoodsBoughtNotify;
    public event Action<List<SellLog>> StallGetLogResult;
    #endregion

    #region 登录
    /// <summary>
    /// Copying the event into h before the null check means an unsubscribe between the check and
    /// the call cannot leave a null delegate to invoke; every raiser in this class repeats this
    /// pattern.
    /// </summary>
    public static void doPlatformLoginResult() { var h = Instance.PlatformLoginResult; if (h != null) h(); }
    /// <summary>
    /// The server list reaches subscribers as the caller's list reference, so any of them changing
    /// it changes it for the rest.
    /// </summary>
    public static void doServerListResult(List<ServerInfo> serverList) { var h = Instance.ServerListResult; if (h != null) h(serverList); }
    public static void doLoginGameServerCheck() { var h = Instance.LoginGameServerCheck; if (h != null) h(); }
    /// <summary>
    /// Raises GameLoginResult; this and other Notify… raisers work exactly like the do… ones.
    /// </summary>
    public static void NotifyGameLoginResult() { var h = Instance.GameLoginResult; if (h != null) h(); }
    public static void doCreateRoleResult() { var h = Instance.CreateRoleResult; if (h != null) h(); }
    public static void doCreateSocietyResult() { var h = Instance.CreateSocietyResult; if (h != null) h(); }
    #endregion

    #region 英雄
    public static void doHeroInfo() { var h = Instance.HeroInfo; if (h != null) h(); }
    /// <summary>
    /// Passes the updated actor through, letting subscribers skip updates for actors they do not
    /// show.
    /// </summary>
    public static void doRoleAttrUpdate(GameActor actor) { var h = Instance.RoleAttrUpdate; if (h != null) h(actor); }
    public static void doHeroUpGrade() { var h = Instance.HeroUpGrade; if (h != null) h(); }
    public static void doHeroFightPosResult() { var h = Instance.HeroFightPosResult; if (h != null) h(); }
    public static void doHeroFixRecruitList() { var h = Instance.HeroFixRecruitList; if (h != null) h(); }
    public static void doHeroFixRecruitResult() { var h = Instance.HeroFixRecruitResult; if (h != null) h(); }
    public static void doHeroSoulRecruitResult() { var h = Instance.HeroSoulRecruitResult; if (h != null) h(); }
    public static void doRefreshSoulResult() { var h = Instance.RefreshSoulResult; if (h != null) h(); }
    public static void doSoulExchangeResult() { var h = Instance.SoulExchangeResult; if (h != null) h(); }
    public static void doEnterHeroExchangeSoulResult(ExchangeSoulData exchangeSoulData) { var h = Instance.EnterHeroExchangeSoulResult; if (h != null) h(exchangeSoulData); }
    public static void doEnterHeroSearchResult(HeroSearchData heroSearchData) { var h = Instance.EnterHeroSearchResult; if (h != null) h(heroSearchData); }
    public static void doHeroSearchResult(HeroSearchReward reward) { var h = Instance.HeroSearchResult; if (h != null) h(reward); }
    public static void NotifyHeroGodhoodUp() { var h = Instance.HeroGodhoodUp; if (h != null) h(); }
    public static void NotifyHeroGodhoodReset() { var h = Instance.HeroGodhoodReset; if (h != null) h(); }
    /// <summary>
    /// Hands over the caller's power list as it is; subscribers later in the order see changes made
    /// by earlier ones.
    /// </summary>
    public static void NotifyHeroTrainingStart(List<Power> powerList) { var h = Instance.HeroTrainingStart; if (h != null) h(powerList); }
    public static void NotifyHeroTrainingSave() { var h = Instance.HeroTrainingSave; if (h != null) h(); }
    public static void NotifyHeroTrainingReset() { var h = Instance.HeroTrainingReset; if (h != null) h(); }
    public static void doSkillLearnResult() { var h = Instance.SkillLearnResult; if (h != null) h(); }
    public static void doSkillResetResult() { var h = Instance.SkillResetResult; if (h != null) h(); }
    public static void doSkillOperateResult() { var h = Instance.SkillOperateResult; if (h != null) h(); }
    #endregion

    #region 公会
    public static void doBuildingUpgradeResult() { var h = Instance.BuildingUpgradeResult; if (h != null) h(); }
    public static void doBuildingRemoveResult() { var h = Instance.BuildingRemoveResult; if (h != null) h(); }
    #endregion

    #region 物品
    /// <summary>
    /// Raises the only event that uses the custom OnQuestStoreItemList delegate; addCount goes
    /// through untouched.
    /// </summary>
    public static void doQuestStoreItemList(int addCount) { var h = Instance.QuestStoreItemList; if (h != null) h(addCount); }
    public static void doItemEquipResult() { var h = Instance.ItemEquipResult; if (h != null) h(); }
    public static void doItemUnEquipResult() { var h = Instance.ItemUnEquipResult; if (h != null) h(); }
    public static void doItemSellResult() { var h = Instance.ItemSellResult; if (h != null) h(); }
    public static void doItemIntensifyResult() { var h = Instance.ItemIntensifyResult; if (h != null) h(); }
    public static void doItemInlayResult() { var h = Instance.ItemInlayResult; if (h != null) h(); }
    public static void doItemInlayReplaceResult() { var h = Instance.ItemInlayReplaceResult; if (h != null) h(); }
    public static void doItemDecomResult() { var h = Instance.ItemDecomResult; if (h != null) h(); }
    public static void doItemIndentifyResult() { var h = Instance.ItemIndentifyResult; if (h != null) h(); }
    public static void doItemUseResult() { var h = Instance.ItemUseResult; if (h != null) h(); }
    public static void doItemComposeResult() { var h = Instance.ItemComposeResult; if (h != null) h(); }
    /// <summary>
    /// Item list first, then shop data, matching ShopItemListResult's type parameters.
    /// </summary>
    public static void doShopItemListResult(List<ShopItem> shopItemList, ShopData shopData) { var h = Instance.ShopItemListResult; if (h != null) h(shopItemList, shopData); }
    /// <summary>
    /// Good-will value first, then the reward to show.
    /// </summary>
    public static void doShopItemBuyResult(int goodWill, ShopGoodWillRewardShow reward) { var h = Instance.ShopItemBuyResult; if (h != null) h(goodWill, reward); }
    public static void doShopItemRefreshResult(ShopItem shopItem) { var h = Instance.ShopItemRefreshResult; if (h != null) h(shopItem); }
    #endregion

    #region 任务
    public static void doRaidListResult(List<Raid> raidList) { var h = Instance.RaidListResult; if (h != null) h(raidList); }
    /// <summary>
    /// Raises EnterBattleResult, though the method name does not say so; pass the task id.
    /// </summary>
    public static void EnterBattleScene(int taskID) { var h = Instance.EnterBattleResult; if (h != null) h(taskID); }
    /// <summary>
    /// First of the two hunt raisers; the update raiser below has the same single-argument shape,
    /// so subscribers can share one handler.
    /// </summary>
    public static void doEnterHuntMissionResult(MissionHuntData huntData) { var h = Instance.EnterHuntMissionResult; if (h != null) h(huntData); }
    public static void doHuntMissionUpdateResult(MissionHuntData huntData) { var h = Instance.HuntMissionUpdateResult; if (h != null) h(huntData); }
    public static void doAchievementListResult(List<Achievement> achievementList) { var h = Instance.AchievementListResult; if (h != null) h(achievementList); }
    /// <summary>
    /// First list holds the rewarded achievements, second the ones newly shown; both are
    /// List&lt;Achievement&gt;, so their order matters.
    /// </summary>
    public static void doAchievementRewardResult(List<Achievement> rewardList, List<Achievement> newShowList) { var h = Instance.AchievementRewardResult; if (h != null) h(rewardList, newShowList); }
    public static void doActivityListResult(List<Activity> activityList) { var h = Instance.ActivityListResult; if (h != null) h(activityList); }
    /// <summary>
    /// Changed activities come first and the full activity list second, both the same list type.
    /// </summary>
    public static void doActivityRewardResult(List<Activity> changedList, List<Activity> activityList) { var h = Instance.ActivityRewardResult; if (h != null) h(changedList, activityList); }
    /// <summary>
    /// Entering the arena and fetching its rank list both deliver an ArenaData, through separate
    /// events.
    /// </summary>
    public static void doEnterArenaResult(ArenaData arenaData) { var h = Instance.EnterArenaResult; if (h != null) h(arenaData); }
    public static void doGetArenaRankListResult(ArenaData arenaData) { var h = Instance.GetArenaRankListResult; if (h != null) h(arenaData); }
    public static void doQuitArenaApplyResult() { var h = Instance.QuitArenaApplyResult; if (h != null) h(); }
    #endregion

    #region 战斗
    /// <summary>
    /// Battle raisers below run their subscribers inside the caller's call, so a slow subscriber
    /// delays whatever the calling reply handler does after raising.
    /// </summary>
    public static void NotifyRoleAddToScene(GameActor actor) { var h = Instance.RoleAddToScene; if (h != null) h(actor); }
    public static void NotifyBattlePlayerExit(GameActor actor) { var h = Instance.BattlePlayerExitResult; if (h != null) h(actor); }
    public static void NotifyAnimationDamage(AttackHandleData data) { var h = Instance.AnimationDamage; if (h != null) h(data); }
    /// <summary>
    /// The buffed actor comes first and the attacker second.
    /// </summary>
    public static void NotifyBattleBuff(GameActor actor, GameActor attacker) { var h = Instance.BattleBuff; if (h != null) h(actor, attacker); }
    public static void NotifyBattleLeave() { var h = Instance.BattleLeaveResult; if (h != null) h(); }
    public static void DoBattleEndNotify() { var h = Instance.BattleEndResult; if (h != null) h(); }
    public static void DoBattleKickNotify() { var h = Instance.BattleKickNotify; if (h != null) h(); }
    /// <summary>
    /// Lock state and lock time go through as given; nothing here checks the time.
    /// </summary>
    public static void DoBattleLockNotify(bool isLock, int lockTime) { var h = Instance.BattleLockNotify; if (h != null) h(isLock, lockTime); }
    public static void DoBattleTriggerNotify(int triggerID) { var h = Instance.BattleTriggerNotify; if (h != null) h(triggerID); }
    public static void doAttackSingResult(SingHandleData data) { var h = Instance.AttackSingResult; if (h != null) h(data); }
    /// <summary>
    /// The move list is the caller's object; subscribers get the same reference, not a copy.
    /// </summary>
    public static void doRoleMove(List<ServerPoint> moveList, GameActor actor) { var h = Instance.RoleMove; if (h != null) h(moveList, actor); }
    /// <summary>
    /// Angle and speed are both int; keep them in this parameter order when calling.
    /// </summary>
    public static void doActorTurnDirection(GameActor actor, int angle, ServerPoint point, int speed) { var h = Instance.ActorTurnDirection; if (h != null) h(actor, angle, point, speed); }
    /// <summary>
    /// Five arguments pass straight through; animeStateID precedes loopTime.
    /// </summary>
    public static void doAnimationPlayResult(GameActor actor, int animeStateID, int loopTime, ServerPoint point, ServerAngle angle) { var h = Instance.AnimationPlayResult; if (h != null) h(actor, animeStateID, loopTime, point, angle); }
    /// <summary>
    /// Arguments in the same order as ActorStiffNotify: actor, angle, point, time, stiff type.
    /// </summary>
    public static void doActorStiffNotify(GameActor actor, int angle, ServerPoint point, int time, e_type_stiff type) { var h = Instance.ActorStiffNotify; if (h != null) h(actor, angle, point, time, type); }
    /// <summary>
    /// Monster first, then the anime id, as MonsterPartDestroyResult declares.
    /// </summary>
    public static void NotifyMonsterPartDestroy(GameActor monster, int animeID) { var h = Instance.MonsterPartDestroyResult; if (h != null) h(monster, animeID); }
    #endregion

    #region 城市
    /// <summary>
    /// City raisers below mostly take no arguments, so subscribers must read the new state from
    /// wherever the caller stored it before raising.
    /// </summary>
    public static void NotifyEnterSceneCity() { var h = Instance.EnterSceneCity; if (h != null) h(); }
    public static void NotifyExitSceneCity() { var h = Instance.ExitSceneCity; if (h != null) h(); }
    public static void NotifyCityLineList() { var h = Instance.CityLineList; if (h != null) h(); }
    public static void NotifySandMapPointList() { var h = Instance.SandMapPointList; if (h != null) h(); }
    /// <summary>
    /// Player arrival and change carry the guild; leaving carries nothing.
    /// </summary>
    public static void NotifyMapPlayerIn(GameGuild guild) { var h = Instance.MapPlayerIn; if (h != null) h(guild); }
    public static void NotifyMapPlayerOut() { var h = Instance.MapPlayerOut; if (h != null) h(); }
    public static void NotifyMapPlayerChange(GameGuild guild) { var h = Instance.MapPlayerChange; if (h != null) h(guild); }
    public static void NotifyTeamCreate() { var h = Instance.TeamCreate; if (h != null) h(); }
    /// <summary>
    /// The disband type lets subscribers tell one kind of disband from another.
    /// </summary>
    public static void NotifyTeamDisband(TeamDisbandType type) { var h = Instance.TeamDisband; if (h != null) h(type); }
    public static void NotifyTeamLeaderChange() { var h = Instance.TeamLeaderChange; if (h != null) h(); }
    public static void NotifyTeamPlayerIn() { var h = Instance.TeamPlayerIn; if (h != null) h(); }
    public static void NotifyTeamPlayerOut() { var h = Instance.TeamPlayerOut; if (h != null) h(); }
    /// <summary>
    /// Chat messages arrive as a list, so one raise may deliver several messages.
    /// </summary>
    public static void doChatReciveNotify(List<ChatMsg> chatList) { var h = Instance.ChatReciveNotify; if (h != null) h(chatList); }
    /// <summary>
    /// Delivers one push message for a box; the separate PushMessageResult carries no data.
    /// </summary>
    public static void NotifyPushMessageBox(PushMessage pushMessage) { var h = Instance.PushMessageBox; if (h != null) h(pushMessage); }
    public static void DoPushMessageResult() { var h = Instance.PushMessageResult; if (h != null) h(); }
    #endregion

    #region 好友
    /// <summary>
    /// Friend list and search results both use List&lt;GameGuild&gt; but go to different events, so
    /// a friend screen does not react to searches.
    /// </summary>
    public static void DoGetFriendListResult(List<GameGuild> friendList) { var h = Instance.GetFriendListResult; if (h != null) h(friendList); }
    public static void DoSearchFriendListResult(List<GameGuild> guildList) { var h = Instance.SearchFriendListResult; if (h != null) h(guildList); }
    public static void DoAddFriendResult() { var h = Instance.AddFriendResult; if (h != null) h(); }
    public static void DoDeleteFriendResult() { var h = Instance.DeleteFriendResult; if (h != null) h(); }
    /// <summary>
    /// Shield and un-shield results are separate events with no arguments.
    /// </summary>
    public static void DoShieldFriendResult() { var h = Instance.ShieldFriendResult; if (h != null) h(); }
    public static void DoOffShieldFriendResult() { var h = Instance.OffShieldFriendResult; if (h != null) h(); }
    #endregion

    #region 邮件
    /// <summary>
    /// The total count comes first, the page of mails next and the new count last; the two ints lie
    /// on either side of the list.
    /// </summary>
    public static void DoFindMailListResult(int allCount, List<MailBase> mailList, int newCount) { var h = Instance.FindMailListResult; if (h != null) h(allCount, mailList, newCount); }
    /// <summary>
    /// Delivers one full Mail, as opposed to the MailBase items of the list result.
    /// </summary>
    public static void DoGetMailDetailResult(Mail mail) { var h = Instance.GetMailDetailResult; if (h != null) h(mail); }
    public static void DoGetAttachmentResult() { var h = Instance.GetAttachmentResult; if (h != null) h(); }
    public static void DoSendPlayerMailResult() { var h = Instance.SendPlayerMailResult; if (h != null) h(); }
    public static void DoSendGmMailResult() { var h = Instance.SendGmMailResult; if (h != null) h(); }
    public static void DoDeleteMailResult() { var h = Instance.DeleteMailResult; if (h != null) h(); }
    /// <summary>
    /// Raises NewMailNoticeResult, despite the Notify in the method name; id then sender name.
    /// </summary>
    public static void DoNewMailNotifyResult(long mailID, string senderName) { var h = Instance.NewMailNoticeResult; if (h != null) h(mailID, senderName); }
    /// <summary>
    /// Seven arguments pass through in declared order; money1, money2, money3, elite and prestige
    /// are plain ints, so order is the only thing tying each to its meaning.
    /// </summary>
    public static void DoExtractAttachmentByType(List<long> mailIDs, int money1, int money2, int money3, int elite, int prestige, List<ActorItem> itemList) { var h = Instance.ExtractAttachmentByTypeResult; if (h != null) h(mailIDs, money1, money2, money3, elite, prestige, itemList); }
    /// <summary>
    /// The dictionary reference goes straight to subscribers.
    /// </summary>
    public static void DoGetMailNumResult(Dictionary<e_type_MAIL, MailStatusNum> mailNums) { var h = Instance.GetMailNumResult; if (h != null) h(mailNums); }
    #endregion

    #region 国家
    /// <summary>
    /// Country and member results each carry a single object.
    /// </summary>
    public static void DoGetCountryResult(Country country) { var h = Instance.GetCountryResult; if (h != null) h(country); }
    public static void DoGetCountryMemberResult(CountryMember countryMember) { var h = Instance.GetCountryMemberResult; if (h != null) h(countryMember); }
    #endregion

    #region 交易
    /// <summary>
    /// Total count first, then the goods found.
    /// </summary>
    public static void DoFindSellGoodsResult(int allCount, List<Goods> goodsList) { var h = Instance.FindSellGoodsResult; if (h != null) h(allCount, goodsList); }
    public static void DoFindSellGoodsByIdResult(Goods goods) { var h = Instance.FindSellGoodsByIdResult; if (h != null) h(goods); }
    public static void DoFindMySellGoodsResult(List<Goods> goodsList) { var h = Instance.FindMySellGoodsResult; if (h != null) h(goodsList); }
    public static void DoSubmitSellGoodsResult(List<Goods> goodsList) { var h = Instance.SubmitSellGoodsResult; if (h != null) h(goodsList); }
    public static void DoRetrieveSellGoodsResult() { var h = Instance.RetrieveSellGoodsResult; if (h != null) h(); }
    public static void DoBuySellGoodsResult() { var h = Instance.BuySellGoodsResult; if (h != null) h(); }
    /// <summary>
    /// Same count-then-list shape as the goods search, for orders.
    /// </summary>
    public static void DoFindOrdersResult(int allCount, List<Order> orderList) { var h = Instance.FindOrdersResult; if (h != null) h(allCount, orderList); }
    public static void DoFindOrderByIdResult(Order order) { var h = Instance.FindOrderByIdResult; if (h != null) h(order); }
    public static void DoFindMyOrderResult(List<Order> orderList) { var h = Instance.FindMyOrderResult; if (h != null) h(orderList); }
    /// <summary>
    /// Submitting returns the caller's order list to subscribers, not a confirmation flag.
    /// </summary>
    public static void DoSubmitOrderResult(List<Order> orderList) { var h = Instance.SubmitOrderResult; if (h != null) h(orderList); }
    public static void DoRetrieveOrderResult() { var h = Instance.RetrieveOrderResult; if (h != null) h(); }
    public static void DoProvideGoodsResult() { var h = Instance.ProvideGoodsResult; if (h != null) h(); }
    /// <summary>
    /// The purchase price is a single int passed through.
    /// </summary>
    public static void DoGetPurchasePriceResult(int price) { var h = Instance.GetPurchasePriceResult; if (h != null) h(price); }
    #endregion

    #region 摆摊
    /// <summary>
    /// Stall start carries no data; stall end reports how many sold and the money made.
    /// </summary>
    public static void DoStallStartResult() { var h = Instance.StallStartResult; if (h != null) h(); }
    /// <summary>
    /// Both ints: sellCount first, then sellMoney.
    /// </summary>
    public static void DoStallEndResult(int sellCount, int sellMoney) { var h = Instance.StallEndResult; if (h != null) h(sellCount, sellMoney); }
    public static void DoFindStallGoodsListResult(List<StallGoods> goodsList) { var h = Instance.FindStallGoodsListResult; if (h != null) h(goodsList); }
    public static void DoStallGoodsBuyResult() { var h = Instance.StallGoodsBuyResult; if (h != null) h(); }
    /// <summary>
    /// Log entry, whether the stall is over, then the totals of count and price.
    /// </summary>
    public static void DoStallGoodsBoughtNotify(SellLog log, bool isOver, int allCount, int allPrice) { var h = Instance.StallGoodsBoughtNotify; if (h != null) h(log, isOver, allCount, allPrice); }
    /// <summary>
    /// Last raiser; the log list is passed by reference like every other list here.
    /// </summary>
    public static void DoStallGetLogResult(List<SellLog> logList) { var h = Instance.StallGetLogResult; if (h != null) h(logList); }
    #endregion
}
