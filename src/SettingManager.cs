/*
 * Holds game-wide settings on a singleton: instance flags are read from a "setup" XML text
 * resource and exposed through static read-only properties, and public static tuning values start
 * from hard-coded defaults and can be overwritten from a settings table. Init applies the mute
 * state to sound, then loads the XML, then adds an FPS display if the XML turned it on.
 * InitTableSetting is a separate pass over the settings table that copies matching keys and then
 * builds the two training Money values. The static properties return field initializers until
 * LoadSetup has assigned the fields.
 */
using System.Text;
using UnityEngine;

public class SettingManager : Singleton<SettingManager>
{
    #region 全局设置
    public const int FPS = 60;

    // 静音状态
    private bool isMute = false;
    // 语言
    public static e_type_language Language;
    // 是否是发布版
    private bool isPublic = true;
    // 是否是本地版本
    private bool isLocal = false;
    // 服务器(平台)ip
    private string serverPlatformIp;
    // 服务器(平台)端口
    private int serverPlatformPort;
    // 设备信息收集链接
    private string deviceInfoCatchUrl;
    // 是否是调试模式
    private bool isDebug = false;
    // 是否是测试模式 加载tableWorldMap2.db
    private bool isTestCity = false;
    // 是否显示帧率
    private bool isShowFPS = false;
    // 是否啟用動態陰影
    private bool isDynamicShadow = true;
    // 是否开启自动战斗(测试用的)
    private bool isAutoAttack = false;
    // 是否可显示联系方式
    private bool showContacts = true;
	// 使用虚拟摇杆
	private bool joystick = false;
    //是否为爱拍SDK
    private bool aipaiSdk = false;
    //需要增加AI的missionID
    private int addAIMissionID = 0;

    #endregion

    #region 静态快捷访问

    /// <summary>
    /// Each property reads the singleton instance's field, so callers see whatever LoadSetup last
    /// assigned, or the initializer (DynamicShadow true, Public true, the rest false or zero) if
    /// loading never ran or stopped early.
    /// </summary>
    public static bool DynamicShadow { get { return Singleton<SettingManager>.Instance.isDynamicShadow; } }
    public static bool Public { get { return Singleton<SettingManager>.Instance.isPublic; } }
    /// <summary>
    /// 是否为本地
    /// </summary>
    public static bool Local { get { return Singleton<SettingManager>.Instance.isLocal; } }
    /// <summary>
    /// 平台的ip
    /// </summary>
    public static string PlatformIp { get { return Singleton<SettingManager>.Instance.serverPlatformIp; } }
    /// <summary>
    /// 平台的端口
    /// </summary>
    public static int PlatformPort { get { return Singleton<SettingManager>.Instance.serverPlatformPort; } }
    /// <summary>
    /// 设备信息收集链接
    /// </summary>
    public static string DeviceInfoCatchUrl { get { return Singleton<SettingManager>.Instance.deviceInfoCatchUrl; } }
    /// <summary>
    /// 是否是调试模式
    /// </summary>
    public static bool IsDebug { get { return Singleton<SettingManager>.Instance.isDebug; } }
    /// <summary>
    /// 是否是测试模式 加载tableWorldMap2.db
    /// </summary>
    public static bool IsTestCity { get { return Singleton<SettingManager>.Instance.isTestCity; } }
    /// <summary>
    /// 是否开启自动战斗(测试用的)
    /// </summary>
    public static bool AutoAttack { get { return Singleton<SettingManager>.Instance.isAutoAttack; } }
    /// <summary>
    /// 是否使用虚拟摇杆
    /// </summary>
    public static bool IsUseJoyStick { get { return Singleton<SettingManager>.Instance.joystick; } }
    /// <summary>
    /// 是否爱拍SDK
    /// </summary>
    public static bool IsAiPaiSdk { get { return Singleton<SettingManager>.Instance.aipaiSdk; } }
    /// <summary>
    /// 是否显示联系方式
    /// </summary>
    public static bool IsShowContacts { get { return Singleton<SettingManager>.Instance.showContacts; } }
    /// <summary>
    /// 需要增加AI的missionID
    /// </summary>
    public static int AddAIMissionID { get { return Singleton<SettingManager>.Instance.addAIMissionID; } }
    #endregion

