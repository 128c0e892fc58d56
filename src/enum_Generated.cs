/*
 * Declares the game's shared enumerations. They cover text identifiers, guild NPCs, languages,
 * camera layers, scene objects, sounds, UI views, chat, mail, raids, items, buffs and battle
 * positions. No enum carries methods or state, so the numbers behind the names are what code
 * stores, compares and casts. Several runs inside eGameText follow the same order as a smaller
 * enum declared later, shifted by a fixed offset, so the two must be kept in step by hand. Some
 * enums have no zero member or use -1 for None, which matters because an unset enum field in C#
 * holds 0.
 */
using System;

/// <summary>
/// Values run without gaps from 0 to 624, 625 members in all. Inserting a member in the middle
/// renumbers everything after it unless explicit values are kept. Any stored or serialized number
/// would then name a different text.
/// </summary>
public enum eGameText
{
	Combat = 0,
	Attack = 1,
	Power = 2,
	Intellect = 3,
	Agility = 4,
	Endurance = 5,
	PerLv = 6,
	Point = 7,
	PreDestroy = 8,
	AutoFilter = 9,
	Destroy = 10,
	Destroyed = 11,
	All = 12,
	Class = 13,
	DestroyTheFollowingItems = 14,
	ItemsWereSelected = 15,
	Equipping = 16,
	Plus = 17,
	Plus_AllInOne = 18,
	BatchPlus = 19,
	Lv = 20,
	Defense = 21,
	Equipped = 22,
	Essence = 23,
	Fight = 24,
	Buy = 25,
	Go = 26,
	MosaicTimes = 27,
	SuccessfulRate = 28,
	Mosaic = 29,
	Captain = 30,
	Equippe_AllInOne = 31,
	Advanced = 32,
	Hero = 33,
	Select = 34,
	Equippe = 35,
	Gem = 36,
	Life = 37,
	Price = 38,
	Recruit = 39,
	Job = 40,
	Prestige = 41,
	Detailed = 42,
	Growing = 43,
	Hard = 44,
	Crit = 45,
	Special = 46,
	Refresh = 47,
	NextTimeRefresh = 48,
	Quest = 49,
	Continue = 50,
	Inquiry = 51,
	Control = 52,
	Switch = 53,
	Exercise = 54,
	Godhead = 55,
	Skill = 56,
	Remove = 57,
	Upgrade = 58,
	NextLv = 59,
	Second = 60,
	BaseHurt = 61,
	ExtraHurt = 62,
	CD = 63,
	EnduranceConsume = 64,
	SkillPoint = 65,
	Reset = 66,
	ChangeGodhead = 67,
	Prayer = 68,
	Need = 69,
	Giveup = 70,
	Keep = 71,
	Remain = 72,
	SelectEquipment = 73,
	UpgradingWay = 74,
	Tenacity = 75,
	Setting = 76,
	Bulletin = 77,
	CustomerService = 78,
	Account = 79,
	GuildLv = 80,
	HeroAmount = 81,
	Coin = 82,
	BindingCoin = 83,
	BuildingLv = 84,
	Send = 85,
	Build = 86,
	FightTeam = 87,
	Limit = 88,
	Unknown = 89,
	Construct = 90,
	Bargain = 91,
	NewFeatures = 92,
	HeroLvMax = 93,
	Strength = 94,
	Dismantle = 95,
	Favorability = 96,
	Total = 97,
	Start = 98,
	HeroList = 99,
	ToAdvanced = 100,
	Arrange = 101,
	Sell = 102,
	PersonalAchievements = 103,
	AddDestroy = 104,
	Learning = 105,
	TaskTarget = 106,
	MissionCondition = 107,
	MissionCost = 108,
	RemainTime = 109,
	EditTeam = 110,
	RemoveDestroy = 111,
	Demand = 112,
	CanConstructed = 113,
	BuildingPoint = 114,
	DemandBuildingPoint = 115,
	Receive = 116,
	Prepaid = 117,
	HoldToTalk = 118,
	Group = 119,
	Shielding = 120,
	Friends = 121,
	Delete = 122,
	ShowDealMyself = 123,
	Amount = 124,
	UnitPrice = 125,
	TotalPrice = 126,
	CurrentlyAmount = 127,
	Insert = 128,
	BuildingOverview = 129,
	Server = 130,
	Recommend = 131,
	Library = 132,
	Sold = 133,
	Around = 134,
	Switching = 135,
	Battle = 136,
	Dating = 137,
	Player = 138,
	Booth = 139,
	Composite = 140,
	Define = 141,
	OffShelf = 142,
	DefineToSale = 143,
	Income = 144,
	Sum = 145,
	SalesRecord = 146,
	MyShop = 147,
	StopToSale = 148,
	ShopType = 149,
	StartToSale = 150,
	Sales = 151,
	Revenue = 152,
	WaitingToJoin = 153,
	Invite = 154,
	Inviting = 155,
	Search = 156,
	Order = 157,
	Sale = 158,
	AddOrders = 159,
	MyOrder = 160,
	OrderList = 161,
	SelectedItems = 162,
	YouHaveNotOrderedAnyItems = 163,
	AddGoods = 164,
	OrderAmount = 165,
	Fee = 166,
	ItemName = 167,
	JobType = 168,
	CombatValueRange = 169,
	TotalPriceRange = 170,
	PlusLevelRange = 171,
	GemMosaic = 172,
	Null = 173,
	Wisdom = 174,
	Dodge = 175,
	RemovedItem = 176,
	StallType = 177,
	AreaReset = 178,
	SilverCoin = 179,
	Guild = 180,
	Apply = 181,
	TeamMember = 182,
	SendPrivateMessage = 183,
	InviteAdd = 184,
	AddFriend = 185,
	BattleInvite = 186,
	ViewBattle = 187,
	HeroDetail = 188,
	LeaveTeam = 189,
	KickTeam = 190,
	SwitchCaptain = 191,
	ServerNow = 192,
	OfficialWebsite = 193,
	ContactUs = 194,
	Trailer = 195,
	Option = 196,
	OptionTitle = 197,
	OptionInfo = 198,
	HighQuality = 199,
	LowQuality = 200,
	TheWeatherEffectsON = 201,
	TheWeatherEffectsOFF = 202,
	ThreeDHighQuality = 203,
	ThreeDLowQuality = 204,
	Contribution = 205,
	GuildExp = 206,
	HeroExp = 207,
	ContactUsInfo = 208,
	Help_Options = 209,
	Help_Missions = 210,
	Help_FinishedDClass = 211,
	Help_CheckChange = 212,
	Help_Start = 213,
	Help_Camera = 214,
	Help_Quit = 215,
	Help_RoleMove = 216,
	Help_Move = 217,
	Help_DieInfo = 218,
	Help_DizzinessInfo = 219,
	Help_AttackBTN = 220,
	Help_Attack = 221,
	Help_Roll = 222,
	Help_Skill = 223,
	Orders = 224,
	PageNumber = 225,
	NewHeroSupport = 226,
	Unopened = 227,
	Clean = 228,
	Hurt = 229,
	ContactUsTitle = 230,
	NoNP = 231,
	ClassHero = 232,
	Continued = 233,
	BattleTime = 234,
	HighestInjury = 235,
	PartsOfDestruction = 236,
	SceneDamage = 237,
	ComingSoon = 238,
	QQName = 239,
	ReSearch = 240,
	GoodAttack = 241,
	GoodSkill = 242,
	JobDescription = 243,
	RankNumber = 244,
	ArenaSignUpTime = 245,
	ArenaOpenTime = 246,
	RankReward = 247,
	MyNowRank = 248,
	MyBestRank = 249,
	CanGetReward = 250,
	EveryWeekCanGetReward = 251,
	ScoresRank = 252,
	MyRankScores = 253,
	Rank = 254,
	ArenaScores = 255,
	PlayerInfo = 256,
	ArenaRank = 257,
	ArenaBossMatch = 258,
	ArenaPlayerMatch = 259,
	TodayLastChallengeCount = 260,
	HonoursPoint = 261,
	WeekRank = 262,
	UWillUseGiantBoss = 263,
	Free = 264,
	StartMatch = 265,
	LastSecond = 266,
	AcceptOtherPlayerChallenge = 267,
	MyFriend = 268,
	MyRecentFirend = 269,
	MyBlock = 270,
	SearchPlayer = 271,
	Online = 272,
	LastTimeLogIn = 273,
	SearchResult = 274,
	Day = 275,
	Hour = 276,
	Minute = 277,
	SystemMail = 278,
	RewardMail = 279,
	PlayerMail = 280,
	WriteMail = 281,
	ReportMail = 282,
	ReplyMail = 283,
	MailContent = 284,
	FromWhenSendMail = 285,
	System = 286,
	TakeRewardMail = 287,
	Accessories = 288,
	Recipients = 289,
	FriendList = 290,
	MailTitle = 291,
	SendMail = 292,
	Supply = 293,
	Exit = 294,
	MailHasBeenSent = 295,
	RemainBlood = 296,
	IntoTown = 297,
	IntoCountry = 298,
	ApplyCitizenship = 299,
	ImportantNotice = 300,
	ContributionPoints = 301,
	ThisWeek = 302,
	LastWeek = 303,
	Cumulative = 304,
	CurrentDevelopment = 305,
	AfterDeleting = 306,
	AllRecipients = 307,
	ReceiveGift = 308,
	RefreshTime = 309,
	ResettingTimeAfter = 310,
	Restoration = 311,
	MyCitizenship = 312,
	AddPlus = 313,
	RemovePlus = 314,
	ConfirmToSell = 315,
	ConfirmToOrder = 316,
	Stock = 317,
	AddItemGoods = 318,
	CancelSearch = 319,
	Summon = 320,
	NullGems = 321,
	HadRead = 322,
	RecommendServer = 323,
	RangeServer = 324,
	VIPMaxSellPrice = 325,
	Replace = 326,
	Town_Box_Ask_1 = 327,
	Town_Box_Ask_2 = 328,
	Town_Box_Ask_3 = 329,
	/// <summary>
	/// The Msg_* run holds button and message entries side by side. Both kinds share one numbering,
	/// so the prefix is the only thing that tells them apart.
	/// </summary>
	Msg_Btn_Confirm = 330,
	Msg_Btn_Cancel = 331,
	Msg_Btn_OK = 332,
	Msg_C_Account_Null = 333,
	Msg_C_GuildName_Null = 334,
	Msg_C_CleanSave = 335,
	Msg_C_GetHero_Condition = 336,
	Msg_C_Ask_Quit_Game = 337,
	Msg_C_Ask_Quit = 338,
	Msg_C_ViplevelMustBe = 339,
	Msg_C_VipHang5Sale = 340,
	Msg_C_AccmulateGoodsWill = 341,
	Msg_C_RefreshShopItem = 342,
	Msg_C_AvailableStockInadequate = 343,
	Msg_C_Go_Comment = 344,
	Msg_Btn_Go_Comment = 345,
	Msg_Btn_Wait_Comment = 346,
	/// <summary>
	/// Item_Grade_D through Item_Grade_S occupy 347 to 351 in ascending D, C, B, A, S order.
	/// Hero_Grade_D through Hero_Grade_S follow the same order at 357 to 361.
	/// </summary>
	Item_Grade_D = 347,
	Item_Grade_C = 348,
	Item_Grade_B = 349,
	Item_Grade_A = 350,
	Item_Grade_S = 351,
	Item_Degree_1 = 352,
	Item_Degree_2 = 353,
	Item_Degree_3 = 354,
	Item_Degree_4 = 355,
	Item_Degree_5 = 356,
	/// <summary>
	/// Hero_Grade_D..Hero_Grade_S match e_type_heroGrade member for member with an offset of 357.
	/// For example, Grade_A is 3, and 3 + 357 = 360, which is Hero_Grade_A.
	/// </summary>
	Hero_Grade_D = 357,
	Hero_Grade_C = 358,
	Hero_Grade_B = 359,
	Hero_Grade_A = 360,
	Hero_Grade_S = 361,
	/// <summary>
	/// Raid_Diffi_D..Raid_Diffi_Backup match e_type_RaidDifficulty's eight members in order with an
	/// offset of 362. For example, Diffi_Daily is 5, and 5 + 362 = 367, which is Raid_Diffi_Daily.
	/// </summary>
	Raid_Diffi_D = 362,
	Raid_Diffi_C = 363,
	Raid_Diffi_B = 364,
	Raid_Diffi_A = 365,
	Raid_Diffi_S = 366,
	Raid_Diffi_Daily = 367,
	Raid_Diffi_Urgent = 368,
	Raid_Diffi_Backup = 369,
	/// <summary>
	/// Raid_Rating_D..Raid_Rating_Backup3 match e_type_RaidRating's eight members in order with an
	/// offset of 370. For example, Rating_S is 4, and 4 + 370 = 374, which is Raid_Rating_S.
	/// </summary>
	Raid_Rating_D = 370,
	Raid_Rating_C = 371,
	Raid_Rating_B = 372,
	Raid_Rating_A = 373,
	Raid_Rating_S = 374,
	Raid_Rating_Backup1 = 375,
	Raid_Rating_Backup2 = 376,
	Raid_Rating_Backup3 = 377,
	Server_Status_Full = 378,
	Server_Status_Busy = 379,
	Server_Status_Idle = 380,
	Server_Status_Free = 381,
	Server_Status_Maintenance = 382,
	Server_Status_Test = 383,
	Server_Status_Test_Super = 384,
	Monster_Human = 385,
	Monster_Biology_Normal = 386,
	Monster_Biology_Magic = 387,
	Job_Soldier = 388,
	Job_Berserker = 389,
	Job_Ranger = 390,
	Job_Mage = 391,
	Job_Assassin = 392,
	New = 393,
	Weapon = 394,
	Helmet = 395,
	Body = 396,
	Pants = 397,
	Shoes = 398,
	Ornament = 399,
	Material = 400,
	Other = 401,
	Item_Armor_Helmet = 402,
	Item_Armor_Clothes = 403,
	Item_Armor_Trousers = 404,
	Item_Armor_Shoes = 405,
	Item_Armor_Ornament = 406,
	Item_Armor_Backup1 = 407,
	Item_Armor_Backup2 = 408,
	Item_Armor_Backup3 = 409,
	Item_Armor_Backup4 = 410,
	Item_Armor_Backup5 = 411,
	Item_Weapon_OneHand = 412,
	Item_Weapon_TwoHand = 413,
	Item_Weapon_Bow = 414,
	Item_Weapon_Shoot = 415,
	Item_Weapon_Magic = 416,
	Item_Weapon_Backup1 = 417,
	Item_Weapon_Backup2 = 418,
	Item_Weapon_Backup3 = 419,
	Item_Weapon_Backup4 = 420,
	Item_Weapon_Backup5 = 421,
	Item_Use = 422,
	Item_SoulStone = 423,
	Item_Chest = 424,
	Item_Backup1 = 425,
	Item_Picture = 426,
	Item_Backup3 = 427,
	Item_Backup4 = 428,
	Item_Backup5 = 429,
	/// <summary>
	/// Condition_Raid_* lines up with e_type_Condition_Raid's non-None members 1 to 11 with an
	/// offset of 429. For example, Hero_Count is 4, and 4 + 429 = 433, which is
	/// Condition_Raid_Hero_Count. Adding a condition to one enum without the other breaks this
	/// match.
	/// </summary>
	Condition_Raid_Raid_Complete = 430,
	Condition_Raid_Achie_Complete = 431,
	Condition_Raid_Guild_Level = 432,
	Condition_Raid_Hero_Count = 433,
	Condition_Raid_Quality_Hero_Count = 434,
	Condition_Raid_Hero_FightValue = 435,
	Condition_Raid_VIP_Level = 436,
	Condition_Raid_Country_Level = 437,
	Condition_Raid_CountryRank_Level = 438,
	Condition_Raid_Point_Rating = 439,
	Condition_Raid_Reqitem_Amount = 440,
	/// <summary>
	/// Team_Msg_Btn_* follows e_type_TeamMsgBtn's members 0 to 8 in the same order with an offset
	/// of 441. For example, KickTeam is 6, and 6 + 441 = 447.
	/// </summary>
	Team_Msg_Btn_InviteAdd = 441,
	Team_Msg_Btn_AddFriend = 442,
	Team_Msg_Btn_BattleInvite = 443,
	Team_Msg_Btn_ViewBattle = 444,
	Team_Msg_Btn_HeroDetail = 445,
	Team_Msg_Btn_LeaveTeam = 446,
	Team_Msg_Btn_KickTeam = 447,
	Team_Msg_Btn_SwitchCaptain = 448,
	Team_Msg_Btn_Block = 449,
	/// <summary>
	/// The Stall_Type_* run follows e_type_Stall's three real members in the same order (material,
	/// default, equip) with an offset of 450. For example, Stall_type_equip is 2, and 2 + 450 =
	/// 452.
	/// </summary>
	Stall_Type_Material = 450,
	Stall_Type_Default = 451,
	Stall_Type_Equip = 452,
	World = 453,
	Area = 454,
	Team = 455,
	Business = 456,
	PrivateMessage = 457,
	Country = 458,
	Army = 459,
	Items = 460,
	Mission = 461,
	Undefined = 462,
	Let_Be_Perctnt = 463,
	Success_Percent = 464,
	Let_Be_Grow = 465,
	Time_Format_Minute = 466,
	Raid_Title = 467,
	C1 = 468,
	C2 = 469,
	C3 = 470,
	C4 = 471,
	C5 = 472,
	C6 = 473,
	C7 = 474,
	C8 = 475,
	C9 = 476,
	C10 = 477,
	C11 = 478,
	C12 = 479,
	C13 = 480,
	C14 = 481,
	C15 = 482,
	C16 = 483,
	C17 = 484,
	C18 = 485,
	C19 = 486,
	C20 = 487,
	C21 = 488,
	C22 = 489,
	C23 = 490,
	C24 = 491,
	C25 = 492,
	C26 = 493,
	C27 = 494,
	C28 = 495,
	C29 = 496,
	C30 = 497,
	C31 = 498,
	C32 = 499,
	C33 = 500,
	C34 = 501,
	C35 = 502,
	C36 = 503,
	C37 = 504,
	C38 = 505,
	C39 = 506,
	C40 = 507,
	C41 = 508,
	C42 = 509,
	Mission_Info_2 = 510,
	Mission_Info_3 = 511,
	Mission_Info_4 = 512,
	Mission_Info_5 = 513,
	Mission_Info_6 = 514,
	Mission_Info_7 = 515,
	Mission_Info_8 = 516,
	Mission_Info_9 = 517,
	Mission_Info_10 = 518,
	Mission_Info_11 = 519,
	BMP_Account = 520,
	BMP_Bargain_c = 521,
	BMP_Clear_e = 522,
	BMP_Damage = 523,
	BMP_Fail = 524,
	BMP_GetHero_c = 525,
	BMP_GetHero_e = 526,
	BMP_GuildName = 527,
	BMP_Hit = 528,
	BMP_Level = 529,
	BMP_NewHero_c = 530,
	BMP_NewHero_e = 531,
	BMP_Password = 532,
	BMP_PreDestroy_c = 533,
	BMP_TimeUp = 534,
	BMP_Title_Achieve_c = 535,
	BMP_Title_Achieve_e = 536,
	BMP_Title_Activity_c = 537,
	BMP_Title_Activity_e = 538,
	BMP_Title_Bargain_c = 539,
	BMP_Title_BlackMarket_c = 540,
	BMP_Title_BlackMarket_e = 541,
	BMP_Title_Build_c = 542,
	BMP_Title_Build_e = 543,
	BMP_Title_Construct_c = 544,
	BMP_Title_Destroy_c = 545,
	BMP_Title_Destroy_e = 546,
	BMP_Title_Dot = 547,
	BMP_Title_GetHero_c = 548,
	BMP_Title_Guild_e = 549,
	BMP_Title_GuildBuild_c = 550,
	BMP_Title_GuildHelp_c = 551,
	BMP_Title_Help_e = 552,
	BMP_Title_Hero_c = 553,
	BMP_Title_Hero_e = 554,
	BMP_Title_Hero_Equipment_Body_c = 555,
	BMP_Title_Hero_Equipment_c = 556,
	BMP_Title_Hero_Equipment_Helmet_c = 557,
	BMP_Title_Hero_Equipment_Ornament_c = 558,
	BMP_Title_Hero_Equipment_Pants_c = 559,
	BMP_Title_Hero_Equipment_Shoes_c = 560,
	BMP_Title_Hero_Equipment_Weapon_c = 561,
	BMP_Title_Hero_Plus_Advanced_c = 562,
	BMP_Title_Hero_Plus_Equipment_c = 563,
	BMP_Title_Hero_Plus_Exercise_c = 564,
	BMP_Title_Hero_Plus_Godhead_c = 565,
	BMP_Title_Hero_Plus_Skill_c = 566,
	BMP_Title_Heroes_c = 567,
	BMP_Title_Heroes_e = 568,
	BMP_Title_Library_c = 569,
	BMP_Title_Library_e = 570,
	BMP_Title_Mosaic_c = 571,
	BMP_Title_Mosaic_e = 572,
	BMP_Title_NewHero_c = 573,
	BMP_Title_NewHero_e = 574,
	BMP_Title_Plus_c = 575,
	BMP_Title_Plus_e = 576,
	BMP_Title_Quest_c = 577,
	BMP_Title_Quest_e = 578,
	BMP_Title_Team_c = 579,
	BMP_Title_Team_e = 580,
	BMP_Title_Town_Around_c = 581,
	BMP_Title_Town_Around_e = 582,
	BMP_Title_Town_Business_Buy_c = 583,
	BMP_Title_Town_Business_Buy_e = 584,
	BMP_Title_Town_Business_Order_c = 585,
	BMP_Title_Town_Business_Order_e = 586,
	BMP_Title_Town_Business_Sell_c = 587,
	BMP_Title_Town_Business_Sell_e = 588,
	BMP_Title_Upgrade_c = 589,
	BMP_Title_Upgrade_e = 590,
	BMP_Title_Workshop_c = 591,
	BMP_Title_Workshop_e = 592,
	BMP_Treasure = 593,
	BMP_Up = 594,
	BMP_Victory = 595,
	BTN_Create = 596,
	BTN_Demo = 597,
	BTN_Edit = 598,
	BTN_Login = 599,
	BTN_Start = 600,
	BMP_NoEndurance = 601,
	POSITIVE = 602,
	NEGATIVE = 603,
	MULTIPLE = 604,
	DIVISION = 605,
	CROSS = 606,
	Fraction = 607,
	LEVEL = 608,
	Perctnt = 609,
	ID = 610,
	Max = 611,
	Title_Colon = 612,
	Time_Format_Universal = 613,
	WeChatName = 614,
	FacebookName = 615,
	FacebookURL = 616,
	OfficialWeb = 617,
	AppStoreURL = 618,
	RANGE = 619,
	Date_Format_Universal = 620,
	MoneySymbol = 621,
	ChatFormat = 622,
	Time_Format_PM = 623,
	/// <summary>
	/// Time_Format_AM is the last member at 624, so any count or array sized by eGameText needs 625
	/// slots.
	/// </summary>
	Time_Format_AM = 624
}

