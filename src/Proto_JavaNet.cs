// Proto_JavaNet: the messages exchanged with the game server (or the local server in stand-alone
// mode) as protobuf-net contracts, with only the members the game uses. Scalars are always written
// (IsRequired), so 0 and -1 survive a round trip; fields that start at -1 use it for "unchanged".
// Strings start empty and lists start empty; message fields start null.
using System.Collections.Generic;
using ProtoBuf;

namespace Proto_JavaNet
{
    /// <summary>
    /// Message ids, grouped by area in blocks of 1000. The 5000 block is left out: CClientHandleMessage
    /// registers raw ids there (5004, 5206; 5001 is CClientSendMessage.ITEM_STORE_LIST), and 3311
    /// lies past the hero codes.
    /// </summary>
    public enum CmdCode
    {
        // Account, login and notices
        COMMON_RESULT = 1001,
        /// <summary>
        /// Each member's value is the message id itself, so changing a number makes client and
        /// server disagree on which message is meant.
        /// </summary>
        GAME_CHECK_START = 1002,
        AREA_LIST = 1003,
        PLAT_LOGIN = 1004,
        GAME_PRIME_LOGIN_CHECK = 1005,
        GAME_PRIME_LOGIN = 1006,
        GAME_PRIME_LOGIN_CONFIM = 1007,
        GAME_PRIME_NOTIFY = 1008,
        GAME_CREATE_GUILD = 1009,
        GAME_CREATE_HERO = 1010,
        PRIME_INFO = 1011,
        PRIME_SET_FIGTH_HERO = 1012,
        GAME_PUSH_MEASSAGE_BOX = 1013,
        NOTICE = 1014,
        /// <summary>
        /// The login block runs 1001 to 1015 with no gap, so a new login message would take 1016.
        /// </summary>
        NOTICE_MESSAGE_BOX = 1015,

        // Guild buildings
        GUILD_SKILL_LEARN = 2001,
        GUILD_SKILL_UPDATE = 2002,
        /// <summary>
        /// The guild block holds only 2001 to 2003.
        /// </summary>
        GUILD_SKILL_DELETE = 2003,

        // Heroes
        HERO_INFO = 3001,
        HERO_UPDATE = 3002,
        HERO_ADD = 3003,
        HERO_GODHOOD_UP = 3004,
        HERO_GODHOOD_RESET = 3005,
        HERO_START_TRAINING = 3006,
        HERO_SAVE_TRAINING = 3007,
        HERO_RESET_TRAINING = 3008,
        HERO_SKILL_LEARN = 3009,
        HERO_SKILL_RESET = 3010,
        HERO_SKILL_SET_POS = 3011,
        HERO_SKILL_UPDATE = 3012,
        NEW_HERO_LIST = 3013,
        NEW_HERO_BUY = 3014,
        NEW_HERO_GET = 3015,
        ENTER_EXCHANGE_SOUL = 3016,
        EXCHANGE_SOUL = 3017,
        EXCHANGE_HERO = 3018,
        REFRESH_SOUL = 3019,
        ENTER_RANDOM_RECRUIT = 3020,
        /// <summary>
        /// The hero block ends at 3021, so it can grow up to 3310 before it meets the raw 3311.
        /// </summary>
        RANDOM_RECRUIT = 3021,

        // City scene and team
        SCENE_REFURBISH = 4001,
        SCENE_MAP_ENTER = 4002,
        SCENE_MAP_LEAVE = 4003,
        SCENE_MAP_MOVE = 4004,
        SCENE_MAP_PLAYER_ENTER = 4005,
        SCENE_MAP_PLAYER_LEAVE = 4006,
        SCENE_MAP_PLAYER_CHANGE = 4007,
        SCENE_CHANGE_SCENE_LIST = 4008,
        SCENE_ZNM_MAP_KNOW_NEW_ONE_RES = 4009,
        SCENE_TEAM_CREATE = 4010,
        SCENE_TEAM_DISBAND = 4011,
        SCENE_TEAM_INVITE = 4012,
        SCENE_TEAM_ADD_MEMBER = 4013,
        SCENE_TEAM_REMOVE_MEMBER = 4014,
        SCENE_TEAM_EXIT = 4015,
        SCENE_TEAM_CHANGE_LEADER = 4016,
        /// <summary>
        /// The scene block runs 4001 to 4017 and stays below the 5000 block that the enum leaves
        /// out.
        /// </summary>
        SCENE_TEAM_CHENAGE_CAPTAIN = 4017,

        // Items and stalls
        ITEM_UPDATE = 6001,
        ITEM_DELETE = 6002,
        ITEM_EQUIP = 6003,
        ITEM_EQUIP_AUTO = 6004,
        ITEM_UNLOAD = 6005,
        ITEM_SELL = 6006,
        ITEM_USE = 6007,
        ITEM_CLEAN_NEW_TAG = 6008,
        ITEM_COMPOSITEN = 6009,
        ITEM_RESOLVE = 6010,
        ITEM_IDENTIFY = 6011,
        ITEM_STRONGHOLD_EQUIP = 6012,
        ITEM_INLAY_GEM = 6013,
        ITEM_INLAY_REPICK_GEM = 6014,
        ITEM_EXCHANGE_RETRIEVE_SELLGOODS = 6015,
        ITEM_EXCHANGE_BUY_SELLGOODS = 6016,
        ITEM_EXCHANGE_CANCEL_PURCHASEGOODS = 6017,
        ITEM_EXCHANGE_PROVIDE_PURCHASEGOODS = 6018,
        ITEM_STALL_START = 6019,
        ITEM_STALL_GOODS_LIST_UPDATE = 6020,
        ITEM_STALL_BUY_GOODS = 6021,
        ITEM_STALL_LOG = 6022,
        ITEM_STALL_OVER = 6023,
        /// <summary>
        /// 6024 is the highest item id, so a new item message would take 6025, well under the 7000
        /// shop block.
        /// </summary>
        CHEAT_ADD_ITEM = 6024,

        // Shop and exchange
        ENTER_SHOP = 7001,
        SHOP_ITEM_BUY = 7002,
        SHOP_ITEM_REFRESH = 7003,
        EXCHANGE_SELL_SUBMIT = 7004,
        EXCHANGE_SELL_FIND_MY_GOODS = 7005,
        EXCHANGE_FIND_SELL_BY_ID = 7006,
        EXCHANGE_SELL_FIND = 7007,
        EXCHANGG_BUY_PRICE = 7008,
        EXCHANGE_BUY_SUBMIT = 7009,
        EXCHANGE_BUY_FIND_MY_GOODS = 7010,
        EXCHANGE_BUY_FIND = 7011,
        /// <summary>
        /// The shop and exchange block runs 7001 to 7012.
        /// </summary>
        EXCHANGE_FIND_BUY_BY_ID = 7012,

        // Battle
        BATTLE_ENTER_ROOM = 8001,
        BATTLE_ENTER_BATTLE = 8002,
        BATTLE_LOAD_FINISH = 8003,
        BATTLE_START = 8004,
        BATTLE_ROLE_ENTER = 8005,
        BATTLE_ATTRITUBE = 8006,
        BATTLE_MOVE = 8007,
        BATTLE_MOVE_STOP = 8008,
        BATTLE_SKILL = 8009,
        BATTLE_ANIMATION_DAMAGE_NOTIFY = 8010,
        BATTLE_BUFF = 8011,
        BATTLE_TURN = 8012,
        BATTLE_BULLET_HIT = 8013,
        BATTLE_EMITTER_CREATE = 8014,
        BATTLE_MONSTER_ANIM_PLAY = 8015,
        BATTLE_SYN_BOCAST = 8016,
        BATTLE_BATTLE_SYNC = 8017,
        BATTLE_STIFF_SYN = 8018,
        BATTLE_KICK = 8019,
        BATTLE_END = 8020,
        BATTLE_LEAVE = 8021,
        BATTLE_TRIGGER_NOTIFY = 8022,
        BATTLE_SCREEN_LOCK = 8023,
        BATTLE_CHANGE_SENDER = 8024,
        /// <summary>
        /// The battle ids fill 8001 to 8025 without a gap.
        /// </summary>
        BATTLE_ROLE_EXIT = 8025,