    /// <summary>
    /// 设置帧数
    /// </summary>
    public void SetTargetFrameRate(int fps)
    {
        // The value goes straight to Unity; this class never calls the method itself, so the frame
        // rate is set only when a caller does.
        Application.targetFrameRate = fps;
    }


    /// <summary>
    /// Order matters: the isShowFPS check has to come after LoadSetup, because only LoadSetup can
    /// set it. The bool that LoadSetup returns is ignored, so a missing resource leaves every flag
    /// at its initializer and no FPS component is added.
    /// </summary>
    public void Init()
    {
        DeviceAdaptive();
        LoadSetup();

        if (isShowFPS)
        {
            GameWorld.main.gameObject.AddComponent<ShowFPS>();
        }
    }
    /// <summary>
    /// 设备适应
    /// </summary>
    private void DeviceAdaptive()
    {
        //系统参数
        Debug.Log("persistentDataPath = " + Application.persistentDataPath);
        // These lines only write device and system facts to the log; nothing here depends on them.
        Debug.Log("deviceModel = " + SystemInfo.deviceModel);
        Debug.Log("operatingSystem = " + SystemInfo.operatingSystem);
        Debug.Log("deviceUniqueIdentifier = " + SystemInfo.deviceUniqueIdentifier);

        Debug.Log("graphicsMemorySize = " + SystemInfo.graphicsMemorySize);//显存 1g = 1024
        Debug.Log("systemMemorySize = " + SystemInfo.systemMemorySize);

        //音效
        SoundManager.Instance.SetBGMMute(isMute);
        // isMute starts false and nothing in this class assigns it, so these calls unmute
        // background music and sound effects and set the NGUI volume to 1.
        SoundManager.Instance.SetSEMute(isMute);
        NGUITools.soundVolume = isMute ? 0 : 1;
    }

    /// <summary>
    /// 加载基本设置
    /// </summary>
    private bool LoadSetup()
    {
        // Resources.Load takes the asset name without its extension, so "setup" finds the
        // setup.xml mentioned in the error below. A null result is the only case that returns
        // false.
        TextAsset textAsset = Resources.Load("setup", typeof(TextAsset)) as TextAsset;
        if (textAsset == null)
        {
            Debug.LogError("请检查setup.xml是否存在");
            return false;
        }
        XMLParser parser = new XMLParser();
        // The raw bytes are decoded as UTF-8 before parsing, so the file must be saved in that
        // encoding.
        XMLNode root = parser.Parse(Encoding.UTF8.GetString(textAsset.bytes));

        XMLNode node = Utility.SelectSingleNode(root, "Setup/Public");
        // bool.Parse accepts only "true" or "false", ignoring case and surrounding whitespace. Any
        // other text throws and ends LoadSetup, leaving later fields unassigned. The same holds
        // for every bool.Parse and int.Parse below.
        this.isPublic = bool.Parse(Utility.Attribute(node, "public"));
        //语言 0 中文简体 1 中文繁体
        Language = (e_type_language)(int.Parse(Utility.Attribute(node, "language")));
        //get the system language
        SystemLanguage systemLanguage = Application.systemLanguage;
        // Whatever value came from the language attribute is replaced here. Only
        // SystemLanguage.Chinese selects ZH_Hant; every other system language, ChineseSimplified
        // and ChineseTraditional included, selects English. The attribute must still parse as an
        // int, or the line above throws.
        if (systemLanguage == SystemLanguage.Chinese)
        {
            Language = e_type_language.ZH_Hant;
        }
        else
        {
            //default to set language of English
            Language = e_type_language.English;
        }
        // local, joystick and addAIMissionID are all required attributes of the Public node, since
        // their values are parsed.
        this.isLocal = bool.Parse(Utility.Attribute(node, "local"));
        this.joystick = bool.Parse(Utility.Attribute(node, "joystick"));
        addAIMissionID = int.Parse(Utility.Attribute(node, "addAIMissionID"));

        // The ip and deviceInfoCatchUrl are kept as raw strings with no checks; only the port is
        // parsed, so it must be a valid int.
        node = Utility.SelectSingleNode(root, "Setup/Network");
        this.serverPlatformIp = Utility.Attribute(node, "ip");
        this.serverPlatformPort = int.Parse(Utility.Attribute(node, "port"));
        this.deviceInfoCatchUrl = Utility.Attribute(node, "deviceInfoCatchUrl");

        // The Debug node is read only when public is false. In a public build the four debug flags
        // keep their false initializers and the node is never looked up.
        if (!this.isPublic)
        {
            node = Utility.SelectSingleNode(root, "Setup/Debug");

            this.isDebug = bool.Parse(Utility.Attribute(node, "debug"));
            this.isShowFPS = bool.Parse(Utility.Attribute(node, "showFPS"));
            this.isTestCity = bool.Parse(Utility.Attribute(node, "testCity"));
            this.isAutoAttack = bool.Parse(Utility.Attribute(node, "isAutoAttack"));
        }

        // The Android node is read on every platform, so its two attributes have to be present
        // even where they do not apply.
        node = Utility.SelectSingleNode(root, "Setup/Android");
        this.aipaiSdk = bool.Parse(Utility.Attribute(node, "sdk_aipai"));
        this.showContacts = bool.Parse(Utility.Attribute(node, "showContacts"));

        // Only some fields are logged; joystick, deviceInfoCatchUrl, isShowFPS, isTestCity,
        // aipaiSdk and showContacts are left out.
        Debug.Log("SettingManager::LoadSetup public=" + this.isPublic
            + ", language=" + Language
            + ", local=" + this.isLocal
            + ", ip=" + this.serverPlatformIp
            + ", port=" + this.serverPlatformPort
            + ", isDebug=" + this.isDebug
            + ", isAutoAttack=" + this.isAutoAttack
            + ", addAIMissionID = "+addAIMissionID
			);

        // Reaching this line means every required attribute parsed; a parse failure throws instead
        // of returning false.
        return true;
    }