/// <summary>
/// None is 0, so an unset field of this type reads as None. The other members run without gaps from
/// 1 to 13.
/// </summary>
public enum eGuildNPC
{
	None = 0,
	Help = 1,
	Item = 2,
	Bag = 3,
	Skill = 4,
	Shop = 5,
	HeroFixRecruit = 6,
	SoulRecruit = 7,
	Raid = 8,
	WorldMap = 9,
	Pub = 10,
	Mail = 11,
	AD = 12,
	Chat = 13
}

/// <summary>
/// The values 1, 2 and 4 are distinct bits, so they can be OR-ed together. For example, ItemID |
/// Part gives 5. The enum has no Flags attribute, so ToString on a combined value prints the number
/// instead of member names. Zero has no name here, so a default field matches no member.
/// </summary>
public enum eItemSortFilter
{
	ItemID = 1,
	Equip = 2,
	Part = 4
}

public enum eLanguage
{
	Chinese_Simple = 0,
	Chinese_Trandition = 1,
	English = 2,
	Japanese = 3,
	Korean = 4
}

/// <summary>
/// Values run 0 to 5 in declaration order. The digit in each name matches its value except for
/// Camera_2D_Depth_10, which is 5. Code that parses the name would get a different number from code
/// that casts the value.
/// </summary>
public enum eLayer
{
	Camera_3D_Depth_0 = 0,
	Camera_2D_Depth_1 = 1,
	Camera_3D_Depth_2 = 2,
	Camera_2D_Depth_3 = 3,
	Camera_3D_Depth_4 = 4,
	Camera_2D_Depth_10 = 5
}