        // Missions, hunts and arena
        PK_NOTIFY_PK_TASKS = 9001,
        PK_HUNT_BOSS = 9002,
        ENTER_HUNT = 9003,
        PROBE_HUNT = 9004,
        HUNT_UPDATE = 9005,
        OPEN_HUNT_CHESTS = 9006,
        RECEIVE_HUNT_CHESTS = 9007,
        ENTER_COLOSEUM = 9008,
        COLOSEUM_RANK = 9009,
        APPLY_COLISEUM = 9010,
        /// <summary>
        /// The mission, hunt and arena block ends at 9011.
        /// </summary>
        QUIT_APPLY_COLISEUM = 9011,

        // Achievements, activities, chat, friends, mail and country
        ACHIEVEMENT_LIST = 10001,
        ACHIEVEMENT_RECEIVE = 10002,
        ACTIVITY_LIST = 10003,
        ACTIVITY_RECEIVE = 10004,
        CHAT_STATUS = 10005,
        CHAT_COMMON_MSG = 10006,
        FRIEND_LIST = 10007,
        FRIEND_FIND = 10008,
        FRIEND_ADD = 10009,
        FRIEND_DELETE = 10010,
        FRIEND_SHIELD = 10011,
        FRIEND_OFF_SHIELD = 10012,
        MAIL_QUERY_ALL = 10013,
        MAIL_READ = 10014,
        MAIL_NEW_MSG_NOTICE = 10015,
        MAIL_EXTRACT_ATTACHMENT = 10016,
        MAIL_EXTRACT_ATTACHMENT_BY_TYPE = 10017,
        MAIL_GET_NUM_BY_TYPE = 10018,
        MAIL_SEND_PLAYER = 10019,
        MAIL_SEND_GM = 10020,
        MAIL_DELETE = 10021,
        GET_COUNTRY_INFO = 10022,
        /// <summary>
        /// The 10000 block runs to 10023.
        /// </summary>
        GET_COUNTRY_MEMBER_INFO = 10023,

        // Test data pushed by the server
        T_TABLE_UPDATE = 11001,
        T_MAP_UPDATE = 11002,
        /// <summary>
        /// The highest id in the enum; the test block runs 11001 to 11003.
        /// </summary>
        T_XML_UPDATE = 11003
    }

    /// <summary>
    /// Kind of battle actor that a Target names.
    /// </summary>
    public enum ACTOR_TYPE
    {
        /// <summary>
        /// With no explicit values the members are 0, 1 and 2 in declaration order, and Target.type
        /// sends that number, so reordering them changes what the other side reads.
        /// </summary>
        TYPE_PLAYER,
        TYPE_NPC,
        /// <summary>
        /// TYPE_DESTRUCTION is 2; inserting a member before it would shift it to 3 on the wire.
        /// </summary>
        TYPE_DESTRUCTION
    }

    // Account and login
    [ProtoContract] public class S2CCommontMsg
    {
        /// <summary>
        /// Held as a plain int rather than CmdCode, so any id can be carried, including the raw
        /// 5000-block ids the enum leaves out.
        /// </summary>
        [ProtoMember(1, IsRequired = true)] public int cmdCode;
        [ProtoMember(2, IsRequired = true)] public int result;
        /// <summary>
        /// Starts empty rather than null, so a message read without this field gives an empty
        /// string.
        /// </summary>
        [ProtoMember(3, IsRequired = true)] public string resultInfo = "";
    }

    /// <summary>
    /// Only the id is mapped; any other fields written for an area are skipped when reading.
    /// </summary>
    [ProtoContract] public class AreaInfo
    {
        [ProtoMember(1, IsRequired = true)] public int id;
    }

    [ProtoContract] public class S2CAreaList
    {
        /// <summary>
        /// A list is not IsRequired: an empty list writes nothing, and on read each received
        /// element is appended to this initially empty list.
        /// </summary>
        [ProtoMember(1)] public List<AreaInfo> areas = new List<AreaInfo>();
    }

    [ProtoContract] public class S2CLoginServerCheck
    {
        [ProtoMember(1, IsRequired = true)] public int maxServerId;
        /// <summary>
        /// A message field with no initializer stays null when it is left out, so readers check it
        /// before use.
        /// </summary>
        [ProtoMember(2)] public AreaInfo area;
    }

    [ProtoContract] public class S2CLogin
    {
        [ProtoMember(1, IsRequired = true)] public string token = "";
    }

    [ProtoContract] public class S2CCheckLogin
    {
        /// <summary>
        /// Every guildId field in these contracts is long, so copying one into an int would narrow
        /// it.
        /// </summary>
        [ProtoMember(1, IsRequired = true)] public long guildId;
        [ProtoMember(2, IsRequired = true)] public int roleNum;
    }

    [ProtoContract] public class S2CGuildCreate
    {
        [ProtoMember(1, IsRequired = true)] public long guildId;
    }

    [ProtoContract] public class C2SGuildLogin
    {
        [ProtoMember(1, IsRequired = true)] public long guildId;
    }

    [ProtoContract] public class C2SHeroCreate
    {
        [ProtoMember(1, IsRequired = true)] public int heroTypeId;
    }

    [ProtoContract] public class C2SLogin
    {
        [ProtoMember(1, IsRequired = true)] public string account = "";
    }

    /// <summary>
    /// The game-start check (GAME_CHECK_START) and the server list (AREA_LIST) both carry the token.
    /// </summary>
    [ProtoContract] public class C2SToken
    {
        [ProtoMember(1, IsRequired = true)] public string token = "";
    }

    [ProtoContract] public class C2SCheckLogin
    {
        [ProtoMember(1, IsRequired = true)] public string token = "";
        [ProtoMember(2, IsRequired = true)] public int areaId;
    }

    [ProtoContract] public class C2SGuildCreate
    {
        [ProtoMember(1, IsRequired = true)] public string name = "";
    }

    /// <summary>
    /// Brings the guild, the fighting heroes in full as Hero and the others only as HeroBase, plus
    /// the equipped items; allItemCount is just a count, not the items.
    /// </summary>
    [ProtoContract] public class S2CLoginNotify
    {
        [ProtoMember(1)] public Guild guild;
        [ProtoMember(2)] public List<Hero> figthHeros = new List<Hero>();
        [ProtoMember(3)] public List<HeroBase> allNotFigthHeroBases = new List<HeroBase>();
        [ProtoMember(4)] public List<Item> equipItems = new List<Item>();
        [ProtoMember(5, IsRequired = true)] public int allItemCount;
        [ProtoMember(6)] public List<GuildSkill> skills = new List<GuildSkill>();
        [ProtoMember(7, IsRequired = true)] public int sceneType;
    }

    [ProtoContract] public class S2CNoticeInfo
    {
        [ProtoMember(1, IsRequired = true)] public int type;
        [ProtoMember(2, IsRequired = true)] public string title = "";
        [ProtoMember(3, IsRequired = true)] public string contentl = "";
    }

    [ProtoContract] public class S2CMessageBox
    {
        [ProtoMember(1, IsRequired = true)] public int id;
        [ProtoMember(2, IsRequired = true)] public string contentl = "";
        [ProtoMember(3)] public List<string> optionsList = new List<string>();
    }

    // Guild
    /// <summary>
    /// Guild values; -1 (or an empty name) means unchanged.
    /// </summary>
    [ProtoContract] public class Guild
    {
        /// <summary>
        /// A name sent as empty reads the same as an unchanged name, so this message can't rename a
        /// guild to an empty name.
        /// </summary>
        [ProtoMember(1, IsRequired = true)] public string name = "";
        /// <summary>
        /// Negative values such as this -1 are sign-extended to 64 bits, so each -1 goes on the
        /// wire as a ten-byte varint.
        /// </summary>
        [ProtoMember(2, IsRequired = true)] public long guildId = -1;
        [ProtoMember(3, IsRequired = true)] public int level = -1;
        [ProtoMember(4, IsRequired = true)] public int curExp = -1;
        [ProtoMember(5, IsRequired = true)] public int maxExp = -1;
        [ProtoMember(6, IsRequired = true)] public int curManual = -1;
        [ProtoMember(7, IsRequired = true)] public int maxManual = -1;
        [ProtoMember(8, IsRequired = true)] public int money1 = -1;
        [ProtoMember(9, IsRequired = true)] public int money2 = -1;
        [ProtoMember(10, IsRequired = true)] public int money3 = -1;
        [ProtoMember(11, IsRequired = true)] public int elite = -1;
        [ProtoMember(12, IsRequired = true)] public int buildingPoint = -1;
        /// <summary>
        /// The three fight slots are separate fields, so one can stay at -1, unchanged, while
        /// another slot changes.
        /// </summary>
        [ProtoMember(13, IsRequired = true)] public int fightHeroId1 = -1;
        [ProtoMember(14, IsRequired = true)] public int fightHeroId2 = -1;
        [ProtoMember(15, IsRequired = true)] public int fightHeroId3 = -1;
    }