    #region powers 计算 相关设置

    /// <summary>
    /// TRAININT_TIME_MAX is assigned only by InitTableSetting; until then it holds the int default
    /// of 0.
    /// </summary>
    public static int TRAININT_TIME_MAX;
    /// <summary>
    /// Both Money values are built at the end of InitTableSetting from the four private amounts
    /// below; they are not assigned anywhere before that.
    /// </summary>
    public static Money TRAINING_MONEY;
    public static Money TRAINING_RESET_MONEY;
    /// <summary>
    /// These amounts are instance fields, so they keep their values across calls to
    /// InitTableSetting. A key missing from a later table leaves the earlier amount in place.
    /// </summary>
    private int TRAININT_MONEY1;
    private int TRAININT_MONEY3;
    private int TRAININT_RESET_MONEY1;
    private int TRAININT_RESET_MONEY3;

    #endregion

    /// <summary>
    /// Every static value from here down is a default that InitTableSetting replaces when the table
    /// holds a key spelled exactly like the field.
    /// </summary>
    public static int MONSTER_STIFF = 2;        //怪物硬直时间
    public static int PLAYER_STIFF = 1;         //玩家硬直时间

    /// <summary>
    /// The table stores this gap as an integer number of milliseconds, and InitTableSetting turns
    /// it into seconds; 350 in the table gives 0.35f.
    /// </summary>
    public static float DOUBLE_CLICK_GAP = 0.35f;  //双击间隔
    public static int DOUBLE_CLICK_DISTANCE = 20;  //双击范围
    public static int GASP_TIME = 3000;            //气喘时间

    /// <summary>
    /// The table gives these two as whole percentages; 2 becomes 0.02f and 5 becomes 0.05f, so a
    /// table can't express a step finer than 0.01.
    /// </summary>
    public static float MP_RECOVER = 0.02f;     //mp恢复时间      
    public static float MP_MAX_RECOVER = 0.05f; //MP恢复上限

    // buff相关
    public static int BUFF_FORZEN_TIME = 5000;    // 冰冻持续时间
    /// <summary>
    /// When the table has no such key, the same 5000 default is used for burning, poison and
    /// paralysis alike.
    /// </summary>
    public static int BUFF_BURNING_TIME = 5000;   // 灼烧持续时间
    public static int BUFF_POISON_TIME = 5000;    // 中毒持续时间
    public static int BUFF_PARALYSIS_TIME = 5000; // 麻痹持续时间