public enum eMapSignType
{
	START = 0,
	NPC = 1,
	EVENT = 2,
	ENTITY_SERVER = 3,
	ENTITY_CLIENT = 4
}

public enum eModelColliderType
{
	Box = 0,
	Sector = 1
}

public enum ePart
{
	Part_0 = 0,
	Part_1 = 1,
	Part_2 = 2
}

public enum eRewardType
{
	None = 0,
	Hero = 1,
	HeroList = 2,
	Item = 3,
	ItemList = 4,
	Money1 = 5,
	Money2 = 6,
	Money3 = 7,
	Elite = 8,
	GuildExp = 9,
	HeroExp = 10,
	Manual = 11,
	Contribution = 12,
	Composite = 13
}

public enum eRoleCommand
{
	move = 0,
	skill = 1,
	attack = 2
}

/// <summary>
/// None is -1, not 0, so a field left at default(eSceneObj) holds 0. That value is neither None nor
/// any named object. The other values are large and not evenly spaced: 2300017, 2300027 and
/// 2300037, then 2300040. Casting an arbitrary int can therefore produce an unnamed value, which
/// Enum.IsDefined would report.
/// </summary>
public enum eSceneObj
{
	None = -1,
	Guild3D = 2300017,
	WorldMap3D = 2300027,
	Guide3D = 2300037,
	CreateHero_StandAlone = 2300040
}