    [ProtoContract] public class S2CGuildUPdateNotify
    {
        [ProtoMember(1)] public Guild guild;
    }

    [ProtoContract] public class GuildSkill
    {
        /// <summary>
        /// S2CGuildSkillDelete names a skill by this position alone.
        /// </summary>
        [ProtoMember(1, IsRequired = true)] public int position;
        [ProtoMember(2, IsRequired = true)] public int modelId;
        [ProtoMember(3, IsRequired = true)] public int level;
    }

    [ProtoContract] public class S2CGuildSkillUpdate
    {
        [ProtoMember(1)] public GuildSkill skill;
    }

    [ProtoContract] public class S2CGuildSkillDelete
    {
        [ProtoMember(1, IsRequired = true)] public int position;
    }

    // Heroes
    [ProtoContract] public class HeroBase
    {
        /// <summary>
        /// miniId is int while guildId is long; the heroMiniId fields elsewhere are int too, so
        /// they copy without casts.
        /// </summary>
        [ProtoMember(1, IsRequired = true)] public int miniId = -1;
        [ProtoMember(2, IsRequired = true)] public long guildId = -1;
        [ProtoMember(3, IsRequired = true)] public int tableId = -1;
        [ProtoMember(4, IsRequired = true)] public int level = -1;
        [ProtoMember(5, IsRequired = true)] public int curExp = -1;
        [ProtoMember(6, IsRequired = true)] public int grade = -1;
    }

    [ProtoContract] public class HeroSkill
    {
        [ProtoMember(1, IsRequired = true)] public int heroMiniId;
        [ProtoMember(2, IsRequired = true)] public int modelId;
        [ProtoMember(3, IsRequired = true)] public int level;
        [ProtoMember(4, IsRequired = true)] public int level2;
    }

    /// <summary>
    /// A power a hero gained by training.
    /// </summary>
    [ProtoContract] public class HeroTraining
    {
        /// <summary>
        /// Power's HeroTraining constructor copies powerId into power_id and powerValue into
        /// power_value.
        /// </summary>
        [ProtoMember(1, IsRequired = true)] public int powerId;
        [ProtoMember(2, IsRequired = true)] public int powerValue;
    }

    [ProtoContract] public class Hero
    {
        /// <summary>
        /// The @ prefix lets the keyword base be a field name; protobuf-net maps it by tag 1, not
        /// by name.
        /// </summary>
        [ProtoMember(1)] public HeroBase @base;
        [ProtoMember(2, IsRequired = true)] public int allTalent = -1;
        [ProtoMember(3, IsRequired = true)] public int remainTalent = -1;
        [ProtoMember(4)] public List<HeroSkill> skills = new List<HeroSkill>();
        /// <summary>
        /// A slot sent as -1 stays unchanged; 0 is still a real value on the wire, because
        /// IsRequired writes it too.
        /// </summary>
        [ProtoMember(5, IsRequired = true)] public int skillid1 = -1;
        [ProtoMember(6, IsRequired = true)] public int skillid2 = -1;
        [ProtoMember(7, IsRequired = true)] public int skillid3 = -1;
        [ProtoMember(8, IsRequired = true)] public int godId = -1;
        [ProtoMember(9, IsRequired = true)] public int godLevel = -1;
        [ProtoMember(10, IsRequired = true)] public int godElite = -1;
        [ProtoMember(11, IsRequired = true)] public int trainingCount = -1;
        /// <summary>
        /// Each entry can be turned into a Power by Power's HeroTraining constructor.
        /// </summary>
        [ProtoMember(12)] public List<HeroTraining> trainingPowers = new List<HeroTraining>();
        [ProtoMember(13, IsRequired = true)] public int curHp = -1;
        [ProtoMember(14, IsRequired = true)] public int curMp = -1;
        /// <summary>
        /// The bonus fields run from addHp on tag 15 to addDodgeTime on tag 35 in order; a new one
        /// needs a tag above 35 that the other side uses too.
        /// </summary>
        [ProtoMember(15, IsRequired = true)] public int addHp = -1;
        [ProtoMember(16, IsRequired = true)] public int addMagic = -1;
        [ProtoMember(17, IsRequired = true)] public int addStr = -1;
        [ProtoMember(18, IsRequired = true)] public int addAgi = -1;
        [ProtoMember(19, IsRequired = true)] public int addIlt = -1;
        [ProtoMember(20, IsRequired = true)] public int addMove = -1;
        [ProtoMember(21, IsRequired = true)] public int addAttk = -1;
        [ProtoMember(22, IsRequired = true)] public int addDef = -1;
        [ProtoMember(23, IsRequired = true)] public int addCritical = -1;
        [ProtoMember(24, IsRequired = true)] public int addToughness = -1;
        [ProtoMember(25, IsRequired = true)] public int addFrozen = -1;
        [ProtoMember(26, IsRequired = true)] public int addFrozenDef = -1;
        [ProtoMember(27, IsRequired = true)] public int addBurning = -1;
        [ProtoMember(28, IsRequired = true)] public int addBurningDef = -1;
        [ProtoMember(29, IsRequired = true)] public int addPosion = -1;
        [ProtoMember(30, IsRequired = true)] public int addPosionDef = -1;
        [ProtoMember(31, IsRequired = true)] public int addParalysis = -1;
        [ProtoMember(32, IsRequired = true)] public int addParalysisDef = -1;
        [ProtoMember(33, IsRequired = true)] public int addStiffDef = -1;
        [ProtoMember(34, IsRequired = true)] public int addDodgeDis = -1;
        [ProtoMember(35, IsRequired = true)] public int addDodgeTime = -1;
    }

    [ProtoContract] public class S2CHeroInfo
    {
        /// <summary>
        /// S2CHeroInfo, S2CHeroUpdate and S2CNewHeroGet each put a Hero on tag 1, so that part of
        /// their bytes reads the same.
        /// </summary>
        [ProtoMember(1)] public Hero hero;
    }

    [ProtoContract] public class S2CHeroUpdate
    {
        [ProtoMember(1)] public Hero hero;
    }

    [ProtoContract] public class S2CNewHeroGet
    {
        [ProtoMember(1)] public Hero hero;
        [ProtoMember(2, IsRequired = true)] public string info = "";
    }

    [ProtoContract] public class S2CNewHeroList
    {
        /// <summary>
        /// Not marked IsPacked, so each int is written with its own tag 1.
        /// </summary>
        [ProtoMember(1)] public List<int> dataIds = new List<int>();
    }

    [ProtoContract] public class S2CHeroSkillUpdate
    {
        [ProtoMember(1)] public HeroSkill skill;
    }

    [ProtoContract] public class S2CHeroSkillReset
    {
        [ProtoMember(1)] public List<HeroSkill> skills = new List<HeroSkill>();
    }

    [ProtoContract] public class C2SHeroSkillLearn
    {
        [ProtoMember(1, IsRequired = true)] public int heroMiniId;
        [ProtoMember(2, IsRequired = true)] public int skillId;
    }

    [ProtoContract] public class C2SHeroSkillReset
    {
        [ProtoMember(1, IsRequired = true)] public int heroMiniId;
    }

    [ProtoContract] public class C2SSetHeroSkillPos
    {
        [ProtoMember(1, IsRequired = true)] public int heroMiniId;
        [ProtoMember(2, IsRequired = true)] public int skillId;
        [ProtoMember(3, IsRequired = true)] public int pos;
    }

    [ProtoContract] public class C2SSetFithtHero
    {
        [ProtoMember(1, IsRequired = true)] public int miniId;
        [ProtoMember(2, IsRequired = true)] public int position;
    }

    [ProtoContract] public class S2CTriaining
    {
        /// <summary>
        /// The three training messages put heroMiniId on tag 1; the reset carries no powers list.
        /// </summary>
        [ProtoMember(1, IsRequired = true)] public int heroMiniId;
        [ProtoMember(2)] public List<HeroTraining> trainingPowers = new List<HeroTraining>();
    }

