/*
 * Holds process-wide game state: a singleton list of text keys, and the GameWorld singleton with
 * bit flags, UI hand-off values, the current battle and its manager, and the player's guild. Most
 * members are static, and the flag properties and MyGuild reach instance fields through
 * Singleton<GameWorld>.Instance, so every caller sees the one shared instance. CreateBattle builds
 * a Battle and a BattleManager bound to it, other code reads them through GlobalBattle and
 * GlobalBattleManager, and DestroyBattle clears and drops both. InitTableData runs the table
 * initializers in sequence and then sets the IsInitTableData flag.
 */
using UnityEngine;

/// <summary>
/// Singleton wrapper around one fixed array of text key strings.
/// </summary>
public class GameTextKey : Singleton<GameTextKey>
{

    /// <summary>
    /// Being readonly, the field cannot be reassigned to another array, but individual elements can
    /// still be overwritten. Entries keep the declaration order of the literals.
    /// </summary>
    public readonly string[] KEY = { "Combat", "Attack", "Power", "Intellect", "Agility", "Endurance", "PerLv", "Point", "Pre-Destroy", "AutoFilter", "Destroy", "Destroyed", "All", "Class", "DestroyTheFollowingItems", "ItemsWereSelected", "Equipping", "Plus", 
                                  "Plus_AllInOne", "BatchPlus", "Lv", "Defense", "Equipped", "Essence", "Fight", "Buy", "Go", "MosaicTimes", "SuccessfulRate", "Mosaic", "Captain", "Equippe_AllInOne", "Advanced", "Hero", "Select", "Equippe",
                                  "Gem", "Life", "Price", "Recruit", "Job", "Prestige", "Detailed", "Growing", "Hard", "Crit", "Special", "Refresh", "NextTimeRefresh", "Quest", "Continue", "Inquiry", "Control", "Switch", "Exercise",
                                  "Godhead", "Skill", "Remove", "Upgrade", "NextLv", "Second", "BaseHurt", "ExtraHurt", "CD", "EnduranceConsume", "SkillPoint", "Reset", "ChangeGodhead", "Prayer", "Need", "Giveup", "Keep", "Remain",
                                  "SelectEquipment", "UpgradingWay", "Tenacity", "Setting", "Bulletin", "CustomerService", "Account", "GuildLv", "HeroAmount", "Coin", "BindingCoin", "BuildingLv", "Send", "Build", "FightTeam", "Limit",
                                  "Unknown", "Construct", "Bargain", "NewFeatures", "HeroLvMax", "Strength", "Dismantle", "Favorability", "Total", "Start", "HeroList", "ToAdvanced", "Arrange", "Sell", "PersonalAchievements",
                                  "AddDestroy", "Learning", "TaskTarget", "MissionCondition", "MissionCost", "RemainTime", "EditTeam", "RemoveDestroy", "Demand", "CanConstructed", "BuildingPoint", "DemandBuildingPoint", "Receive",
                                  "Prepaid", "HoldToTalk", "Group", "Shielding", "Friends", "Delete", "ShowDealMyself", "Amount", "UnitPrice", "TotalPrice", "CurrentlyAmount", "Insert", "BuildingOverview", "Server", "Recommend",
                                  "Library", "Sold", "Around", "Switching", "Battle", "Dating", "Player", "Booth", "Composite", "Define", "OffShelf", "DefineToSale", "Income", "Sum", "SalesRecord", "MyShop", "StopToSale", "ShopType",
                                  "StartToSale", "Sales", "Revenue", "WaitingToJoin", "Invite", "Inviting", "Search", "Order", "Sale", "AddOrders", "MyOrder", "OrderList", "SelectedItems", "YouHaveNotOrderedAnyItems", "AddGoods",
                                  "OrderAmount", "Fee", "ItemName", "JobType", "CombatValueRange", "TotalPriceRange", "PlusLevelRange", "GemMosaic", "Null", "Wisdom", "Dodge", "RemovedItem", "StallType", "AreaReset", "SilverCoin",
                                  "Guild", "Apply", "TeamMember", "SendPrivateMessage", "InviteAdd", "AddFriend", "BattleInvite", "ViewBattle", "HeroDetail", "LeaveTeam", "KickTeam", "SwitchCaptain", "ServerNow", "OfficialWebsite",
                                  "ContactUs", "Trailer", "Option", "OptionTitle", "OptionInfo", "HighQuality", "LowQuality", "TheWeatherEffectsON", "TheWeatherEffectsOFF", "ThreeDHighQuality", "ThreeDLowQuality", "Contribution",
                                  "GuildExp", "HeroExp", "ContactUsInfo", "Help_Options", "Help_Missions", "Help_FinishedD-Class", "Help_CheckChange", "Help_Start", "Help_Camera", "Help_Quit", "Help_RoleMove", "Help_Move", "Help_DieInfo",
                                  "Help_DizzinessInfo", "Help_AttackBTN", "Help_Attack", "Help_Roll", "Help_Skill", "Orders", "PageNumber", "NewHeroSupport", "Unopened", "Clean", "Hurt", "ContactUsTitle", "NoNP", "ClassHero",
                                  "Continued", "BattleTime", "HighestInjury", "PartsOfDestruction", "SceneDamage", "ComingSoon", "QQName", "Re-Search", "GoodAttack", "GoodSkill", "JobDescription", "RankNumber", "ArenaSignUpTime", 
                                  "ArenaOpenTime", "RankReward", "MyNowRank", "MyBestRank", "CanGetReward", "EveryWeekCanGetReward", "ScoresRank", "MyRankScores", "Rank", "ArenaScores", "PlayerInfo", "ArenaRank", "ArenaBossMatch", 
                                  "ArenaPlayerMatch", "TodayLastChallengeCount", "HonoursPoint", "WeekRank", "UWillUseGiantBoss", "Free", "StartMatch", "LastSecond", "AcceptOtherPlayerChallenge", "MyFriend", "MyRecentFirend", "MyBlock", 
                                  "SearchPlayer","Online","LastTimeLogIn","SearchResult","Day","Hour","Minute","SystemMail","RewardMail","PlayerMail","WriteMail","ReportMail","ReplyMail","MailContent","FromWhenSendMail","System",
                                  "TakeRewardMail","Accessories","Recipients","FriendList","MailTitle","SendMail","Supply","Exit","MailHasBeenSent","RemainBlood","IntoTown","IntoCountry","ApplyCitizenship","ImportantNotice","ContributionPoints",
                                  "ThisWeek","LastWeek","Cumulative","CurrentDevelopment","AfterDeleting","AllRecipients","ReceiveGift","RefreshTime","ResettingTimeAfter","Restoration", "MyCitizenship", "AddPlus", "RemovePlus", "ConfirmToSell", "ConfirmToOrder", "Stock", 
                                  "AddItemGoods", "CancelSearch", "Summon", "NullGems", "HadRead", "RecommendServer", "RangeServer", "VIPMaxSellPrice", "Replace", "Town_Box_Ask_1", "Town_Box_Ask_2", "Town_Box_Ask_3", "Msg_Btn_Confirm", 
                                  "Msg_Btn_Cancel", "Msg_Btn_OK", "Msg_C_Account_Null", "Msg_C_GuildName_Null", "Msg_C_CleanSave", "Msg_C_GetHero_Condition", "Msg_C_Ask_Quit_Game", "Msg_C_Ask_Quit", "Msg_C_ViplevelMustBe", "Msg_C_VipHang5Sale", 
                                  "Msg_C_AccmulateGoodsWill", "Msg_C_RefreshShopItem", "Msg_C_AvailableStockInadequate", "Msg_C_Go_Comment", "Msg_Btn_Go_Comment", "Msg_Btn_Wait_Comment", "Item_Grade_D", 
                                  "Item_Grade_C", "Item_Grade_B", "Item_Grade_A", "Item_Grade_S", "Item_Degree_1", "Item_Degree_2", "Item_Degree_3", "Item_Degree_4", "Item_Degree_5", "Hero_Grade_D", "Hero_Grade_C", "Hero_Grade_B", 
                                  "Hero_Grade_A", "Hero_Grade_S", "Raid_Diffi_D", "Raid_Diffi_C", "Raid_Diffi_B", "Raid_Diffi_A", "Raid_Diffi_S", "Raid_Diffi_Daily", "Raid_Diffi_Urgent", "Raid_Diffi_Backup", "Raid_Rating_D", "Raid_Rating_C", 
                                  "Raid_Rating_B", "Raid_Rating_A", "Raid_Rating_S", "Raid_Rating_Backup1", "Raid_Rating_Backup2", "Raid_Rating_Backup3", "Server_Status_Full", "Server_Status_Busy", "Server_Status_Idle", 
                                  "Server_Status_Free", "Server_Status_Maintenance", "Server_Status_Test", "Server_Status_Test_Super", "Monster_Human", "Monster_Biology_Normal", "Monster_Biology_Magic", "Job_Soldier", "Job_Berserker", "Job_Ranger", 
                                  "Job_Mage", "Job_Assassin", "New", "Weapon", "Helmet", "Body", "Pants", "Shoes", "Ornament", "Material", "Other", "Item_Armor_Helmet", "Item_Armor_Clothes", "Item_Armor_Trousers", "Item_Armor_Shoes", 
                                  "Item_Armor_Ornament", "Item_Armor_Backup1", "Item_Armor_Backup2", "Item_Armor_Backup3", "Item_Armor_Backup4", "Item_Armor_Backup5", "Item_Weapon_OneHand", "Item_Weapon_TwoHand", "Item_Weapon_Bow",
                                  "Item_Weapon_Shoot", "Item_Weapon_Magic", "Item_Weapon_Backup1", "Item_Weapon_Backup2", "Item_Weapon_Backup3", "Item_Weapon_Backup4", "Item_Weapon_Backup5", "Item_Use", "Item_SoulStone", 
                                  "Item_Chest", "Item_Backup1", "Item_Picture", "Item_Backup3", "Item_Backup4", "Item_Backup5", "Condition_Raid_Raid_Complete", "Condition_Raid_Achie_Complete", "Condition_Raid_Guild_Level", 
                                  "Condition_Raid_Hero_Count", "Condition_Raid_Quality_Hero_Count", "Condition_Raid_Hero_FightValue", "Condition_Raid_VIP_Level", "Condition_Raid_Country_Level", "Condition_Raid_CountryRank_Level", 
                                  "Condition_Raid_Point_Rating", "Condition_Raid_Reqitem_Amount", "Team_Msg_Btn_InviteAdd", "Team_Msg_Btn_AddFriend", "Team_Msg_Btn_BattleInvite", "Team_Msg_Btn_ViewBattle", "Team_Msg_Btn_HeroDetail", 
                                  "Team_Msg_Btn_LeaveTeam", "Team_Msg_Btn_KickTeam", "Team_Msg_Btn_SwitchCaptain", "Team_Msg_Btn_Block", "Stall_Type_Material", "Stall_Type_Default", "Stall_Type_Equip", 
                                  "World", "Area", "Team", "Business", "PrivateMessage", "Country", "Army", "Items", "Mission", "Undefined", "Let_Be_Perctnt", "Success_Percent", "Let_Be_Grow", "Time_Format_Minute", 
                                  "Raid_Title", "C1", "C2", "C3", "C4", "C5", "C6", "C7", "C8", "C9", "C10", "C11", "C12", "C13", "C14", "C15", "C16", "C17", "C18", "C19", "C20", "C21", "C22", "C23", "C24", "C25", "C26", 
                                  "C27", "C28", "C29", "C30", "C31", "C32", "C33", "C34", "C35", "C36", "C37", "C38", "C39", "C40", "C41", "C42", "Mission_Info_2", "Mission_Info_3", "Mission_Info_4", "Mission_Info_5", "Mission_Info_6", 
                                  "Mission_Info_7", "Mission_Info_8", "Mission_Info_9", "Mission_Info_10", "Mission_Info_11", "BMP_Account", "BMP_Bargain_c", "BMP_Clear_e", "BMP_Damage", "BMP_Fail", "BMP_GetHero_c", "BMP_GetHero_e", 
                                  "BMP_GuildName", "BMP_Hit", "BMP_Level", "BMP_NewHero_c", "BMP_NewHero_e", "BMP_Password", "BMP_Pre-Destroy_c", "BMP_TimeUp", "BMP_Title_Achieve_c", "BMP_Title_Achieve_e", "BMP_Title_Activity_c",
                                  "BMP_Title_Activity_e", "BMP_Title_Bargain_c", "BMP_Title_BlackMarket_c", "BMP_Title_BlackMarket_e", "BMP_Title_Build_c", "BMP_Title_Build_e", "BMP_Title_Construct_c", "BMP_Title_Destroy_c", 
                                  "BMP_Title_Destroy_e", "BMP_Title_Dot", "BMP_Title_GetHero_c", "BMP_Title_Guild_e", "BMP_Title_GuildBuild_c", "BMP_Title_GuildHelp_c", "BMP_Title_Help_e", "BMP_Title_Hero_c", "BMP_Title_Hero_e", 
                                  "BMP_Title_Hero_Equipment_Body_c", "BMP_Title_Hero_Equipment_c", "BMP_Title_Hero_Equipment_Helmet_c", "BMP_Title_Hero_Equipment_Ornament_c", "BMP_Title_Hero_Equipment_Pants_c",
                                  "BMP_Title_Hero_Equipment_Shoes_c", "BMP_Title_Hero_Equipment_Weapon_c", "BMP_Title_Hero_Plus_Advanced_c", "BMP_Title_Hero_Plus_Equipment_c", "BMP_Title_Hero_Plus_Exercise_c", 
                                  "BMP_Title_Hero_Plus_Godhead_c", "BMP_Title_Hero_Plus_Skill_c", "BMP_Title_Heroes_c", "BMP_Title_Heroes_e", "BMP_Title_Library_c", "BMP_Title_Library_e", "BMP_Title_Mosaic_c", "BMP_Title_Mosaic_e", 
                                  "BMP_Title_NewHero_c", "BMP_Title_NewHero_e", "BMP_Title_Plus_c", "BMP_Title_Plus_e", "BMP_Title_Quest_c", "BMP_Title_Quest_e", "BMP_Title_Team_c", "BMP_Title_Team_e", "BMP_Title_Town_Around_c", 
                                  "BMP_Title_Town_Around_e", "BMP_Title_Town_Business_Buy_c", "BMP_Title_Town_Business_Buy_e", "BMP_Title_Town_Business_Order_c", "BMP_Title_Town_Business_Order_e", "BMP_Title_Town_Business_Sell_c",
                                  "BMP_Title_Town_Business_Sell_e", "BMP_Title_Upgrade_c", "BMP_Title_Upgrade_e", "BMP_Title_Workshop_c", "BMP_Title_Workshop_e", "BMP_Treasure", "BMP_Up", "BMP_Victory", "BTN_Create", "BTN_Demo", 
                                  "BTN_Edit", "BTN_Login", "BTN_Start", "BMP_NoEndurance","POSITIVE","NEGATIVE","MULTIPLE","DIVISION","CROSS","Fraction","LEVEL","Perctnt", "ID", "Max", "Title_Colon", "Time_Format_Universal", "WeChatName", "FacebookName", "FacebookURL", "OfficialWeb", "AppStoreURL", "RANGE", "Date_Format_Universal", "MoneySymbol","ChatFormat",
                                  "Time_Format_PM","Time_Format_AM"  

    };
}