public enum eSetting
{
	Bulletin = 0,
	Setting = 1,
	Account = 2,
	CustomerService = 3,
	Billing = 4,
	Social = 5
}

/// <summary>
/// Like eSceneObj, None is -1, so an unset field holds 0 rather than None.
/// </summary>
public enum eSound_BGM
{
	None = -1,
	MainMenu = 7100016,
	GetNewHero = 7100186
}

/// <summary>
/// None is -1. The named effects step by exactly 10, from 7200016 up to 7200116, eleven values in
/// all.
/// </summary>
public enum eSound_Effect
{
	None = -1,
	OpenList = 7200016,
	BtnYes = 7200026,
	BtnNo = 7200036,
	BtnBattle = 7200046,
	BattleVictory = 7200056,
	BattleFail = 7200066,
	BtnControl = 7200076,
	HeroLevelUp = 7200086,
	PushAnyKey = 7200096,
	BarExp = 7200106,
	BattleReward = 7200116
}

/// <summary>
/// None is -1, so an unset field is 0 rather than None. The remaining values rise in steps of 10
/// from 3110020, but with gaps. For example, nothing is named 3110090, 3110100, 3110210 or 3110400
/// to 3110440, so a value computed by stepping 10 can land on an unnamed view.
/// </summary>
public enum eUIView
{
	None = -1,
	Loading = 3110020,
	Login = 3110030,
	CreateHero = 3110040,
	Battle = 3110050,
	BattleVictory = 3110060,
	BattleFail = 3110070,
	BattleReward = 3110080,
	ItemLibrary = 3110110,
	ItemDecom = 3110120,
	ItemIntensify = 3110130,
	ItemComposite = 3110140,
	ItemInlay = 3110150,
	HeroList = 3110160,
	HeroGrow = 3110170,
	HeroFixRecruit = 3110180,
	Soul = 3110190,
	HeroQuest = 3110200,
	HeroTeam = 3110220,
	HeroUpgrade = 3110230,
	Guild = 3110240,
	GuildSkill = 3110250,
	Shop = 3110260,
	Raid = 3110270,
	MessageShot = 3110280,
	Achieve = 3110290,
	Activity = 3110300,
	MessageDialog = 3110310,
	Chat = 3110320,
	Town = 3110330,
	Town_Around = 3110340,
	Town_Team = 3110350,
	Town_Stall = 3110360,
	Town_Switching = 3110370,
	Town_Business = 3110380,
	WorldMap = 3110390,
	BattleTimeUp = 3110450,
	Town_Box = 3110460,
	Box_Hero_Info = 3110470,
	Raid_StandAlone = 3110480,
	VipBoxInfo = 3110490,
	GetNewHero_StandAlone = 3110500,
	MapHud = 3110520,
	Battle_PC = 3110530,
	Logo = 3110540,
	Friend = 3110550,
	Mail = 3110560
}