    [ProtoContract] public class S2CTriainingSave
    {
        [ProtoMember(1, IsRequired = true)] public int heroMiniId;
        [ProtoMember(2)] public List<HeroTraining> trainingPowers = new List<HeroTraining>();
    }

    [ProtoContract] public class S2CTriainingReset
    {
        [ProtoMember(1, IsRequired = true)] public int heroMiniId;
    }

    [ProtoContract] public class S2CEnterExchangeSoul
    {
        [ProtoMember(1)] public List<int> recruitIds = new List<int>();
    }

    [ProtoContract] public class S2CExchangeSoul
    {
        [ProtoMember(1, IsRequired = true)] public int recruitSoulId;
        [ProtoMember(2, IsRequired = true)] public int newRecruitSoulId;
    }

    [ProtoContract] public class S2CRefreshSoul
    {
        [ProtoMember(1)] public List<int> recruitIds = new List<int>();
    }

    /// <summary>
    /// A reward: type is an eRewardType, id the hero or item table ID.
    /// </summary>
    [ProtoContract] public class GoodsInfo
    {
        [ProtoMember(1, IsRequired = true)] public int type;
        [ProtoMember(2, IsRequired = true)] public int id;
        [ProtoMember(3, IsRequired = true)] public int count;
    }

    [ProtoContract] public class S2CEnterRandomRecruit
    {
        [ProtoMember(1, IsRequired = true)] public int freeCount;
        [ProtoMember(2, IsRequired = true)] public int freeTime;
    }

    [ProtoContract] public class S2CRandomRecruit
    {
        [ProtoMember(1, IsRequired = true)] public int freeCount;
        [ProtoMember(2, IsRequired = true)] public int freeTime;
        [ProtoMember(3)] public List<GoodsInfo> goodsInfoList = new List<GoodsInfo>();
    }

    // City scene and team
    [ProtoContract] public class ScenePlayer
    {
        /// <summary>
        /// Player ids are long here and in the team, friend, rank and chat messages alike.
        /// </summary>
        [ProtoMember(1, IsRequired = true)] public long playerId;
        [ProtoMember(2, IsRequired = true)] public string name = "";
        [ProtoMember(3, IsRequired = true)] public int level;
        [ProtoMember(4, IsRequired = true)] public int status = -1;
        [ProtoMember(5, IsRequired = true)] public string shopName = "";
        /// <summary>
        /// gx and gy start at -1, so a ScenePlayer read without them holds -1 rather than 0.
        /// </summary>
        [ProtoMember(6, IsRequired = true)] public int gx = -1;
        [ProtoMember(7, IsRequired = true)] public int gy = -1;
        /// <summary>
        /// Only a HeroBase, not a full Hero, so no skills or bonuses come with it.
        /// </summary>
        [ProtoMember(8)] public HeroBase fightHero;
    }

    [ProtoContract] public class Team
    {
        [ProtoMember(1, IsRequired = true)] public long captainPlayerId;
        [ProtoMember(2)] public List<ScenePlayer> players = new List<ScenePlayer>();
    }

    [ProtoContract] public class SceneData
    {
        [ProtoMember(1, IsRequired = true)] public int sceneCityId;
        [ProtoMember(2, IsRequired = true)] public int sceneLineId;
        [ProtoMember(3, IsRequired = true)] public int sceneMapId;
        [ProtoMember(4)] public List<ScenePlayer> players = new List<ScenePlayer>();
        [ProtoMember(5)] public Team myTeam;
    }

    [ProtoContract] public class S2CSceneRefurbish
    {
        /// <summary>
        /// sceneData and battleData are both optional message fields and nothing here requires
        /// exactly one of them, so readers check each for null.
        /// </summary>
        [ProtoMember(1, IsRequired = true)] public int sceneType;
        [ProtoMember(2)] public SceneData sceneData;
        [ProtoMember(3)] public BattleData battleData;
    }

    [ProtoContract] public class S2CEnterMap
    {
        [ProtoMember(1)] public SceneData data;
    }

    [ProtoContract] public class S2CMapNoticePlayerIn
    {
        [ProtoMember(1)] public ScenePlayer player;
    }

    [ProtoContract] public class S2CMapNoticePlayerOut
    {
        [ProtoMember(1, IsRequired = true)] public long playerId;
    }

    [ProtoContract] public class S2CMapNoticePlayerChange
    {
        [ProtoMember(1)] public List<ScenePlayer> players = new List<ScenePlayer>();
    }

    [ProtoContract] public class SceneLine
    {
        [ProtoMember(1, IsRequired = true)] public int id;
        [ProtoMember(2, IsRequired = true)] public string name = "";
        [ProtoMember(3, IsRequired = true)] public int tag;
        [ProtoMember(4, IsRequired = true)] public int status;
    }

    [ProtoContract] public class S2CCityLineList
    {
        [ProtoMember(1)] public List<SceneLine> lines = new List<SceneLine>();
    }

    [ProtoContract] public class WorldMapInfo
    {
        [ProtoMember(1, IsRequired = true)] public int id;
        /// <summary>
        /// A bool is written as a varint 0 or 1; with IsRequired, false is sent as well.
        /// </summary>
        [ProtoMember(2, IsRequired = true)] public bool isMeet;
    }

    [ProtoContract] public class S2CGetWorldMap
    {
        [ProtoMember(1)] public List<WorldMapInfo> worldMapInfo = new List<WorldMapInfo>();
    }

    [ProtoContract] public class S2CTeamUpdateAll
    {
        [ProtoMember(1)] public Team myTeam;
    }

    [ProtoContract] public class S2CTeamDisband
    {
        [ProtoMember(1, IsRequired = true)] public int type;
    }

    [ProtoContract] public class S2CTeamPlayerIn
    {
        [ProtoMember(1)] public ScenePlayer player;
    }

    [ProtoContract] public class S2CTeamPlayerOut
    {
        [ProtoMember(1, IsRequired = true)] public long playerId;
    }

    [ProtoContract] public class S2CTeamUpdateCaptain
    {
        [ProtoMember(1, IsRequired = true)] public long playerId;
    }

    // Items and stalls
    [ProtoContract] public class Item
    {
        /// <summary>
        /// Item ids are long, and the item requests carry them as long as well, except
        /// C2SItemInlayReplace.gemItemId.
        /// </summary>
        [ProtoMember(1, IsRequired = true)] public long id = -1;
        [ProtoMember(2, IsRequired = true)] public int modelId = -1;
        [ProtoMember(3, IsRequired = true)] public int quality = -1;
        [ProtoMember(4, IsRequired = true)] public int count = -1;
        [ProtoMember(5, IsRequired = true)] public int heroMiniId = -1;
        [ProtoMember(6, IsRequired = true)] public int status = -1;
        [ProtoMember(7, IsRequired = true)] public int intensCount = -1;
        [ProtoMember(8, IsRequired = true)] public int qualityRandomValue = -1;
        [ProtoMember(9, IsRequired = true)] public int qualityRandomValue2 = -1;
        [ProtoMember(10, IsRequired = true)] public int inlayCount = -1;
        [ProtoMember(11, IsRequired = true)] public int attrPower = -1;
        [ProtoMember(12, IsRequired = true)] public int attrPowerValue = -1;
        [ProtoMember(13, IsRequired = true)] public int times = -1;
    }

    [ProtoContract] public class S2CItemList
    {
        [ProtoMember(1)] public List<Item> items = new List<Item>();
    }

    [ProtoContract] public class S2CItemAdd
    {
        [ProtoMember(1)] public List<Item> items = new List<Item>();
    }

    [ProtoContract] public class S2CItemUpdate
    {
        [ProtoMember(1)] public List<Item> items = new List<Item>();
    }

    [ProtoContract] public class S2CItemDelete
    {
        /// <summary>
        /// Only ids are sent; none of the deleted items' other fields come with them.
        /// </summary>
        [ProtoMember(1)] public List<long> deleteIds = new List<long>();
    }

    [ProtoContract] public class S2CItemStrengthen
    {
        /// <summary>
        /// Several item ids can come in one message, sharing one isToMaxLevel value.
        /// </summary>
        [ProtoMember(1)] public List<long> itemId = new List<long>();
        [ProtoMember(2, IsRequired = true)] public bool isToMaxLevel;
    }