public class GameWorld : Singleton<GameWorld>
{

    #region -----------------游戏全局共有数据-----------------
    /// <summary>
    /// Each flag is a single bit in gState: bit 0 marks the first battle and bit 1 marks
    /// initialized table data. Example: with both set gState is 3, and clearing the first-battle
    /// flag leaves 2.
    /// </summary>
    public const int gState_FirstBattle = (1 << 0);                 //是否第一次战斗
    public const int gState_InitTableData = (1 << 1);               //是否已经初始化TableData
    
    public static Main main;
    public static GameObject uiRoot;
    static public bool gRunning = true;
    static public int gCounter = 0;
    static public e_type_scene gLoginServerSceneType;

    /// <summary>
    /// Null until CreateMyGuild runs; outside code reads it through the static MyGuild property.
    /// </summary>
    private GameGuild myGuild;     //玩家的公会信息

    /// <summary>
    /// IsFirstBattle and IsInitTableData pass this field by ref to Utility.SetBit, so the
    /// singleton's own field is changed rather than a copy.
    /// </summary>
    public int gState = 0;

    /// <summary>
    /// A static property that forwards to the singleton instance, so the flag is global;
    /// DestroyBattle resets it to false.
    /// </summary>
    static public bool IsFirstBattle
    {
        set
        {
            Utility.SetBit(ref Singleton<GameWorld>.Instance.gState, gState_FirstBattle, value);
        }
        get
        {
            return Utility.IsBit(Singleton<GameWorld>.Instance.gState, gState_FirstBattle);
        }
    }