public enum e_tyep_ChatAttachment
{
	Item = 0,
	Mission = 1,
	Business = 2
}

/// <summary>
/// Values start at 1, so the default 0 matches neither Text_Chat nor Voice_Chat.
/// </summary>
public enum e_tyep_ChatText
{
	Text_Chat = 1,
	Voice_Chat = 2
}

public enum e_tyep_NoticeMsg
{
	Notice_none = 0,
	Notice_normal = 1,
	Notice_scroll = 2,
	Notice_system = 3,
	Notice_pop = 4
}

/// <summary>
/// Channel_None is 0 and the seven channels are 1 to 7 without gaps. An unset field therefore means
/// no channel.
/// </summary>
public enum e_type_ChatChannel
{
	Channel_None = 0,
	Channel_World = 1,
	Channel_Area = 2,
	Channel_Team = 3,
	Channel_Trade = 4,
	Channel_Private = 5,
	Channel_Country = 6,
	Channel_Legion = 7
}

/// <summary>
/// Values run without gaps from 0 to 23. backup1 and backup2 sit at 3 and 16, inside the range, so
/// removing them would renumber the members after them.
/// </summary>
public enum e_type_Code_Jump
{
	None = 0,
	Progress_Raid = 1,
	Raid = 2,
	backup1 = 3,
	UI_Intens = 4,
	UI_Inlay = 5,
	UI_Identify = 6,
	UI_Pay = 7,
	UI_Arena = 8,
	UI_Hero_Main = 9,
	UI_Building = 10,
	UI_Army = 11,
	UI_Hero_Spirit = 12,
	UI_Recruit_Fix = 13,
	UI_Recruit_Random = 14,
	UI_Storage = 15,
	backup2 = 16,
	UI_Friend = 17,
	UI_Chat = 18,
	UI_Shop_ID = 19,
	UI_Country = 20,
	UI_Country_War = 21,
	UI_City = 22,
	UI_Hunting = 23
}