    [ProtoContract] public class S2CItemInlay
    {
        [ProtoMember(1, IsRequired = true)] public long itemId;
        [ProtoMember(2, IsRequired = true)] public bool isSuccess;
    }

    [ProtoContract] public class C2SItemSell
    {
        /// <summary>
        /// The same shape as S2CItemDelete: a list of long on tag 1.
        /// </summary>
        [ProtoMember(1)] public List<long> deleteIds = new List<long>();
    }

    [ProtoContract] public class C2SItemEquip
    {
        [ProtoMember(1, IsRequired = true)] public int heroMiniId;
        [ProtoMember(2, IsRequired = true)] public long itemId;
    }

    [ProtoContract] public class C2SItemList
    {
        [ProtoMember(1, IsRequired = true)] public int page;
        [ProtoMember(2, IsRequired = true)] public int pageCount;
    }

    /// <summary>
    /// One item and the hero it is for (unequip, use on a hero; 0 when none).
    /// </summary>
    [ProtoContract] public class C2SItemOperate
    {
        [ProtoMember(1, IsRequired = true)] public long itemId;
        [ProtoMember(2, IsRequired = true)] public int heroMiniId;
    }

    [ProtoContract] public class C2SItemInlay
    {
        [ProtoMember(1, IsRequired = true)] public long itemId;
        /// <summary>
        /// gemId is long here, but gemItemId in C2SItemInlayReplace is int, so a long id copied
        /// into that field needs a narrowing cast.
        /// </summary>
        [ProtoMember(2, IsRequired = true)] public long gemId;
    }

    [ProtoContract] public class C2SItemInlayReplace
    {
        [ProtoMember(1, IsRequired = true)] public long itemId;
        [ProtoMember(2, IsRequired = true)] public int gemItemId;
    }

    // Requests of the shop and mail
    [ProtoContract] public class C2SEnterShop { }

    [ProtoContract] public class C2SShopItemBuy
    {
        [ProtoMember(1, IsRequired = true)] public int itemId;
        [ProtoMember(2, IsRequired = true)] public int itemNum;
    }

    [ProtoContract] public class C2SMailList
    {
        [ProtoMember(1, IsRequired = true)] public int mailType;
        [ProtoMember(2, IsRequired = true)] public int page;
        [ProtoMember(3, IsRequired = true)] public int pageCount;
    }

    /// <summary>
    /// One mail: read it (MAIL_READ) or take its attachment (MAIL_EXTRACT_ATTACHMENT).
    /// </summary>
    [ProtoContract] public class C2SMailId
    {
        [ProtoMember(1, IsRequired = true)] public long mailId;
    }

    [ProtoContract] public class C2SMailSendPlayer
    {
        [ProtoMember(1, IsRequired = true)] public long guildId;
        [ProtoMember(2, IsRequired = true)] public string title = "";
        [ProtoMember(3, IsRequired = true)] public string content = "";
    }

    [ProtoContract] public class C2SMailSendGm
    {
        [ProtoMember(1, IsRequired = true)] public string content = "";
        [ProtoMember(2, IsRequired = true)] public int type;
    }

    [ProtoContract] public class C2SMailDelete
    {
        [ProtoMember(1)] public List<long> mailIds = new List<long>();
    }

    /// <summary>
    /// An empty contract serialises to zero bytes; the message id alone carries the request.
    /// </summary>
    [ProtoContract] public class C2SMailExtractByType { }

    [ProtoContract] public class C2SMailNum { }

    [ProtoContract] public class C2SItemEquipAuto
    {
        [ProtoMember(1, IsRequired = true)] public int heroMiniId;
    }

    [ProtoContract] public class C2SItemCompositen
    {
        [ProtoMember(1, IsRequired = true)] public int shopId;
        [ProtoMember(2, IsRequired = true)] public int defineItemId;
        [ProtoMember(3, IsRequired = true)] public int defineType;
        [ProtoMember(4)] public List<long> equipIds = new List<long>();
    }

    [ProtoContract] public class C2SCleanItemNewTag
    {
        [ProtoMember(1)] public List<long> itemIds = new List<long>();
    }

    /// <summary>
    /// Test tools' cheat: gives the guild count of the item.
    /// </summary>
    [ProtoContract] public class C2SCheatAddItem
    {
        [ProtoMember(1, IsRequired = true)] public int itemModelId;
        [ProtoMember(2, IsRequired = true)] public int count;
    }

    /// <summary>
    /// StallGoods and Goods have the same tags and types, so their bytes read alike, though in C#
    /// they are separate types.
    /// </summary>
    [ProtoContract] public class StallGoods
    {
        [ProtoMember(1, IsRequired = true)] public long id;
        [ProtoMember(2)] public Item item;
        [ProtoMember(3, IsRequired = true)] public int price;
    }

    [ProtoContract] public class S2CStallGoodsList
    {
        [ProtoMember(1)] public List<StallGoods> goodsList = new List<StallGoods>();
    }

    [ProtoContract] public class StallSellLog
    {
        [ProtoMember(1, IsRequired = true)] public string playerName = "";
        [ProtoMember(2, IsRequired = true)] public int itemModelId;
        [ProtoMember(3, IsRequired = true)] public int count;
        [ProtoMember(4, IsRequired = true)] public int money1;
    }

    [ProtoContract] public class S2CStallGetLog
    {
        [ProtoMember(1)] public List<StallSellLog> logs = new List<StallSellLog>();
    }

    [ProtoContract] public class S2CStallEnd
    {
        /// <summary>
        /// S2CStallEnd has allMoney1 on tag 1 and allSellCount on tag 2, while S2CStallNotice has
        /// them on 4 and 3, so copy them by name, not by tag order.
        /// </summary>
        [ProtoMember(1, IsRequired = true)] public int allMoney1;
        [ProtoMember(2, IsRequired = true)] public int allSellCount;
    }

    [ProtoContract] public class S2CStallNotice
    {
        [ProtoMember(1)] public StallSellLog log;
        [ProtoMember(2, IsRequired = true)] public bool isOver;
        [ProtoMember(3, IsRequired = true)] public int allSellCount;
        [ProtoMember(4, IsRequired = true)] public int allMoney1;
    }

    // Shop and exchange
    [ProtoContract] public class ShopItem
    {
        [ProtoMember(1, IsRequired = true)] public int itemId;
        [ProtoMember(2, IsRequired = true)] public int price;
        [ProtoMember(3, IsRequired = true)] public int totalNow;
        [ProtoMember(4, IsRequired = true)] public int personalNow;
    }

    [ProtoContract] public class S2CShopList
    {
        [ProtoMember(1, IsRequired = true)] public int shopId;
        [ProtoMember(2, IsRequired = true)] public int goodwill;
        [ProtoMember(3, IsRequired = true)] public int refurbishIimeSec;
        [ProtoMember(4)] public List<ShopItem> items = new List<ShopItem>();
    }

    [ProtoContract] public class GoodWillObj
    {
        [ProtoMember(1, IsRequired = true)] public int money1;
        [ProtoMember(2, IsRequired = true)] public int money2;
        [ProtoMember(3, IsRequired = true)] public int money3;
    }

    [ProtoContract] public class S2CShopBuy
    {
        [ProtoMember(1, IsRequired = true)] public int shopId;
        [ProtoMember(2, IsRequired = true)] public int itemId;
        [ProtoMember(3, IsRequired = true)] public int totalNow;
        [ProtoMember(4, IsRequired = true)] public int personalNow;
        [ProtoMember(5, IsRequired = true)] public int goodwill;
        [ProtoMember(6)] public GoodWillObj goodWillObj;
    }

    [ProtoContract] public class S2CShopItemRefresh
    {
        [ProtoMember(1, IsRequired = true)] public int shopId;
        [ProtoMember(2, IsRequired = true)] public int itemId;
        [ProtoMember(3, IsRequired = true)] public int totalNow;
    }

    [ProtoContract] public class Goods
    {
        [ProtoMember(1, IsRequired = true)] public long id;
        [ProtoMember(2)] public Item item;
        [ProtoMember(3, IsRequired = true)] public int price;
    }

    [ProtoContract] public class S2CSellSubmit
    {
        [ProtoMember(1)] public List<Goods> goodsList = new List<Goods>();
    }