    public static int BUFF_FORZEN_MOVE_VALUE = 80;         // 冰冻后减速的移动速度(百分比,如 当值是80 时,表示减速后的移动速度是80%)
    public static int BUFF_BURNING_DAMAGE_VALUE = 3;       // 每秒减少血量的伤害(百分比,如 当值是3 时,表示减少血量伤害是 3%)
    public static int BUFF_POISON_MOVE_VALUE = 30;         // 中毒后减速的移动速度(百分比)
    public static int BUFF_POISON_DAMAGE_VALUE = 15;       // 中毒减血的伤害系数(百分比)

    /// <summary>
    /// These two factors are loaded like every other value and are not applied anywhere in this
    /// class.
    /// </summary>
    public static int BUFF_DEF_MONSTER_MULTIPLIER = 2; //BUFF持续时间倍率给怪看
    public static int BUFF_DEF_PLAYER_MULTIPLIER = 1;  //BUFF持续时间倍率给人看

    /// <summary>
    /// Although this is a float, the table supplies an int, so a value loaded from the table is
    /// always a whole number, such as 10f.
    /// </summary>
    public static float CHASE_TARGET_DISTANCE = 10f; //当目标位置为敌方时,转向并追踪敌人与玩家距离
    public static int CHASE_TARGET_ANGLE = 50;       //当目标位置为敌方时,转向并追踪敌人与目标方向的夹角(50度)

    //竞技场vip等级
    public static int COLISEUM_VIP_LEVEL = 3;

    //跨服战胜利奖励金币
    public static int COLISEUN_BOSS_MONEY= 100;

    //跨服战查找时间
    public static int COLISEUM_PK_FIND_TIME = 30;

    //----------拍卖
    public static int EXCHANGE_VIP_SUBMIT_GOODS = 1;			//甩卖只能vip用
    /// <summary>
    /// The VIP exchange flags are ints copied straight from the table; no range is enforced on them
    /// here.
    /// </summary>
    public static int EXCHANGE_NOT_TAX_VIP = 1;				//vip免手续费
    public static int EXCHANGE_TAX_PER = 3;					//手续费百分比数字(3表示3%)
    public static int EXCHANGE_VIP_STALL = 1;				//vip摆摊
    public static int EXCHANGE_STALL_PRICE_VIP = 1000;		//vip玩家比一般玩家摆摊价格高

    public static int EXCHANGE_PRICE_MAX = 1000;              //摆摊价格超过1000必须是1000的倍数，100到1000可以是100的倍数
    public static int EXCHANGE_ORDER_COUNT_MAX = 5;           //非vip订单数上限
    public static int EXCHANGE_ORDER_COUNT_MAX_VIP_ADD = 2;   //vip额外加2个订单

    //---------猎杀任务
    public static int HUNT_TASK_MAX_NUM = 10;            //通缉目标每次随机刷新10个

	//--------------好友----------------------------
	public static int SEND_MAIL_CHAR_NUM_LIMIT = 200;			//发送邮件中字符个数限制