/// <summary>
/// None is 0 and the conditions run from 1 to 38. This numbering is independent of
/// e_type_Condition_Raid, even where member names match. For example, Raid_Complete is 2 here and 1
/// there, so casting between the two enums changes the meaning.
/// </summary>
public enum e_type_Condition_Achi
{
	None = 0,
	Raid_Count = 1,
	Raid_Complete = 2,
	Monster_Kill = 3,
	Intens = 4,
	Inlay = 5,
	Identify = 6,
	Quality_Hero_Count = 7,
	backup1 = 8,
	backup2 = 9,
	backup3 = 10,
	backup4 = 11,
	Guild_Level = 12,
	Vip_Level = 13,
	Country_Level = 14,
	CountryRank_Level = 15,
	Hero_Count = 16,
	Arena_Enter_Count = 17,
	Arena_Win_Count = 18,
	Learn_Skill_Count = 19,
	Godship_Levup_Count = 20,
	Training_Count = 21,
	Building_Levup_Count = 22,
	Has_Army = 23,
	Recruit_Spirit_Count = 24,
	Recruit_Fix_Count = 25,
	Recruit_Random_Count = 26,
	Sell_Item_Count = 27,
	Hero_FightValue = 28,
	Arena_Rank = 29,
	Friend_Count = 30,
	Chat_Count = 31,
	Buy_Shop_Item_Count = 32,
	Success_Stall_Sell = 33,
	Success_Publish_Order = 34,
	Success_Exchange_Buy = 35,
	Success_Exchange_Sell = 36,
	Raid_ID_Gain_S = 37,
	Decom_Count = 38
}