    [ProtoContract] public class S2CSellMyList
    {
        [ProtoMember(1)] public List<Goods> goodsList = new List<Goods>();
    }

    [ProtoContract] public class S2CFindGoods
    {
        /// <summary>
        /// allCount is sent apart from the list, so it need not equal goodsList.Count.
        /// </summary>
        [ProtoMember(1, IsRequired = true)] public int allCount;
        [ProtoMember(2)] public List<Goods> goodsList = new List<Goods>();
    }

    [ProtoContract] public class S2CFindGoodsById
    {
        [ProtoMember(1)] public Goods goods;
    }

    [ProtoContract] public class S2CGetPurchasePrice
    {
        [ProtoMember(1, IsRequired = true)] public int price;
    }

    [ProtoContract] public class PurchaseOrder
    {
        /// <summary>
        /// Order.CreateOrder copies these four fields into Order's Id, ItemID, Count and Price; a
        /// field added here does not reach Order until it is copied there too.
        /// </summary>
        [ProtoMember(1, IsRequired = true)] public long id;
        [ProtoMember(2, IsRequired = true)] public int itemModelId;
        [ProtoMember(3, IsRequired = true)] public int count;
        [ProtoMember(4, IsRequired = true)] public int price;
    }

    [ProtoContract] public class S2COrderSubmit
    {
        [ProtoMember(1)] public List<PurchaseOrder> orders = new List<PurchaseOrder>();
    }

    [ProtoContract] public class S2COrderMyList
    {
        [ProtoMember(1)] public List<PurchaseOrder> orders = new List<PurchaseOrder>();
    }

    [ProtoContract] public class S2CFindOrder
    {
        [ProtoMember(1, IsRequired = true)] public int allCount;
        [ProtoMember(2)] public List<PurchaseOrder> orders = new List<PurchaseOrder>();
    }

    [ProtoContract] public class S2CFindOrderById
    {
        /// <summary>
        /// Null when left out; Order.CreateOrder reads order.id directly, so it must be given a
        /// non-null value.
        /// </summary>
        [ProtoMember(1)] public PurchaseOrder order;
    }

    // Battle
    [ProtoContract] public class Target
    {
        /// <summary>
        /// The enum goes on the wire as its integer, 0 to 2.
        /// </summary>
        [ProtoMember(1, IsRequired = true)] public ACTOR_TYPE type;
        [ProtoMember(2, IsRequired = true)] public int id;
        [ProtoMember(3, IsRequired = true)] public long guildId;
        [ProtoMember(4, IsRequired = true)] public int groupId;
    }

    /// <summary>
    /// partId is an int, as are AttackTarget.partIds and FightViewObj.partId.
    /// </summary>
    [ProtoContract] public class PartObj
    {
        [ProtoMember(1, IsRequired = true)] public int partId;
        [ProtoMember(2, IsRequired = true)] public int hp;
    }

    // A fighter's battle values; -1 leaves a value unchanged. position is a packed ServerPoint.
    [ProtoContract] public class FightObj
    {
        [ProtoMember(1)] public Target target;
        /// <summary>
        /// parts is a list, not a -1 int, so it has no unchanged marker: an empty list writes
        /// nothing and reads back empty.
        /// </summary>
        [ProtoMember(2, IsRequired = true)] public int heroGrade = -1;
        [ProtoMember(3)] public List<PartObj> parts = new List<PartObj>();
        [ProtoMember(4, IsRequired = true)] public int tableId = -1;
        [ProtoMember(5, IsRequired = true)] public int level = -1;
        [ProtoMember(6, IsRequired = true)] public int hp = -1;
        [ProtoMember(7, IsRequired = true)] public int mp = -1;
        [ProtoMember(8, IsRequired = true)] public int maxHp = -1;
        [ProtoMember(9, IsRequired = true)] public int maxMp = -1;
        [ProtoMember(10, IsRequired = true)] public int speed = -1;
        /// <summary>
        /// A packed point whose int value is -1 would read as unchanged, so that value can't be
        /// sent as a real position.
        /// </summary>
        [ProtoMember(11, IsRequired = true)] public int position = -1;
    }

    [ProtoContract] public class C2SEnterRoom
    {
        [ProtoMember(1, IsRequired = true)] public int pointsid;
    }

    [ProtoContract] public class C2SBattleLoadFinish { }

    [ProtoContract] public class C2SBattleSync { }

    [ProtoContract] public class C2SBattleLeave { }

    // One enemy an attack hit, with the ids of the parts hit.
    [ProtoContract] public class AttackTarget
    {
        [ProtoMember(1)] public Target target;
        /// <summary>
        /// A hit with no part ids sends only the target, because an empty list writes nothing.
        /// </summary>
        [ProtoMember(2)] public List<int> partIds = new List<int>();
    }

    [ProtoContract] public class C2SBattleEvent
    {
        [ProtoMember(1, IsRequired = true)] public int eventType;
        [ProtoMember(2)] public Target attacker;
        [ProtoMember(3, IsRequired = true)] public int skillId;
        [ProtoMember(4, IsRequired = true)] public int skillLv;
        [ProtoMember(5, IsRequired = true)] public int comboIndex;
        [ProtoMember(6, IsRequired = true)] public int position;
        /// <summary>
        /// One event can list several enemies, each with its own part ids.
        /// </summary>
        [ProtoMember(7)] public List<AttackTarget> targets = new List<AttackTarget>();
    }

    [ProtoContract] public class C2SBattleAreaTrigger
    {
        [ProtoMember(1)] public Target target;
        [ProtoMember(2, IsRequired = true)] public int npcId;
        [ProtoMember(3, IsRequired = true)] public int position;
    }

    [ProtoContract] public class C2SBrokenDestroyed
    {
        [ProtoMember(1, IsRequired = true)] public int npcId;
    }

    /// <summary>
    /// The room and battle entry messages hold it on tag 1, and S2CSceneRefurbish holds it on tag
    /// 3.
    /// </summary>
    [ProtoContract] public class BattleData
    {
        [ProtoMember(1, IsRequired = true)] public int taskId;
        [ProtoMember(2, IsRequired = true)] public int battleType;
        /// <summary>
        /// A long, the same type as S2CDataSender.playerId.
        /// </summary>
        [ProtoMember(3, IsRequired = true)] public long publicDataSender;
        /// <summary>
        /// battleLeftTime is an int here and in S2CBattleSync and S2CScreenLock.
        /// </summary>
        [ProtoMember(4, IsRequired = true)] public int battleLeftTime;
        [ProtoMember(5)] public List<FightObj> fightObjs = new List<FightObj>();
    }

    [ProtoContract] public class S2CEnterRoomNotify
    {
        [ProtoMember(1)] public BattleData battleData;
    }

    [ProtoContract] public class S2CEnterBattleNotify
    {
        [ProtoMember(1)] public BattleData battleData;
    }

    [ProtoContract] public class S2CBattleLoadFinishNotify
    {
        [ProtoMember(1)] public List<int> roleId = new List<int>();
    }

    [ProtoContract] public class S2CBattleStartNotify { }

    [ProtoContract] public class S2CNewEnterNotify
    {
        [ProtoMember(1)] public List<FightObj> fightObjs = new List<FightObj>();
    }

    [ProtoContract] public class S2CAttritubeNotify
    {
        [ProtoMember(1)] public List<FightObj> fightObjs = new List<FightObj>();
    }

    [ProtoContract] public class S2CSkillNotify
    {
        [ProtoMember(1)] public Target target;
        [ProtoMember(2, IsRequired = true)] public int skillId;
        [ProtoMember(3, IsRequired = true)] public int skillLv;
        [ProtoMember(4, IsRequired = true)] public int point;
        [ProtoMember(5, IsRequired = true)] public int angle;
    }

    // One hit: HP change (negative for damage) and the HP left, of the body or of the part hit.
    [ProtoContract] public class FightViewObj
    {
        [ProtoMember(1)] public Target attacker;
        [ProtoMember(2)] public Target target;
        [ProtoMember(3, IsRequired = true)] public int partId;
        [ProtoMember(4, IsRequired = true)] public int hpValue;
        [ProtoMember(5, IsRequired = true)] public int hp;
        [ProtoMember(6, IsRequired = true)] public int partHp;
        [ProtoMember(7, IsRequired = true)] public bool critical;
    }