    /// <summary>
    /// Scans every table entry and tests it against each known key. The tests are independent ifs,
    /// but keys are distinct strings, so an entry matches at most one. Matching uses string.Equals,
    /// which is ordinal and case-sensitive. Entries with unknown keys are skipped, and keys that
    /// are absent leave the previous value in place. If two entries share a key, the one enumerated
    /// later wins.
    /// </summary>
    public void InitTableSetting()
    {
        foreach (var item in CSVSetting.CSVDataBase_Settings.Values)
        {

            // strkey must be non-null, because Equals is called on it and a null would throw.
            if (item.strkey.Equals("TRAININT_TIME_MAX"))
            {
                TRAININT_TIME_MAX = item.intValue;
            }
            if (item.strkey.Equals("TRAININT_MONEY1"))        //神石
            {
                TRAININT_MONEY1 = item.intValue;
            }
            if (item.strkey.Equals("TRAININT_MONEY3"))        //金币
            {
                TRAININT_MONEY3 = item.intValue;
            }

            if (item.strkey.Equals("TRAININT_RESET_MONEY1"))
            {
                TRAININT_RESET_MONEY1 = item.intValue;
            }
            if (item.strkey.Equals("TRAININT_RESET_MONEY3"))
            {
                TRAININT_RESET_MONEY3 = item.intValue;
            }
            //行为等待时间
            if (item.strkey.Equals("MONSTER_STIFF"))
            {
                MONSTER_STIFF = item.intValue;
            }
            if (item.strkey.Equals("PLAYER_STIFF"))
            {
                PLAYER_STIFF = item.intValue;
            }

            //双击设置
            if (item.strkey.Equals("DOUBLE_CLICK_GAP"))
            {
                // For example, 350 / 1000f = 0.35f. Dividing by a float literal keeps the
                // fraction, where integer division would have given 0.
                DOUBLE_CLICK_GAP = item.intValue / 1000f;
            }
            if (item.strkey.Equals("DOUBLE_CLICK_DISTANCE"))
            {
                DOUBLE_CLICK_DISTANCE = item.intValue;
            }

            //气喘时间
            if (item.strkey.Equals("GASP_TIME"))
            {
                GASP_TIME = item.intValue;
            }

            //MP恢复参数设置
            if (item.strkey.Equals("MP_RECOVER"))
            {
                // For example, 2 / 100f = 0.02f, and the same conversion applies to
                // MP_MAX_RECOVER.
                MP_RECOVER = item.intValue / 100f;
            }
            if (item.strkey.Equals("MP_MAX_RECOVER"))
            {
                MP_MAX_RECOVER = item.intValue / 100f;
            }
            if (item.strkey.Equals("EXCHANGE_VIP_SUBMIT_GOODS"))
            {
                EXCHANGE_VIP_SUBMIT_GOODS = item.intValue;
            }
            if (item.strkey.Equals("EXCHANGE_NOT_TAX_VIP"))
            {
                EXCHANGE_NOT_TAX_VIP = item.intValue;
            }
            if (item.strkey.Equals("EXCHANGE_TAX_PER"))
            {
                EXCHANGE_TAX_PER = item.intValue;
            }

            if (item.strkey.Equals("EXCHANGE_VIP_STALL"))
            {
                EXCHANGE_VIP_STALL = item.intValue;
            }
            if (item.strkey.Equals("EXCHANGE_STALL_PRICE_VIP"))
            {
                EXCHANGE_STALL_PRICE_VIP = item.intValue;
            }

            if (item.strkey.Equals("EXCHANGE_PRICE_MAX"))
            {
                EXCHANGE_PRICE_MAX = item.intValue;
            }
            if (item.strkey.Equals("EXCHANGE_ORDER_COUNT_MAX"))
            {
                EXCHANGE_ORDER_COUNT_MAX = item.intValue;
            }
            if (item.strkey.Equals("EXCHANGE_ORDER_COUNT_MAX_VIP_ADD"))
            {
                EXCHANGE_ORDER_COUNT_MAX_VIP_ADD = item.intValue;
            }

            //当目标位置为敌方时,转向并追踪敌人与玩家距离和与目标方向的夹角
            if (item.strkey.Equals("CHASE_TARGET_DISTANCE"))
            {
                // The int from the table is widened to float implicitly, so no conversion code is
                // needed here.
                CHASE_TARGET_DISTANCE = item.intValue;
            }

            if (item.strkey.Equals("CHASE_TARGET_ANGLE"))
            {
                CHASE_TARGET_ANGLE = item.intValue;
            }
            //猎杀任务一次列表数量
            if (item.strkey.Equals("HUNT_TASK_MAX_NUM"))
            {
                HUNT_TASK_MAX_NUM = item.intValue;
            }

            // BUFF_FORZEN_TIME
            if (item.strkey.Equals("BUFF_FORZEN_TIME"))
            {
                BUFF_FORZEN_TIME = item.intValue;
            }

            // BUFF_BURNING_TIME
            if (item.strkey.Equals("BUFF_BURNING_TIME"))
            {
                BUFF_BURNING_TIME = item.intValue;
            }

            // BUFF_POISON_TIME
            if (item.strkey.Equals("BUFF_POISON_TIME"))
            {
                BUFF_POISON_TIME = item.intValue;
            }


            // BUFF_PARALYSIS_TIME
            if (item.strkey.Equals("BUFF_PARALYSIS_TIME"))
            {
                BUFF_PARALYSIS_TIME = item.intValue;
            }


            // BUFF_FORZEN_MOVE_VALUE
            if (item.strkey.Equals("BUFF_FORZEN_MOVE_VALUE"))
            {
                BUFF_FORZEN_MOVE_VALUE = item.intValue;
            }


            // BUFF_BURNING_DAMAGE_VALUE
            if (item.strkey.Equals("BUFF_BURNING_DAMAGE_VALUE"))
            {
                BUFF_BURNING_DAMAGE_VALUE = item.intValue;
            }


            // BUFF_POISON_MOVE_VALUE
            if (item.strkey.Equals("BUFF_POISON_MOVE_VALUE"))
            {
                BUFF_POISON_MOVE_VALUE = item.intValue;
            }


            // BUFF_POISON_DAMAGE_VALUE
            if (item.strkey.Equals("BUFF_POISON_DAMAGE_VALUE"))
            {
                BUFF_POISON_DAMAGE_VALUE = item.intValue;
            }


            // BUFF_DEF_MONSTER_MULTIPLIER
            if (item.strkey.Equals("BUFF_DEF_MONSTER_MULTIPLIER"))
            {
                BUFF_DEF_MONSTER_MULTIPLIER = item.intValue;
            }


            // BUFF_DEF_PLAYER_MULTIPLIER
            if (item.strkey.Equals("BUFF_DEF_PLAYER_MULTIPLIER"))
            {
                BUFF_DEF_PLAYER_MULTIPLIER = item.intValue;
            }

            if (item.strkey.Equals("COLISEUM_VIP_LEVEL"))
            {
                COLISEUM_VIP_LEVEL = item.intValue;
            }
            if (item.strkey.Equals("COLISEUN_BOSS_MONEY"))
            {
                COLISEUN_BOSS_MONEY = item.intValue;
            }
            if (item.strkey.Equals("COLISEUM_PK_FIND_TIME"))
            {
                COLISEUM_PK_FIND_TIME = item.intValue;
            }

			// This is the last key checked; any table key not listed above has no effect on this
			// class.
			if (item.strkey.Equals("SEND_MAIL_CHAR_NUM_LIMIT")) {
				SEND_MAIL_CHAR_NUM_LIMIT = item.intValue;
			}
	
        }
        // The money1 amount takes priority only when it is above zero. Otherwise the cost uses
        // money3 with its amount, even if that is 0 or the table never set it. For example,
        // MONEY1=0 and MONEY3=500 give Money(money3, 500), while MONEY1=20 gives Money(money1, 20)
        // whatever MONEY3 holds.
        if (TRAININT_MONEY1 > 0)
        {
            TRAINING_MONEY = new Money(e_type_money.moneyType_money1, TRAININT_MONEY1);
        }
        else
        {
            TRAINING_MONEY = new Money(e_type_money.moneyType_money3, TRAININT_MONEY3);
        }

        // The reset cost follows the same rule: a positive money1 amount wins, and a zero or
        // negative one falls back to money3.
        if (TRAININT_RESET_MONEY1 > 0)
        {
            TRAINING_RESET_MONEY = new Money(e_type_money.moneyType_money1, TRAININT_RESET_MONEY1);
        }
        else
        {
            TRAINING_RESET_MONEY = new Money(e_type_money.moneyType_money3, TRAININT_RESET_MONEY3);
        }
        // Only the buff values are logged, as a warning, so they stand out among the ordinary
        // logs.
        Debug.LogWarning("===== 加载Setting数据 " +
                          " BUFF_FORZEN_TIME=" + BUFF_FORZEN_TIME +
                          " BUFF_BURNING_TIME=" + BUFF_BURNING_TIME +
                          " BUFF_POISON_TIME=" + BUFF_POISON_TIME +
                          " BUFF_PARALYSIS_TIME=" + BUFF_PARALYSIS_TIME +
                          " BUFF_FORZEN_MOVE_VALUE=" + BUFF_FORZEN_MOVE_VALUE +
                          " BUFF_BURNING_DAMAGE_VALUE=" + BUFF_BURNING_DAMAGE_VALUE +
                          " BUFF_POISON_MOVE_VALUE=" + BUFF_POISON_MOVE_VALUE +
                          " BUFF_POISON_DAMAGE_VALUE=" + BUFF_POISON_DAMAGE_VALUE +
                          " BUFF_DEF_MONSTER_MULTIPLIER=" + BUFF_DEF_MONSTER_MULTIPLIER +
                          " BUFF_DEF_PLAYER_MULTIPLIER=" + BUFF_DEF_PLAYER_MULTIPLIER
                          );



    }

}