public enum e_type_Condition_Raid
{
	None = 0,
	Raid_Complete = 1,
	Achie_Complete = 2,
	Guild_Level = 3,
	Hero_Count = 4,
	Quality_Hero_Count = 5,
	Hero_FightValue = 6,
	VIP_Level = 7,
	Country_Level = 8,
	CountryRank_Level = 9,
	Point_Rating = 10,
	Reqitem_Amount = 11
}

public enum e_type_DEVEL
{
	LEVEL = 0,
	BUSINESS = 1,
	MILIT = 2,
	TECH = 3,
	FAITH = 4
}

public enum e_type_ExchangeAttrPower
{
	AttrPowerType_all = 0,
	AttrPowerType_strength = 1,
	AttrPowerType_agility = 2,
	AttrPowerType_intellect = 3
}

/// <summary>
/// Each sort key has an odd value, and its _desc partner is the next even number. For example,
/// Rank_price is 5 and Rank_price_desc is 6. Rank_none is 0.
/// </summary>
public enum e_type_ExchangeRank
{
	Rank_none = 0,
	Rank_fightValue = 1,
	Rank_fightValue_desc = 2,
	Rank_count = 3,
	Rank_count_desc = 4,
	Rank_price = 5,
	Rank_price_desc = 6,
	Rank_total = 7,
	Rank_total_desc = 8
}

public enum e_type_GM_MAIL
{
	NONE = 0,
	MAIL_REPORT = 1
}

/// <summary>
/// Only -1, 0, 3 and 4 are named. A cast from 1 or 2 yields an unnamed value. MAIL_TYPE_ALL at -1
/// sits outside the range of the specific types.
/// </summary>
public enum e_type_MAIL
{
	MAIL_TYPE_ALL = -1,
	MAIL_TYPE_SYSTEM = 0,
	MAIL_TYPE_REWARD = 3,
	MAIL_TYPE_PLAYER = 4
}