    /// <summary>
    /// InitTableData sets this true only after all of its initializers have returned.
    /// </summary>
    static public bool IsInitTableData
    {
        set
        {
            Utility.SetBit(ref Singleton<GameWorld>.Instance.gState, gState_InitTableData, value);
        }
        get
        {
            return Utility.IsBit(Singleton<GameWorld>.Instance.gState, gState_InitTableData);
        }
    }

    #endregion

    #region ----------------- UI -----------------
    /// <summary>
    /// None is 0 and the others take 1 through 4 in declaration order, so reordering them changes
    /// their numeric values.
    /// </summary>
    public enum UISubType
    {
        None=0, 
        HeroQuest_FromFixRecruit,
        HeroList_FromHeroTeam,
        HeroList_FromQuest,
        HeroPlus_FromHeroListAdvance,
    }
    /// <summary>
    /// Static hand-off slots shared between UI screens; each keeps its value until code overwrites
    /// it, and DestroyUICacheHero both destroys the cached hero and resets the reference.
    /// </summary>
    public static GameHero gUICacheHero = null;
    public static int gUICacheValue = 0;
    public static UISubType gUISubType = UISubType.None;

    /// <summary>
    /// Call this only while a hero is cached. With gUICacheHero null, the Destroy call throws
    /// before the field is cleared.
    /// </summary>
    static public void DestroyUICacheHero()
    {
        gUICacheHero.Destroy();
        gUICacheHero = null;
    }
    #endregion