    [ProtoContract] public class S2CAnimationDamageNotify
    {
        [ProtoMember(1)] public List<FightViewObj> fightViewObjs = new List<FightViewObj>();
    }

    [ProtoContract] public class S2CBuff
    {
        [ProtoMember(1)] public Target target;
        [ProtoMember(2)] public Target attacker;
        [ProtoMember(3, IsRequired = true)] public int buffType;
        [ProtoMember(4, IsRequired = true)] public int duration;
        [ProtoMember(5, IsRequired = true)] public int speed;
        /// <summary>
        /// An enum field is written as its integer value, so its members' numbers must match the
        /// other side.
        /// </summary>
        [ProtoMember(6, IsRequired = true)] public e_type_stiff stiffType;
    }

    [ProtoContract] public class S2CMoveNotify
    {
        [ProtoMember(1)] public Target target;
        /// <summary>
        /// Each point is one int with its own tag 2, since the list is not packed.
        /// </summary>
        [ProtoMember(2)] public List<int> points = new List<int>();
    }

    [ProtoContract] public class S2CMoveStopNotify
    {
        [ProtoMember(1)] public Target target;
        [ProtoMember(2, IsRequired = true)] public int position;
    }

    [ProtoContract] public class S2CAnimPlayNotify
    {
        [ProtoMember(1)] public Target target;
        [ProtoMember(2, IsRequired = true)] public int animeId;
        [ProtoMember(3, IsRequired = true)] public int animTime;
        [ProtoMember(4, IsRequired = true)] public int position;
        [ProtoMember(5, IsRequired = true)] public int angle;
    }

    [ProtoContract] public class S2CTurnNotify
    {
        [ProtoMember(1)] public Target target;
        /// <summary>
        /// S2CTurnNotify puts angle before position, while S2CSkillNotify and S2CAnimPlayNotify put
        /// the point first; tags decide the wire layout, not field order.
        /// </summary>
        [ProtoMember(2, IsRequired = true)] public int angle;
        [ProtoMember(3, IsRequired = true)] public int position;
        [ProtoMember(4, IsRequired = true)] public int speed;
    }

    [ProtoContract] public class EmitterCreate
    {
        [ProtoMember(1, IsRequired = true)] public int mouthId;
        [ProtoMember(2, IsRequired = true)] public int angle;
        [ProtoMember(3, IsRequired = true)] public int position;
    }

    [ProtoContract] public class S2CBattleEmitterCreateNotify
    {
        [ProtoMember(1)] public Target creator;
        [ProtoMember(2, IsRequired = true)] public int tableId;
        [ProtoMember(3, IsRequired = true)] public int emitterId;
        /// <summary>
        /// One entry per mouthId, each with its own angle and packed position.
        /// </summary>
        [ProtoMember(4)] public List<EmitterCreate> emitterCreate = new List<EmitterCreate>();
    }

    [ProtoContract] public class S2CBulletHitNotify
    {
        [ProtoMember(1, IsRequired = true)] public int emitterId;
        [ProtoMember(2, IsRequired = true)] public int mouthId;
        [ProtoMember(3, IsRequired = true)] public int bulletIndex;
        [ProtoMember(4)] public List<FightViewObj> fightViewObjs = new List<FightViewObj>();
    }

    [ProtoContract] public class S2CStiffSyncNotify
    {
        [ProtoMember(1)] public Target target;
        [ProtoMember(2, IsRequired = true)] public int angle;
        [ProtoMember(3, IsRequired = true)] public int point;
        [ProtoMember(4, IsRequired = true)] public int stiffTime;
        [ProtoMember(5, IsRequired = true)] public int statusStiff;
    }

    [ProtoContract] public class S2CBattleSync
    {
        /// <summary>
        /// A long, unlike the int times in the other contracts except S2CEnterColiseum.time.
        /// </summary>
        [ProtoMember(1, IsRequired = true)] public long serverTime;
        [ProtoMember(2, IsRequired = true)] public int battleLeftTime;
        /// <summary>
        /// Reuses FightObj, so a role's values here can also come as -1 for unchanged.
        /// </summary>
        [ProtoMember(3)] public List<FightObj> roles = new List<FightObj>();
    }

    [ProtoContract] public class HeroInfo
    {
        [ProtoMember(1, IsRequired = true)] public int roleID;
        [ProtoMember(2, IsRequired = true)] public int level;
        [ProtoMember(3, IsRequired = true)] public int exp;
    }

    [ProtoContract] public class ItemCount
    {
        [ProtoMember(1, IsRequired = true)] public int itemID;
        [ProtoMember(2, IsRequired = true)] public int count;
    }

    [ProtoContract] public class S2CFightEndNotify
    {
        [ProtoMember(1, IsRequired = true)] public bool isWin;
        [ProtoMember(2, IsRequired = true)] public int time;
        [ProtoMember(3, IsRequired = true)] public int highestDamage;
        [ProtoMember(4, IsRequired = true)] public int partLose;
        [ProtoMember(5, IsRequired = true)] public int sceneLose;
        [ProtoMember(6, IsRequired = true)] public int score;
        [ProtoMember(7, IsRequired = true)] public int rating;
        [ProtoMember(8, IsRequired = true)] public int guildManual;
        [ProtoMember(9, IsRequired = true)] public int guildLevel;
        [ProtoMember(10, IsRequired = true)] public int rewardExp;
        [ProtoMember(11, IsRequired = true)] public int roleExp;
        [ProtoMember(12, IsRequired = true)] public int money2;
        [ProtoMember(13, IsRequired = true)] public int money3;
        /// <summary>
        /// ItemList and HeroList are mapped by tags 14 and 15, so their capitalised names don't
        /// matter on the wire.
        /// </summary>
        [ProtoMember(14)] public List<ItemCount> ItemList = new List<ItemCount>();
        [ProtoMember(15)] public List<HeroInfo> HeroList = new List<HeroInfo>();
    }

    [ProtoContract] public class S2CBattleLeave { }

    [ProtoContract] public class S2CDataSender
    {
        [ProtoMember(1, IsRequired = true)] public long playerId;
    }

    [ProtoContract] public class S2CBattleRoleExit
    {
        /// <summary>
        /// Several roles can leave in one message, each named by a full Target.
        /// </summary>
        [ProtoMember(1)] public List<Target> exitTargets = new List<Target>();
    }

    [ProtoContract] public class S2CBattleTriggle
    {
        [ProtoMember(1, IsRequired = true)] public int triggleId;
    }

    [ProtoContract] public class S2CScreenLock
    {
        [ProtoMember(1, IsRequired = true)] public bool isLock;
        [ProtoMember(2, IsRequired = true)] public int battleLeftTime;
    }

    // Missions, hunts and arena
    [ProtoContract] public class C2STaskList { }

    [ProtoContract] public class TaskObj
    {
        [ProtoMember(1, IsRequired = true)] public int pointsid;
        [ProtoMember(2, IsRequired = true)] public int finishedTimes;
        [ProtoMember(3, IsRequired = true)] public int allFinishedTimes;
        [ProtoMember(4, IsRequired = true)] public bool isCanAccepted;
        [ProtoMember(5, IsRequired = true)] public int maxPoint;
        [ProtoMember(6, IsRequired = true)] public int maxRating;
    }

    [ProtoContract] public class S2CTaskList
    {
        [ProtoMember(1)] public List<TaskObj> tasks = new List<TaskObj>();
    }

    [ProtoContract] public class S2CEnterHunting
    {
        [ProtoMember(1, IsRequired = true)] public int huntId;
        [ProtoMember(2, IsRequired = true)] public int probeCount;
        [ProtoMember(3, IsRequired = true)] public int points;
        /// <summary>
        /// captainId is an int here, while Team.captainPlayerId is long.
        /// </summary>
        [ProtoMember(4, IsRequired = true)] public int captainId;
    }

    [ProtoContract] public class S2CProbeHunting
    {
        [ProtoMember(1, IsRequired = true)] public int huntId;
        [ProtoMember(2, IsRequired = true)] public int probeCount;
    }

    [ProtoContract] public class S2CHuntUpdate
    {
        [ProtoMember(1, IsRequired = true)] public int huntId;
        [ProtoMember(2, IsRequired = true)] public int points;
    }