public enum e_type_MAIL_APPENDIX_STATUS
{
	MAIL_APPENDIX_NULL = 0,
	MAIL_APPENDIX_NORMAL = 1,
	MAIL_APPENDIX_DELETE = 2
}

public enum e_type_MAIL_STATUS
{
	MAIL_STATUS_NEW = 0,
	MAIL_STATUS_READ = 1,
	MAIL_STATUS_DELETE = 2
}

public enum e_type_QualitySetting
{
	LOW = 0,
	HIGHT = 1
}

/// <summary>
/// Values 0 to 4 ascend in the order D, C, B, A, S, so a numeric comparison follows that order.
/// Daily, Urgent and Backup come after S at 5 to 7, so a check such as &gt;= Diffi_A also matches
/// them.
/// </summary>
public enum e_type_RaidDifficulty
{
	Diffi_D = 0,
	Diffi_C = 1,
	Diffi_B = 2,
	Diffi_A = 3,
	Diffi_S = 4,
	Diffi_Daily = 5,
	Diffi_Urgent = 6,
	Diffi_Backup = 7
}

/// <summary>
/// Ratings 0 to 4 ascend D, C, B, A, S. The three backup members occupy 5 to 7, above S, so a plain
/// greater-than test also matches them.
/// </summary>
public enum e_type_RaidRating
{
	Rating_D = 0,
	Rating_C = 1,
	Rating_B = 2,
	Rating_A = 3,
	Rating_S = 4,
	Rating_backup1 = 5,
	Rating_backup2 = 6,
	Rating_backup3 = 7
}

public enum e_type_RaidType
{
	normal = 0,
	liveTime = 1,
	protectNpc = 2,
	backup1 = 3
}

public enum e_type_SkillEmitterType
{
	Target = 0,
	Us = 1,
	All = 2,
	Self = 3
}

/// <summary>
/// Max is 3, one past the last real stall type, so it can serve as a count or loop bound over
/// members 0 to 2.
/// </summary>
public enum e_type_Stall
{
	Stall_type_material = 0,
	Stall_type_default = 1,
	Stall_type_equip = 2,
	Max = 3
}

/// <summary>
/// NULL is -1, outside the button range. The real buttons run 0 to 8, and MAX at 9 equals their
/// count.
/// </summary>
public enum e_type_TeamMsgBtn
{
	NULL = -1,
	InviteAdd = 0,
	AddFriend = 1,
	BattleInvite = 2,
	ViewBattle = 3,
	HeroDetail = 4,
	LeaveTeam = 5,
	KickTeam = 6,
	SwitchCaptain = 7,
	Block = 8,
	MAX = 9
}

public enum e_type_battle_team
{
	none = 0,
	player = 1,
	enemy = 2,
	backup = 3
}

public enum e_type_buff
{
	buffType_none = 0,
	buffType_immune = 1,
	buffType_paralysis = 2,
	buffType_frozen = 3,
	buffType_burning = 4,
	buffType_poison = 5,
	buffType_stiff = 6,
	buffType_body = 7,
	buffType_invin = 8,
	buffType_add_atk = 9,
	buffType_add_def = 10,
	buffType_add_critical_per = 11,
	buffType_add_toughness = 12
}

public enum e_type_compositen_needType
{
	compositen_need_item = 0,
	compositen_need_money1 = 1,
	compositen_need_money2 = 2,
	compositen_need_money3 = 3,
	compositen_need_elite = 4,
	compositen_need_backup = 5
}

/// <summary>
/// Values start at 1, so an unset field holds 0 and matches no title.
/// </summary>
public enum e_type_country_rank
{
	TITLE_KING = 1,
	TITLE_MINISTER = 2,
	TITLE_NOBILITY = 3,
	TITLE_HIGHER_OFFICER = 4,
	TITLE_OFFICER = 5,
	TITLE_CITIZEN = 6
}

public enum e_type_emitter_target
{
	None = 0,
	Min_Distance = 1,
	Max_Distance = 2,
	Min_HP = 3,
	Max_HP = 4,
	Random = 5
}

/// <summary>
/// The positions are 1 to 3 rather than 0 to 2, so using one directly as a zero-based index is off
/// by one.
/// </summary>
public enum e_type_fight_hero_pos
{
	pos_1 = 1,
	pos_2 = 2,
	pos_3 = 3,
	/// <summary>
	/// The empty slot is 4, not 0, and 0 has no name. An unset field therefore does not read as
	/// none.
	/// </summary>
	none = 4
}

/// <summary>
/// Grades ascend from Grade_D at 0 to Grade_S at 4, so numeric comparison follows grade order. An
/// unset field holds 0, which is Grade_D.
/// </summary>
public enum e_type_heroGrade
{
	Grade_D = 0,
	Grade_C = 1,
	Grade_B = 2,
	Grade_A = 3,
	Grade_S = 4
}