    #region -----------------战斗-----------------

    /// <summary>
    /// Static, so one battle and one manager are current at a time; GameMapObjects and NpcEntity
    /// reach the path finder through GlobalBattle.
    /// </summary>
    static Battle battle;
    static BattleManager battleManager;

    /// <summary>
    /// An existing battle is replaced without calling its ClearData, with a warning logged, and a
    /// fresh pair is built. The manager is created after the battle because it takes the battle as
    /// its constructor argument. Always returns true.
    /// </summary>
    public static bool CreateBattle(BattleType type, int raidID)
    {
        if (battle != null)
        {
            battle = null;
            Debug.LogWarning("CreateBattle battle is not null!!!");
        }
        battle = new Battle(type, raidID);

        battleManager = new BattleManager(battle);

        return true;
    }
    /// <summary>
    /// Expects CreateBattle to have run, since both fields are dereferenced without null checks.
    /// Resets the first-battle flag, clears the manager before the battle it was built on, and
    /// nulls both, so GlobalBattle and GlobalBattleManager read null afterwards.
    /// </summary>
    public static void DestroyBattle()
    {
        IsFirstBattle = false;

        battleManager.ClearData();
        battleManager = null;
        battle.ClearData();
        battle = null;
    }

    /// <summary>
    /// Only requests a fade transition to the world state; it does not call DestroyBattle itself.
    /// </summary>
    public static void ExitBattle()
    {
        Singleton<StateTransform>.Instance.TransformState(StateManager.StateDefine.STATE_WORLD, StateTransform.TransformType.FadeInOut);
    }

    public static Battle GlobalBattle
    {
        get { return battle; }
    }

    public static BattleManager GlobalBattleManager
    {
        get { return battleManager; }
    }

    #endregion

    public void Init()
    {
        Debug.Log("GameWorld.init()!!!");
    }

    public static GameGuild MyGuild
    {
        get { return Singleton<GameWorld>.Instance.myGuild; }
    }

    /// <summary>
    /// Replaces any existing guild object with a new one, dropping whatever the previous one held.
    /// </summary>
    public void CreateMyGuild()
    {
        myGuild = new GameGuild();
    }

    // 游戏对象的数值初始（游戏对象的属性基本上都来源于这个表）
    public void InitTableData()
    {
        // Initializers run in this fixed order; if one throws, the later ones are skipped and
        // IsInitTableData stays unset.
        Raid.InitRaidList();                        //根据本地表数据，初始化闯关玩法配置表
        GuildBuildingData.InitAllGuildBuildingDataList();
        Combo.InitAllComboList();
        HeroCreateData.InitAllCreateHeroDataList();
        Singleton<SettingManager>.Instance.InitTableSetting();
        IsInitTableData = true;
    }   

}