    [ProtoContract] public class S2CEnterColiseum
    {
        [ProtoMember(1, IsRequired = true)] public int rank;
        [ProtoMember(2, IsRequired = true)] public int highRank;
        [ProtoMember(3, IsRequired = true)] public int coliseumScores;
        [ProtoMember(4, IsRequired = true)] public bool isOpen;
        [ProtoMember(5, IsRequired = true)] public long time;
        [ProtoMember(6, IsRequired = true)] public int pkCount;
        [ProtoMember(7, IsRequired = true)] public int heroId;
    }

    [ProtoContract] public class RankInfo
    {
        [ProtoMember(1, IsRequired = true)] public int rankId;
        [ProtoMember(2, IsRequired = true)] public int scores;
        [ProtoMember(3, IsRequired = true)] public string name = "";
        [ProtoMember(4, IsRequired = true)] public int level;
        [ProtoMember(5, IsRequired = true)] public long playerId;
    }

    [ProtoContract] public class S2CEnterColiseumRank
    {
        /// <summary>
        /// Nothing in the contract limits the length; the list holds whatever count is sent.
        /// </summary>
        [ProtoMember(1)] public List<RankInfo> top20 = new List<RankInfo>();
        [ProtoMember(2)] public List<RankInfo> nearRank = new List<RankInfo>();
    }

    // Achievements, activities, chat, friends, mail, country
    [ProtoContract] public class AchievementObj
    {
        [ProtoMember(1, IsRequired = true)] public int id;
        [ProtoMember(2, IsRequired = true)] public int status;
        [ProtoMember(3, IsRequired = true)] public int amount;
    }

    [ProtoContract] public class S2CAchievementList
    {
        [ProtoMember(1)] public List<AchievementObj> achievementks = new List<AchievementObj>();
    }

    [ProtoContract] public class S2CAchievementReceive
    {
        [ProtoMember(1)] public List<AchievementObj> receivedAchievementks = new List<AchievementObj>();
        [ProtoMember(2)] public List<AchievementObj> nextAchievementks = new List<AchievementObj>();
    }

    /// <summary>
    /// ActivityObj and AchievementObj share tags and types, so either could read the other's bytes.
    /// </summary>
    [ProtoContract] public class ActivityObj
    {
        [ProtoMember(1, IsRequired = true)] public int id;
        [ProtoMember(2, IsRequired = true)] public int status;
        [ProtoMember(3, IsRequired = true)] public int amount;
    }

    [ProtoContract] public class S2CActivityList
    {
        [ProtoMember(1)] public List<ActivityObj> activitys = new List<ActivityObj>();
    }

    [ProtoContract] public class S2CActivityReceive
    {
        [ProtoMember(1)] public List<ActivityObj> activitys = new List<ActivityObj>();
    }

    [ProtoContract] public class S2CChatResultMsg
    {
        [ProtoMember(1, IsRequired = true)] public int chatCount;
    }

    [ProtoContract] public class ChatMsgInfo
    {
        [ProtoMember(1, IsRequired = true)] public int chatType;
        [ProtoMember(2, IsRequired = true)] public long sendPlayerId;
        [ProtoMember(3, IsRequired = true)] public string sendMsgName = "";
        [ProtoMember(4, IsRequired = true)] public string textMsgContent = "";
        /// <summary>
        /// Has no initializer, so it stays null when absent; check it before using Length.
        /// </summary>
        [ProtoMember(5, IsRequired = true)] public byte[] voiceMsgContent;
        [ProtoMember(6, IsRequired = true)] public int mapId;
    }

    [ProtoContract] public class S2CChatCommonMsg
    {
        [ProtoMember(1)] public List<ChatMsgInfo> charMsgInfo = new List<ChatMsgInfo>();
    }

    [ProtoContract] public class FriendInfo
    {
        [ProtoMember(1, IsRequired = true)] public long playerId;
        [ProtoMember(2, IsRequired = true)] public string name = "";
        [ProtoMember(3, IsRequired = true)] public int level;
    }

    [ProtoContract] public class S2CGetFriendList
    {
        [ProtoMember(1)] public List<FriendInfo> friends = new List<FriendInfo>();
        [ProtoMember(2, IsRequired = true)] public int maxFriendNum;
    }

    [ProtoContract] public class S2CFindFriendList
    {
        [ProtoMember(1)] public List<FriendInfo> friends = new List<FriendInfo>();
    }

    /// <summary>
    /// type, status and appendixStatus are e_type_MAIL, e_type_MAIL_STATUS and
    /// e_type_MAIL_APPENDIX_STATUS.
    /// </summary>
    [ProtoContract] public class MailBase
    {
        [ProtoMember(1, IsRequired = true)] public long id;
        [ProtoMember(2, IsRequired = true)] public int type;
        [ProtoMember(3, IsRequired = true)] public int status;
        [ProtoMember(4, IsRequired = true)] public int appendixStatus;
        [ProtoMember(5, IsRequired = true)] public string title = "";
        [ProtoMember(6, IsRequired = true)] public string senderName = "";
    }

    [ProtoContract] public class S2CMailList
    {
        [ProtoMember(1, IsRequired = true)] public int allCount;
        [ProtoMember(2, IsRequired = true)] public int newCount;
        [ProtoMember(3)] public List<MailBase> mails = new List<MailBase>();
    }

    [ProtoContract] public class S2CReadMail
    {
        [ProtoMember(1)] public MailBase mail;
        [ProtoMember(2, IsRequired = true)] public string content = "";
        [ProtoMember(3)] public List<MailItem> items = new List<MailItem>();
    }

    [ProtoContract] public class S2CNewMailNotice
    {
        [ProtoMember(1, IsRequired = true)] public long id;
        [ProtoMember(2, IsRequired = true)] public string senderName = "";
    }

    [ProtoContract] public class MailItem
    {
        [ProtoMember(1, IsRequired = true)] public int itemModelId;
        [ProtoMember(2, IsRequired = true)] public int itemCount;
    }

    [ProtoContract] public class S2CExtractAttachmentByType
    {
        [ProtoMember(1)] public List<long> ids = new List<long>();
        [ProtoMember(2, IsRequired = true)] public int giveMoney1;
        [ProtoMember(3, IsRequired = true)] public int giveMoney2;
        [ProtoMember(4, IsRequired = true)] public int giveMoney3;
        [ProtoMember(5, IsRequired = true)] public int giveElite;
        [ProtoMember(6, IsRequired = true)] public int givePrestige;
        [ProtoMember(7)] public List<MailItem> items = new List<MailItem>();
    }

    [ProtoContract] public class MailNumObj
    {
        [ProtoMember(1, IsRequired = true)] public int type;
        [ProtoMember(2, IsRequired = true)] public int newNum;
        [ProtoMember(3, IsRequired = true)] public int allNum;
    }

    [ProtoContract] public class S2CMailGetNum
    {
        [ProtoMember(1)] public List<MailNumObj> nums = new List<MailNumObj>();
    }

    [ProtoContract] public class S2CCountryInfo
    {
        [ProtoMember(1, IsRequired = true)] public int countryId;
        [ProtoMember(2, IsRequired = true)] public string kingName = "";
        [ProtoMember(3, IsRequired = true)] public int memberCount;
    }

    [ProtoContract] public class S2CCountryMemberInfo
    {
        [ProtoMember(1, IsRequired = true)] public int countryId;
        [ProtoMember(2, IsRequired = true)] public int rank;
    }

    // Test data
    [ProtoContract] public class DefineMeg
    {
        [ProtoMember(1, IsRequired = true)] public string fileName = "";
        /// <summary>
        /// data has no initializer, so a DefineMeg read without it holds null, while fileName reads
        /// as empty.
        /// </summary>
        [ProtoMember(2, IsRequired = true)] public byte[] data;
    }

    [ProtoContract] public class S2CUpdateDefine
    {
        [ProtoMember(1)] public List<DefineMeg> datas = new List<DefineMeg>();
    }

    [ProtoContract] public class S2CUpdateMapData
    {
        [ProtoMember(1)] public List<DefineMeg> datas = new List<DefineMeg>();
    }

    [ProtoContract] public class S2CUpdateXmlData
    {
        /// <summary>
        /// The same DefineMeg list on tag 1 as the two contracts above; only the message id tells
        /// the three apart.
        /// </summary>
        [ProtoMember(1)] public List<DefineMeg> datas = new List<DefineMeg>();
    }
}
