/*
 * Gathers the numeric codes of a client–server game protocol into one int-backed enum: protocol
 * versions, object kinds, attribute indices, size limits for fixed fields, result codes, state
 * values and bit flags. Groups are told apart only by name prefix and by the comments above them.
 * Values restart at 0 or 1 in most groups, so the same number appears under many names. A member
 * becomes a wire value through a cast to int, and a received int becomes comparable through a cast
 * back to CONSTANT. Nothing here holds state or runs code.
 */
using System;

namespace CProto
{
        /// <summary>
        /// Declared without [Flags] and with the default int underlying type. Many members share a
        /// value: OBJPLAYER, GEM_PURPLE, LIFEATT_HP and WEAR are all 2. So Enum.ToString or
        /// Enum.GetName on such a value may return a name from any group. Enum.IsDefined only tells
        /// whether some member has that number, not whether the number belongs to the group a field
        /// expects.
        /// </summary>
        public enum CONSTANT
        {
            /// <summary>
            /// The current and lowest supported protocol versions are the same number, 1. Because
            /// they are separate members, either one can be raised without the other.
            /// </summary>
            Version = 1,		///协议版本
            MinVersion = 1,     ///最低协议版本

            /// <summary>
            /// The two update levels start at 1, so no member of this pair is 0. A zero in an
            /// update field therefore matches neither level.
            /// </summary>
            MUST_DO_UPDATE = 1,	// 必须更新
            SUGGEST_DO_UPDATE = 2, //非必须更新
            /// 通用结果值
            RESPONSE_SUCCESS = 0,
            RESPONSE_FAIL = 1,
            RESPONSE_FULL = 2,

            /// OBJID类型值
            OBJNONE = 0,
            OBJACCOUNT = 1,
            OBJPLAYER = 2,
            OBJMONSTER = 3,
            OBJNPC = 4,
            OBJBUDDY = 5,
            OBJITEM = 6,
            OBJEQUIP = 7,
            OBJTATTOO = 8,
            OBJTRIGGER = 9,

            /// 水晶类型
            GEM_GREEN = 0,
            GEM_BLUE = 1,
            GEM_PURPLE = 2,
            GEM_GOLD = 3,
            GEM_ORANGE = 4,
            GEM_RED = 5,

            ///角色生命属性值
            LIFEATT_EXP = 0,
            LIFEATT_LEVEL = 1,
            LIFEATT_HP = 2,
            LIFEATT_HPMAX = 3,
            LIFEATT_SP = 4,
            LIFEATT_ANGER = 5,
            LIFEATT_STRENGTH = 6,
            LIFEATT_INTELLIGENCE = 7,
            LIFEATT_SKILL = 8,
            /// <summary>
            /// Each of the _ADDV, _MAX and BASE trios keeps the strength, intelligence, skill order
            /// of entries 6 to 8. Adding 3 gives the ADDV entry and adding 6 gives the MAX entry:
            /// LIFEATT_INTELLIGENCE (7) + 3 is LIFEATT_INTELLIGENCE_ADDV (10), and 7 + 6 is
            /// LIFEATT_INTELLIGENCE_MAX (13).
            /// </summary>
            LIFEATT_STRENGTH_ADDV = 9,
            LIFEATT_INTELLIGENCE_ADDV = 10,
            LIFEATT_SKILL_ADDV = 11,
            LIFEATT_STRENGTH_MAX = 12,
            LIFEATT_INTELLIGENCE_MAX = 13,
            LIFEATT_SKILL_MAX = 14,
            LIFEATT_PHYATT = 15,
            LIFEATT_MAGICATT = 16,
            LIFEATT_SKILLATT = 17,
            LIFEATT_PHYDEF = 18,
            LIFEATT_MAGICDEF = 19,
            LIFEATT_SKILLDEF = 20,
            LIFEATT_CRIHIT_VALUE = 21,
            LIFEATT_CRIHIT_LEVEL = 22,
            LIFEATT_ACRIHIT_LEVEL = 23,
            LIFEATT_BLOCK_LEVEL = 24,
            LIFEATT_ABLOCK_LEVEL = 25,
            LIFEATT_MISS_LEVEL = 26,
            LIFEATT_ACCU_LEVEL = 27,
            LIFEATT_BLOCK_VALUE = 28,
            LIFEATT_ATCION_SPEED = 29,
            LIFEATT_COMBATCAPACITY = 30,
            LIFEATT_GOLD = 31,
            LIFEATT_COPPER = 32,
            LIFEATT_SOULCOIN = 33,
            LIFEATT_SOULFORCE = 34,
            LIFEATT_CLOVER = 35,
            LIFEATT_BUDDYTOKEN = 36,
            LIFEATT_REPUTATION = 37,
            LIFEATT_CONTRIBUTION = 38,
            LIFEATT_SP_MAX = 39,
            LIFEATT_TURNON_FEATURE = 40,
            LIFEATT_ROLE_BITMAP = 41,
            LIFEATT_CHARGE_GOLD = 42,
            LIFEATT_VIP = 43,
            LIFEATT_FIRST_CHARGE = 44,
            LIFEATT_VIP_GIFT = 45,
            LIFEATT_ARMY_RANK = 46,
            LIFEATT_NEW_REWARD_STEP = 47,
            LIFEATT_MINECOIN = 48,
			LIFEATT_IS_TEMP_ROLE = 49,
			LIFEATT_GANG_ID = 50,
			LIFEATT_JULONG		 = 51,
			LIFEATT_DADI = 52,
			LIFEATT_FEATS = 53,
			LIFEATT_SEVENDAY_COUNT = 54,
			LIFEATT_SEVENDAY_LAST_DATE = 55,
            LIFEATT_SEVENDAY_FIRST = 56,
            LIFEATT_BASE_STRENGTH = 57,
            LIFEATT_BASE_INTELLIGENCE = 58,
            LIFEATT_BASE_SKILL = 59,
            /// <summary>
            /// Equals the number of LIFEATT_* entries above it (indices 0 through 59), so it is a
            /// length, not an attribute. Used as an index, it would step one past
            /// LIFEATT_BASE_SKILL.
            /// </summary>
            LIFEATT_COUNT = 60,

            /// <summary>
            /// Account mask values run from 1 to 5. Unlike the LIFEATT run, no member here is 0 and
            /// there is no count member.
            /// </summary>
            ACCOUNT_MASK_PHONE = 1,
            ACCOUNT_MASK_GIFT = 2,
            ACCOUNT_MASK_BIND = 3,
            ACCOUNT_MASK_ACTIVE = 4,
            ACCOUNT_MASK_GM = 5,

            // TURNON_FEATURE
            ROLE_MASK_BIT_PRACTICE = 0,
            ROLE_MASK_PHONE_GIFT = 1,
            ROLE_MASK_GIFT = 2,

            /// 任务目标类型
            QUEST_TARGET_KILLMONSTER = 0,
            QUEST_TARGET_USEITEM = 1,
            QUEST_TARGET_GOTOMAP = 2,
            QUEST_TARGET_TALK = 3,
            QUEST_TARGET_HIRESERVANT = 4,
            QUEST_TARGET_GIFTEXCHANGE = 5,
            QUEST_TARGET_EXAMINATION = 6,
            QUEST_TARGET_RANK = 7,
            QUEST_TARGET_EXCHANGE_ITEM = 8,

            /// 任务状态
            QUEST_STATUS_SUBMITABLE = 0,
            QUEST_STATUS_ACCEPTABLE = 1,
            QUEST_STATUS_UNSUBMITABLE = 2,
            QUEST_STATUS_UNACCEPTABLE = 3,
            QUEST_STATUS_SUMMITTED = 5,
            /// <summary>
            /// The SHOW_* values repeat 0 to 2 in the same order as the first three quest statuses,
            /// so those statuses have the same number as their display value. SHOW_NONE (3) has the
            /// same number as QUEST_STATUS_UNACCEPTABLE. No display value equals
            /// QUEST_STATUS_SUMMITTED (5).
            /// </summary>
            SHOW_SUBMITABLE = 0,
            SHOW_ACCEPTABLE = 1,
            SHOW_UNSUBMITABLE = 2,
            SHOW_NONE = 3,
            /// <summary>
            /// CHARGE_NONE is 0, so a charge state left at its default reads as none.
            /// </summary>
            CHARGE_NONE = 0,
            CHARGE_FIRST = 1,
            CHARGE_FIRST_AWARD = 2,

            /// 水晶兑换结果
            STONEEXCHANGE_OK = 0,
            STONEEXCHANGE_NOENOUGH = 1,
            STONEEXCHANGE_NOROOM = 2,

            /// added 20131008, 20140515
            ACTIVITY_REWARD_RECOVER_NOTSTART = 0,
            ACTIVITY_REWARD_RECOVER_RUNNING = 1,
            ACTIVITY_REWARD_RECOVER_FIN = 2,
            ACTIVITY_REWARD_RECOVER_RESULT_OK = 0,
            ACTIVITY_REWARD_RECOVER_RESULT_HASGOT = 1,
            ACTIVITY_REWARD_RECOVER_RESULT_BAGFULL = 2,
            ACTIVITY_REWARD_RECOVER_RESULT_NOMONEY = 3,
            ACTIVITY_REWARD_RECOVER_RESULT_ERRID = 4,

            /// <summary>
            /// These limits are capacities of fixed-size fields. Where the terminator is counted,
            /// the text itself is one unit shorter. An account name can hold at most 127 units plus
            /// the terminator, so a name of 128 units does not fit.
            /// </summary>
            MAX_ACCOUNT_LEN = 128,	///账号的最大长度(包括'\0')
            MAX_KEY_LEN = 64,		///密钥的最大长度(包括'\0')
            MAX_PHONE_LEN = 16,	///电话号码的最大长度
            MAX_INFO_LEN = 32,	///登录信息的最大长度
            MAX_TICKET_LEN = 64,	///ticket的最大长度
            MAX_UUID_LEN = 64,	///设备唯一码的最大长度
            MAX_GIFTCODE_LEN = 64,
            MAX_ROLE_COUNT = 3,		///每账户角色数量最大值
            MAX_ROLE_NAME_LEN = 128,		///角色名称（含字符串结束）
            MAX_ERROR_MSG_LEN = 128,		///错误信息字符串长度
            /// <summary>
            /// The length of a returned role list (250) is a separate, larger limit than
            /// MAX_ROLE_COUNT, the number of roles one account may own.
            /// </summary>
            MAX_ROLELIST_LEN = 250,	///可获得的角色列表长度
            MAX_DUNGEON_RANKLIST_LEN = 5,	///副本排名数量
            MAX_BATTLEFIELD_RANKLIST_LEN = 30,	///试炼结算数量
            MAX_WORLDBOSS_RANKLIST_LEN = 20,	///世界boss结算数量
            MAX_WORLDBOSS_SETTLELIST_LEN = 100,	///世界boss奖励数量
            MAX_TEAMROLE_LEN = 9,	///队伍里最大角色数
            MAX_BARRACKROLE_LEN = 200,   ///队伍里最大角色数

            MAX_BUDDY_CHOOSE_NUM = 3,		///从新选择剩余侠士的最大数量
            MAX_NORMALSCENENUM_PERPAGE = 32,	///每页正常场景数量最大值
            MAX_SCENEMAP_SIZE = 256,	///场景地图大小
            MAX_AUTOBATTLE_MONSTER_COUNT = 30,	///挂机战斗副本包含怪物种类数量
            MAX_ADJOINMAP_LEN = 8,	///相邻地图列表长度
            MAX_SCENENAME_LEN = 64,		///场景名称长度
            MAX_SCENEDESC_LEN = 64,		///场景描述长度
            /// <summary>
            /// These two values bound the arrays of one battle record. Fields sized by them hold at
            /// most 100 actions and 18 members.
            /// </summary>
            MAX_BATTLE_ACTION_SIZE = 100,	/// 最大战斗动作数
            MAX_BATTLE_MEMBER_SIZE = 18,	/// 最大战斗成员数
            MAX_MAPEVENT_LEN = 128,	///地图事件数量最大值
            /// <summary>
            /// A formation has 9 positions but carries at most 5 fighters (MAX_FORMATION_FIGHTERS),
            /// so a full formation still leaves 4 positions empty. A role can own up to 10
            /// formations (MAX_FORMATION_SIZE).
            /// </summary>
            MAX_FORMATION_LOC_NUM = 9,	///阵容站位数量最大值
            MAX_FORMATION_SIZE = 10,	///角色可以拥有的阵容数量
            MAX_FORMATION_FIGHTERS = 5,	///阵容能携带侠士最大数量
            /// <summary>
            /// At 180, the packet limit is below MAX_HYPERLINK_LEN (300) and MAX_MSG_DESC_LEN
            /// (512). A string at either full length therefore exceeds one packet of this size.
            /// </summary>
            MAX_SEND_PACK_SIZE = 180,	///UDP包最大长度

            MAX_FORMATION_NAME_LEN = 64,		//阵法名字长度
            /// <summary>
            /// The bag ceiling of 60 sits above the starting size CONTAINER_BAG_INIT_SIZE (20),
            /// which leaves room for 40 more slots.
            /// </summary>
            MAX_BAG_SIZE = 60,		///背包容量上限
            MAX_TATTOO_CATCH_SOULS = 36,	///神纹寄魂池大小
            MAX_TATTOO_LEVEL = 10,	///神纹最大级数

            MAX_NPCSALE_OBJ_NUM = 64,	///NPC出售物品上限
            MAX_QUEST_LIST_COUNT = 32,	///一次请求返回任务列表的最大数量
            MAX_TRADE_HISTORY_NUM = 8,	///每个商店物品购买历史最大条目的数量

            /// <summary>
            /// These are per-buddy limits: 10 worn equipment slots and 8 equipped tattoos. They are
            /// separate from the tattoo bag sizes further down.
            /// </summary>
            MAX_WEAR_SIZE = 10,	///侠士可以穿戴装备数量
            MAX_TATTOOS_SIZE = 8,	///侠士可以装备神纹数量
            MAX_QUEST_ACCEPTED_LEN = 4,	///角色可以接取任务数量	
            MAX_QUEST_SUMBITED_LEN = 200,	///角色已交任务数量	
            MAX_AWARD_GOODS_COUNT = 2,	///每行转轮物品的数量

            MAX_TACTICS_COUNT = 50,	///行军强化最大数量
            /// <summary>
            /// Unlike most MAX_* members, this is a level value, not an array length. A table with
            /// one entry per level from 1 to 105 needs 105 entries.
            /// </summary>
            MAX_ROLE_LEVEL = 105,       ///角色等级最大数量

            MAX_HYPERLINK_LEN = 300, ///超链接字符串长度

            MAX_PK_HISTORY_COUNT = 5,   ///战报最大历史数量
            MAX_TOPRANK_COUNT = 25,     ///最大排行榜数量
            MAX_PK_ROLELIST_LEN = 5,	///侠士阵容最大值
            MAX_BUDDY_REFRESH_LEN = 4,	///侠士刷新最多候选
            /// <summary>
            /// 20480 is 20 × 1024, and it is far above every other length here. A receipt therefore
            /// can't go into a field sized by any of the smaller string limits.
            /// </summary>
            MAX_IAP_RECEIPT_LEN = 20480, ///IAP收据的最大长度值,20K
            ///随机任务最大数量
            RANDOM_QUEST_COUNT = 5,	///日常任务数量
            /// <summary>
            /// RANDOM_QUEST_COUNT and BULLETINBOARD both hold 5. The note on BULLETINBOARD gives 5
            /// and 9 as slot counts for two editions, and this enum carries 5.
            /// </summary>
            BULLETINBOARD = 5,			///（详细说明）任务栏格子有限设置（大众版5个，ios版9个，转轮内部设置）

            MAX_ACTIVITY_LEN = 20,	///活动最多条目
            MAX_ACTIVITY_NAME_LEN = 256,	///活动界面字符串
            MAX_ARMY_RANK_LEN = 50,	///兵衔升级进度最大条目
            MAX_NEW_REWARD_LEN = 6,	///新手奖励最大条目

            /// <summary>
            /// There can be up to 50 offline mails, each with up to 5 items, so at most 250
            /// attached items in all.
            /// </summary>
            MAX_OFFLINE_BAG_LEN = 50,	///邮件最大数量
            MAX_OFFLINE_BAG_ITEM_LEN = 5,	///每个邮件中所附带最多物品

            MAX_MSG_DESC_LEN = 512, /// 消息描述字符串
            MAX_VER_LEN = 64,		/// 服务器版本字符串

            /// <summary>
            /// Each relation list (friend, enemy, black) holds up to 50 entries, 150 across the
            /// three. Nearby players come in pages of 20.
            /// </summary>
            MAX_FRIEND_LEN = 50, ///每种关系列表长度
            MAX_FRIEND_MOOD = 64, ///每个玩家也只能说一句话
            MAX_FRIEND_NEARBY_PAGE = 20, ///附近的人每页最大值

            /// <summary>
            /// If every one of the 7 days (SEVENDAYS_GIFT_MAX_DAYS) carries a full gift of 4 items,
            /// the whole seven-day gift lists 28 item entries.
            /// </summary>
            FIRST_CHARGE_ITEM_LEN = 4,	///首次充值奖励所含物件长度
            SEVENDAYS_GIFT_ITEM_LEN = 4,	///7日豪礼内物件长度
            SEVENDAYS_GIFT_MAX_DAYS = 7,	///7以后要更改

            SEVENDAYS_GIFT_BUDDY_NUM = 2,	///豪礼中提供的伙伴数量

            MAX_CITYNPC_LEN = 9,	///主城地图中的NPC长度
            MAX_FIGHTBUFF_LEN = 9,	///战斗中双方显示buff长度
            MAX_LOTTERY_AWARD_LEN = 3,

            MAX_MOSAIC_LEN = 5,	///战斗镶嵌最大值

            MAX_ENLIVEN_QUEST_LEN = 100,	///每日活跃任务的最大数量
            MAX_ENLIVEN_AWARD_LEN = 10,	///每日活跃度奖励的最大数量

            /// 角色登入结果
            LOGINRESULT_SUCCESS = 0,
            LOGINRESULT_FAILED = 1,

            /// 结果值，用于背包
            SC_SUCCESS = 0,
            SC_ERROR_DB = 100,
            SC_ERROR_SYS = 101,
            SC_ERROR_ACCEPT = 201,
            SC_ERROR_SUBMIT = 202,

            SC_COLOR_GREEN = 0,
            SC_COLOR_BLUE = 1,
            SC_COLOR_PURPLE = 2,
            SC_COLOR_GOLDEN = 3,
            SC_COLOR_GOD = 4,
            /// <summary>
            /// SC_COLOR_GOD and SC_COLOR_ORANGE share 4, so a received 4 can't tell them apart. A
            /// switch over CONSTANT can't list both as case labels, because C# rejects two case
            /// labels with the same constant value.
            /// </summary>
            SC_COLOR_ORANGE = 4,
            SC_COLOR_BLOOD = 5,

            /// 技能排行榜业务类型
            SC_RANK_RESULT_FIGHT = 0,
            SC_RANK_RESULT_FORGE = 1,
            SC_RANK_RESULT_STAR = 2,
            SC_RANK_RESULT_ATTR = 3,
            SC_RANK_RESULT_PRESTIGE = 4,
            SC_RANK_RESULT_BUDDY = 5,
            SC_RANK_RESULT_TATTO = 6,
            SC_RANK_RESULT_EQUIP = 7,
            SC_RANK_RESULT_LEVEL = 8,

            /// 推送消息业务类型
            SC_RANK_SYN_BEGIN = 0,
            SC_RANK_SYN_GETGFIT = 1,
            SC_RANK_SYN_STEP = 2,
            SC_RANK_SYN_UPGRADE = 4,

            /// 客户端异常退出原因值
            SC_ALOGOUT_BROKEN_NOSEND = 0,
            SC_ALOGOUT_USER_ACTIVE = 1,
            SC_ALOGOUT_SERVER_MAINTENANCE = 2,
            SC_ALOGOUT_TIMEOUT = 3,
            SC_ALOGOUT_INVALID_OPERATION = 4,
            SC_ALOGOUT_ANOTHER_LOGIN = 5,
            SC_ALOGOUT_GM_KICK = 6,

            /// 查询角色结果中角色名称情况
            SC_NEW_ROLE = 1,
            SC_EXIST_ROLE = 0,
            SC_ROLENAME_INVALID = 1,
            SC_ROLENAME_REPEAT = 2,

            /// <summary>
            /// Job values start at 1, so 0 matches no job.
            /// </summary>
            SC_ROLE_JOB_A = 1,
            SC_ROLE_JOB_B = 2,
            SC_ROLE_JOB_C = 3,

            ///后台api定义的用户账户类型

            SC_ACCOUNT_TYPE_DRAVEVAN = 0,			///自有账户
            SC_ACCOUNT_TYPE_TEMP = 1,			///游客账户
            SC_ACCOUNT_TYPE_QQ = 2,				///腾讯QQ号
            SC_ACCOUNT_TYPE_APPLE = 3,			///苹果账户
            SC_ACCOUNT_TYPE_91 = 4,			    ///91


            SC_ACCOUNT_TYPE_PP = 5,             ///PP助手


            SC_ACCOUNT_TYPE_MELVERO = 6,          /// 17玩
            SC_ACCOUNT_TYPE_360 = 7,            /// 360
            SC_ACCOUNT_TYPE_DUOKU = 8,          /// 多酷

            SC_ACCOUNT_TYPE_DANGLE = 9,         /// 当乐

            SC_ACCOUNT_TYPE_XIAOMI = 10,        /// 小米

            SC_ACCOUNT_TYPE_OPPO = 11,          /// OPPO

            SC_ACCOUNT_TYPE_ANZHI = 12,         /// 安智

            SC_ACCOUNT_TYPE_UC = 13,            /// UC

            SC_ACCOUNT_TYPE_WANDOUJIA = 14,     /// 豌豆荚

            SC_ACCOUNT_TYPE_FACEBOOK = 15,      /// facebook

            SC_ACCOUNT_TYPE_TONGBU = 16,        /// 同步推
            SC_ACCOUNT_TYPE_SINA = 17,          /// 新浪微博
            SC_ACCOUNT_TYPE_GFAN = 18,          /// 机锋
            SC_ACCOUNT_TYPE_17173 = 19,         /// 17173
            SC_ACCOUNT_TYPE_BAOBAO = 20,        /// 宝宝玩
            SC_ACCOUNT_TYPE_BAOBAO_TMP = 21,    /// 宝贝游客
            SC_ACCOUNT_TYPE_GPLAY = 22,         /// Google (移植Facebook)
            SC_ACCOUNT_TYPE_DIANJIN = 23,       /// Dianjin
            SC_ACCOUNT_TYPE_CHANGWAN = 24,      /// 畅玩
            SC_ACCOUNT_TYPE_BAIDU = 25,         /// 百度
            SC_ACCOUNT_TYPE_KUAIYONG = 26,      /// 快用

            /// <summary>
            /// These two are positions 0 and 1, not values. The TYPE_* entries below are values in
            /// their own 0 to 3 run, apart from SC_ACCOUNT_TYPE_*.
            /// </summary>
            ACCOUNT_INDEX_SOURCE = 0,       // 创建账号来源
            ACCOUNT_INDEX_TYPE = 1,     		// 创建账号类型

            /// <summary>
            /// Each source has a temporary and a normal form. The even values (0, 2) are temporary
            /// and the odd values (1, 3) are normal, so value % 2 == 1 marks the normal form for
            /// these four.
            /// </summary>
            TYPE_DRAVEVAN_TEMP = 0,
            TYPE_DRAVEVAN_NORMAL = 1,
            TYPE_91_TEMP = 2,
            TYPE_91_NORMAL = 3,

            ///合成结果
            SC_ASSEMBLE_RESULT_SUCCESS = 0,				///条件具备,合成成功
            SC_ASSEMBLE_RESULT_ERROR = 1,				///系统繁忙，请稍后再试
            SC_ASSEMBLE_RESULT_LACKOF_GOLD = 2,				///金币不足
            SC_ASSEMBLE_RESULT_LACKOF_MATERIAL = 3,				///合成材料少于原来数目
            SC_ASSEMBLE_RESULT_ASSAMBLE_INVALID = 4,				///合成的碎片已经无效

            ///使用结果
            SC_USE_SUCCESS = 0,				///使用成功
            SC_USE_FAIL = 1,				///使用失败
            SC_BLOOD_USE_SUCCESS = 2,				///补加血量使用成功
            SC_BLOOD_USE_FAIL = 3,				///补加血量使用失败
            SC_USE_BAGFULL = 4,			    ///用于打开宝箱时背包不够的情况


            /// <summary>
            /// This value is 1, the same as SC_USE_FAIL above, so the two can't be told apart by
            /// number.
            /// </summary>
            SC_CONTAINER_FULL_FAILED = 1,				///背包不够添加转换后的物品

            ///锻造结果
            SC_FORGE_RESULT_SUCCESS = 0,				///锻造成功
            SC_FORGE_RESULT_FAILED = 1,				///锻造失败

            SC_FORGE_MAKE_SUCC_TRUE = 0,				///锻造成功结果：学会
            SC_FORGE_MAKE_SUCC_FALSE = 1,				///锻造成功结果：未学会

            ///精炼装备
            SC_TATTOO_UPGRADE_SUCCESS = 0,				///精炼装备成功
            SC_TATTOO_UPGRADE_SOULFORCE = 1,				///灵力不足
            SC_TATTOO_UPGRADE_FAILED = 2,					///精炼装备失败


            CONTAINER_BAG_INIT_SIZE = 20,				///包裹初始容量大小
            /// <summary>
            /// The tattoo bag starts at 5 of its maximum of 20, so it can grow by 15.
            /// </summary>
            CONTAINER_TATTOO_BAG_INIT_SIZE = 5,				///	背包神纹初始容量大小
            CONTAINER_TATTOO_BAG_MAX_SIZE = 20,			///	背包神纹最大容量

            ///销毁结果
            SC_DESTROY_RESULT_SUCC = 0,				    ///销毁成功
            SC_DESTROY_RESULT_FAIL = 1,					///销毁失败

            ///兑换结果
            SC_GIFT_REPEAT = 1,						///礼品兑换码已经兑换过
            SC_GIFT_CONTAINER_FULL = 2,						///背包不足容量兑换


            /// <summary>
            /// A zero reply means the last tier was reached, not plain success. The value 1 means a
            /// next tier remains.
            /// </summary>
            SC_NEW_AWARD_END = 0,				///已经最后一级
            SC_NEW_AWARD_NEXT = 1,				///倍领取下一级
            SC_NEW_AWARD_FULL = 2,				///背包满

            /// <summary>
            /// A win is 1 and a loss is 0, the reverse of most groups here where 0 is success. In
            /// this field, result == 0 means a loss.
            /// </summary>
            SC_FIGHT_RESULT_WIN = 1,				///战斗胜利
            SC_FIGHT_RESULT_LOSE = 0,				///战斗失败
            /// <summary>
            /// Skip results go back to 0 as success, unlike the fight result just above.
            /// </summary>
            SC_FIGHT_SKIP_RESULT_SUCC = 0,              ///跳过成功
            SC_FIGHT_SKIP_RESULT_ITEM_INVALID = 1,      ///无效物品
            SC_FIGHT_SKIP_RESULT_CRYSTAL = 2,           ///水晶不足
            SC_FIGHT_SKIP_RESULT_USE_TYPE_INVALID = 3,  ///使用方式无效


            //push消息类型定义
            PUSH_MESSAGE_BUDDY = 1,		///侠士推送
            PUSH_MESSAGE_SKY = 2,		///衣橱推送
            PUSH_MESSAGE_EQUIP = 3,		///装备推送
            PUSH_MESSAGE_GIFT = 4,		///战力推送
            PUSH_MESSAGE_RANK = 5,		///排行榜推送
            PUSH_MESSAGE_ASSAMBLE = 6,		///合成推送
            PUSH_MESSAGE_REWARD = 7,		///转轮推送
            PUSH_MESSAGE_ACTIVITY = 8,		///武库推动
            PUSH_MESSAGE_ARENA = 9,		    ///军营推送
            PUSH_MESSAGE_FRIEND = 10,		///好友推送
            PUSH_MESSAGE_GANG = 11,		    ///军团推送
            PUSH_MESSAGE_GANGBID = 12,		///军团竞价推送


            /// <summary>
            /// Practice is on at 0 and off at 1, the reverse of a true/false bit.
            /// </summary>
            SC_PRACTICE_USE = 0,		///修炼技能点开启成功
            SC_PRACTICE_NOUSE = 1,		///修炼技能点没有开启

            /// 7大修炼模式	
            PRACTICE_MODE_A = 0,		///白银3次
            PRACTICE_MODE_B = 1,		///黄金5次
            PRACTICE_MODE_C = 2,		///白金8次
            PRACTICE_MODE_D = 3,		///钻石12次
            PRACTICE_MODE_E = 4,		///VIP_1 16次
            PRACTICE_MODE_F = 5,		///VIP_2 限免


            /// 修炼结果类型
            ERR_PRACT_MODE = 1,		///错误修炼模式
            ERR_PRACT_ATTOUT_MAX = 2,		///达到今日修炼上限
            ERR_PRACT_NOT_ENOUGH_GOLD = 3,		///金币不足
            ERR_PRACT_NOT_ENOUGH_ITEM = 4,		///道具不足

            /// <summary>
            /// These continue the mode numbering after PRACTICE_MODE_F (5). Any mode value of 6 or
            /// above is one of these four.
            /// </summary>
            NEW_PRACTICE_MODE_A = 6,		    ///卖钻5次
            NEW_PRACTICE_MODE_B = 7,		    ///卖钻10次
            NEW_PRACTICE_MODE_C = 8,		    ///VIP_1 卖钻15次
            NEW_PRACTICE_MODE_D = 9,		    ///VIP_2 限免


            /// 修炼技能默认启动，角色随机性别
            SEX_FEMALE = 0,			///女
            SEX_MALE = 1,			///男


            /// <summary>
            /// The cap is twice the trigger value. Anger from 100 up to 200 has passed the trigger
            /// without reaching the cap.
            /// </summary>
            ANGER_TRIGGER = 100,		/// trigger buff value
            ANGER_LIMIT = 200,		/// max anger value

            /// <summary>
            /// Hit results start at 1, so 0 matches no outcome.
            /// </summary>
            FIGHT_HIT_RESULT_IMMUNITY = 1,		/// 战斗命中结果——免疫
            FIGHT_HIT_RESULT_DODGE = 2,		/// 战斗命中结果——闪避
            FIGHT_HIT_RESULT_KNOCK = 3,		/// 战斗命中结果——暴击
            FIGHT_HIT_RESULT_BLOCK = 4,		/// 战斗命中结果——格挡
            FIGHT_HIT_RESULT_COMMON = 5,		/// 战斗命中结果——普通

            /// 战斗动作类型
            FIGHT_ACTIONTYPE_SKILL = 1,		///技能进行时
            FIGHT_ACTIONTYPE_DELBUFF = 2,		///BUFF删除时
            FIGHT_ACTIONTYPE_BUFFDAMAGE = 3,		///BUFF伤血造成

            /// 战斗结果类型
            FIGHT_RESULTTYPE_SKILL = 1,		///技能释放造成
            FIGHT_RESULTTYPE_ADDBUFF = 2,		///BUFF添加时
            FIGHT_RESULTTYPE_HELPER = 3,		///呼叫援兵
            FIGHT_RESULTTYPE_PUNCH = 4, 	///被动技能 -连击
            FIGHT_RESULTTYPE_COUNTER = 5,	///被动技能 -反击

            /// 侠士刷新方式
            BUDDY_REFRESH_NORMAL = 0,		///普通候选
            BUDDY_REFRESH_3X = 1,		///重置3次
            BUDDY_REFRESH_10X = 2,		///重置10次
            BUDDY_REFRESH_GOLDEN = 3,		///重置3次必出金色

            /// 侠士招募结果类型
            BUDDY_RECRUIT_SUCCESS = 1,		///招募成功
            BUDDY_RECRUIT_FAILED = 2,		///其他原因(未知)原因致使招募失败
            BUDDY_RECRUIT_FAILED_LEVEL = 3,		///侠士等级不足

            /// 侠士刷新结果类型
            BUDDY_REFRESH_SUCCESS = 1,		
            BUDDY_REFRESH_FAILED = 2,		

            ///各种背包
            BAG = 1, ///角色背包
            WEAR = 2,		///角色装备穿戴包裹
            TATTOO = 3,		///侠士已装备刺青包裹
            TATTOOBAG = 4,		///侠士未装备刺青包裹

            ///商店类型
            TRADE_SHOP_SUPERMARKET = 0,		///商城
            TRADE_SHOP_BLACKMARKET = 1,		///黑市	、夜市
            TRADE_SHOP_TATTOOMARKET = 2,		///刺青商店
            TRADE_SHOP_MINEMARKET = 3,		///神矿商店
            /// added 20130823
            TRADE_SHOP_GANG = 4,		///公会商店
            /// <summary>
            /// TRADE_SHOP_TOTAL counts the shops 0 to 4, so a loop from 0 to below 5 visits each of
            /// them. TRADE_SHOP_REPURCHASE (6) lies outside that range. A new shop numbered 5 would
            /// raise TOTAL to 6, the value of TRADE_SHOP_REPURCHASE.
            /// </summary>
            TRADE_SHOP_TOTAL = 5, /// 所有商店的数量
            TRADE_SHOP_REPURCHASE = 6,		///回购类型

            /// 时间按规律开启的场景地图状态
            GANGMAP_STAT_PEACE = 0,		///默认平时状态
            GANGMAP_STAT_BATTLE = 1,		///战斗时状态
            GANGMAP_STAT_REST = 2,		///平时和战时切换时状态

            /// 商店状态
            TRADE_SHOP_OPEN = 0,		///开启状态
            TRADE_SHOP_CLOSE = 1,		///未开启状态

            /// 军团BUFF
            GANG_BUFF_BATTLE_EXP = 1,		/// 战斗经验加成BUFF
            GANG_BUFF_DAILYQUEST_EXP = 2,		/// 日常任务经验加成BUFF

            /// 商品货币类型和交易结果类型
            TRADE_FORBIDDEN = 0,		///此商品不允许交易
            TRADE_CURR_COPPER = 1,		///单元铜币/跑环币
            TRADE_CURR_MERIT = 2,		///单元兵功币/军团币
            TRADE_CURR_GOLD = 3,		///单元金币/元宝币
            TRADE_CURR_SOULCOIN = 4,		///单元忠魂币
            TRADE_CURR_MINECOIN = 5,		///神矿币
            TRADE_CURR_DADI = 6,		///大地点数

            //交易结果类型
            TRADE_RESULT_SUCCESS = 0,		///交易成功
            TRADE_RESULT_MARKET_CLOSED = 1,		///商店未开放
            TRADE_RESULT_LACK_MONEY = 2,		///交易货币不足
            TRADE_RESULT_FULL_PACK = 3,		///背包已经满
            TRADE_RESULT_PACK_ERROR = 4,		///购买物品包裹ID错误
            TRADE_RESULT_HISTORY_ERROR = 5,		///购买物品ID不在商店购买历史
            TRADE_RESULT_SERVER_ERROR = 6,		///服务器内部错误
            TRADE_RESULT_OUT_BUY_LIMIT = 7,		///超过商品购买上限

            ///神纹子结构信息
            TATTOO_INFO_SOULS = 0,		///已专职
            TATTOO_INFO_CATCH_SOUL = 1,		///寄魂
            TATTOO_INFO_DROP_SOUL = 2,		///落魄
            TATTOO_INFO_CONVERT_SOULS = 3,		///魂转灵
            TATTOO_INFO_CONVERT_TATTOO = 4,		///灵转物
            TATTOO_INFO_HIRE = 5,		///魂招募返回buddyid

            ///update标志值
            ADD_OBJ = 1,		///增加对象
            DEL_OBJ = 2,		///删除对象
            UPDATE_OBJ = 3,		///增量对象
            /// <summary>
            /// CLEAR_ALL names the whole set, while the values 1 to 3 each act on one object.
            /// </summary>
            CLEAR_ALL = 4,		///清除所有对象


            FORMATION_INFO_REASON_ROLE = 0, ///角色信息
            FORMATION_INFO_REASON_OPEN = 1, ///阵法开放时信息
            FORMATION_INFO_REASON_UPGRADE = 2,  ///阵法升级时信息
            FORMATION_INFO_REASON_APPLY = 3,    ///应用阵法时信息
            FORMATION_INFO_REASON_MODIFY = 4,   ///防守修改时信息


            LINKMAPMODE_PVE = 0, ///地图关联模糊PVE模式
            LINKMAPMODE_PVP = 1, ///地图关联模式PVP模式，随地图走

            /// <summary>
            /// An unset scene type (0) matches SCENETYPE_NULL.
            /// </summary>
            SCENETYPE_NULL = 0,
            SCENETYPE_CITY = 1, ///城池,可挂机战斗
            SCENETYPE_DUNGEON = 2, ///一次性地下城战斗场景,不可挂机战斗
            SCENETYPE_PVPDUNGEON = 3, ///一次性地下城战斗场景,PVP

            // 玩法类型 added 20131008
            PLAY_MAINCITY = 0, ///主城探索
            PLAY_DUNGEON_NORMAL = 1, ///副本PVE_普通
            PLAY_DUNGEON_ELITE = 2, ///副本PVE_精英
            PLAY_DUNGEON_TREASURE = 3, ///副本PVE_宝物，已经没有宝物了，名称有待修改
            PLAY_DUNGEON_ARMYRANK = 4, ///副本PVE_兵衔
            PLAY_DUNGEON_NEWBIE = 5, ///副本PVE_新手

            PLAY_DUNGEON_PVP_BATTLE = 101, ///PVP玩以
            PLAY_DUNGEON_PVP_CRYSTAL = 102, ///PVP法术水晶
            PLAY_DUNGEON_PVP_WORLDBOSS = 103, ///PVP世界BOSS
            PLAY_DUNGEON_PVP_GANGBOSS = 104, ///PVP军团BOSS
            PLAY_DUNGEON_PVP_LORDBOSS = 105, ///PVP领主级精血之战


            COUNTDOWNTYPE_UNKNOWN = 0,	/// 倒记时未知类型
            COUNTDOWNTYPE_ACTIVITY_RUN = 1,	/// 倒记时活动类型，活动起动倒计时
            COUNTDOWNTYPE_ACTIVITY_SHUTDOWN = 2,	/// 倒记时活动类型，活动停止倒计时
            COUNTDOWNTYPE_ACTIVITY_REVIVE = 3,	/// 角色复活倒计时
            COUNTDOWNTYPE_ACTIVITY_RESUME = 4,	/// 活动复活距离中断点倒计时
            COUNTDOWNTYPE_ACTIVITY_PAUSE = 5,	/// 活动暂停倒计时		
            ///活动状态
            ACTIVITYSTATE_UNREALSTART = 0,	///活动未开始
            ACTIVITYSTATE_REALSTART = 1,	///活动已开始
            ACTIVITYSTATE_BOSSKILLED = 2,	///BOSS已经被杀       
            ACTIVITYSTATE_SUSPEND = 3,  ///暂停状态

            DUNGEONSTATE_READY = 0,	///抢占阶段
            DUNGEONSTATE_RUN = 1,	///决战阶段
            DUNGEONSTATE_SUSPEND = 2,	///暂停状态
            DUNGEONSTATE_SHUTDOWN = 3,	///结束状态     

            DUNGEONSTATE_SUB_NORMAL = 0, /// 普通副本状态
            DUNGEONSTATE_SUB_LOOKER = 1, /// 戏子副本状态



            ///房间状态刷新
            DUNGEONREFRESH_STATE = 0, ///房间状态
            DUNGEONREFRESH_NOTIFY = 1, ///提示信息
            DUNGEONREFRESH_COUNTDOWN = 2, ///倒记时
            DUNGEONREFRESH_TREASURE_EXTRA = 3, ///宝物副本额外信息
            DUNGEONREFRESH_PVPSTREAK = 4, ///PVP副本连胜提示
            DUNGEONREFRESH_HPRECOVER = 5, ///恢复HP和SP
            DUNGEONREFRESH_PVE_TREASURE = 6, ///宝物信息
            DUNGEONREFRESH_PVP_CRYSTAL = 7, ///法术水晶信息
            DUNGEONREFRESH_PVP_WORLDBOSS = 8, ///世界BOSS信息
            DUNGEONREFRESH_PVP_GANGBOSS = 9, ///军团BOSS信息
            DUNGEONREFRESH_PVP_BATTLEFIELD = 10, ///战场信息
            DUNGEONREFRESH_PVP_LORDBOSS = 11, ///领主级精血之战信息
            DUNGEONREFRESH_CHANGE_OWNER = 50, ///所有权改变
            DUNGEONREFRESH_REVERSE_DAMAGE = 51, ///反射伤害	


            /// <summary>
            /// Settle, provision and the two combat kinds use 0 to 3.
            /// </summary>
            BATTLEFIELDEFRESH_SETTLE = 0, ///开战信息
            BATTLEFIELDEFRESH_PROVISION = 1, ///补给信息
            BATTLEFIELDEFRESH_PVP = 2, ///开战信息
            BATTLEFIELDEFRESH_PVF = 3, ///开战信息

            /// <summary>
            /// Facilities come in pairs: even values (4, 6) carry state and odd values (5, 7) carry
            /// the change of owner.
            /// </summary>
            BATTLEFIELDEFRESH_FORTRESSSTATE = 4, ///碉堡信息
            BATTLEFIELDEFRESH_FORTRESSTRANSFER = 5, ///碉堡所属权
            BATTLEFIELDEFRESH_CASTLESTATE = 6, ///炮台信息
            BATTLEFIELDEFRESH_CASTLETRANSFER = 7, ///炮台所属权		

            FACILITYSTATE_NORMAL = 0, ///建筑正常状态
            FACILITYSTATE_DAMAGE = 1, ///建筑受损状态
            FACILITYSTATE_DESTROY = 2, ///建筑破坏状态


            WARPRESULT_SUCCESS = 0, ///瞬移成功
            WARPRESULT_INVALIDENTRY = 1, ///非法传送点
            WARPRESULT_NAMAP = 2, ///所选传送点不在当前活动地图上



            /// <summary>
            /// Actions run from 0 to 5, while the result field below has only 0 and 1.
            /// </summary>
            AUTOBATTLE_ACTION_START = 0, 	///开始/重新开始自动战斗
            AUTOBATTLE_ACTION_STOP = 1, 	///停止
            AUTOBATTLE_ACTION_QUERY_GAIN = 2, 	///询问预计收益
            AUTOBATTLE_ACTION_QUERY_MONSTERS = 3,///试试怪物，角色刚取了出战地图时不知道以前打过的怪的情况
            AUTOBATTLE_ACTION_ACCELERATE = 4,	///用水晶加速
            AUTOBATTLE_ACTION_FINISH = 5,	///招募阵形里的侠士以后，会检查是否有战斗中的事件，单独重启战斗

            AUTOBATTLE_RESULT_SUCCESS = 0,	///	操作成功结果答复
            AUTOBATTLE_RESULT_FAILED = 1,   ///	操作失败结果答复


            // 聊天频道
            CHAT_CHANNEL_WORLD = 1,
            CHAT_CHANNEL_PERSON = 2,
            CHAT_CHANNEL_FEEDBACK = 3,
            CHAT_CHANNEL_GANG = 4,

            // 聊天消息类型
            CHAT_MESSAGE_TYPE_PERSON = 1,
            CHAT_MESSAGE_TYPE_SYSTEM = 2,
            CHAT_MESSAGE_TYPE_SYSTEM_ONLINE = 3,
            CHAT_MESSAGE_TYPE_FEEDBACK = 4,
            CHAT_MESSAGE_TYPE_GM = 5,
            CHAT_MESSAGE_TYPE_TRUMPET = 10,  // added 20130823
            /// <summary>
            /// This value lies far outside every other run in the enum and is not part of the
            /// message type run above.
            /// </summary>
            USE_TRUMPETSC = 12220,  // reply to the trumpet (horn) message

            // 福利类型
            BENEFIT_DAILY_AWARD = 1,  // 每日签到奖励
            BENEFIT_LOGIN_AWARD = 2,  // 在线登录奖励
            BENEFIT_TREASURE_AWARD = 3,  // 藏宝图奖励
            BENEFIT_CHARGE_AWARD = 4,  // 充值回馈
            BENEFIT_GANG_AWARD = 5,  // 军团朝觐
            BENEFIT_SEVENDAYS_AWARD = 6,  // 7日豪礼

            // 福利状态
            BENEFIT_AWARD_UNAVAILABLE = 0,  // 不是当前状态
            BENEFIT_AWARD_AVAILABLE = 1,  // 可领当前状态
            BENEFIT_AWARD_ACQUIRED = 2,  // 已领当前状态

            // 修改了角色移动方式包括玩家在地图上玩过程中可能触发的移动方式
            // modify from simple to complex 20130627
            // 角色移动方式
            MOVETYPE_CLIENT_MANUAL = 0,	/// 角色移动由客户端手工触发
            MOVETYPE_CLIENT_AUTO = 1,	/// 角色移动由客户端自动触发
            MOVETYPE_SERVER_AI = 2,	/// 角色移动由服务器AI延伸
            MOVETYPE_SERVER_FORCE = 3,	/// 角色移动由服务器强制推动

            /// 地图事件类型
            /// 地图新表形式，部分有变更
            MAPEVENT_NULL = 0,	///空事件类型
            MAPEVENT_MONSTER = 1,	///怪物专属事件
            MAPEVENT_TREASURE = 2,	///气泡,用于宝物搜寻
            MAPEVENT_DESTINATION = 3,	///目的地点
            MAPEVENT_NPC = 4,	///NPC相关
            MAPEVENT_CONDUCT = 5,	///气泡,用于功勋操作
            MAPEVENT_TALKTONPC = 6,	///与NPC对话
            MAPEVENT_HIRESERVANT = 7,	///招募侠士
            MAPEVENT_GIFTEXCHANGE = 8,	///侠士信物兑换
            MAPEVENT_COMMANDS = 9,	///侠士令
            MAPEVENT_PLAYER = 10,	///目击到玩家
            MAPEVENT_OFFPLAYER = 11,	///离线角色
            MAPEVENT_EXAMINATION = 12,	///校验器接口
            MAPEVENT_RANKCONFER = 13,	///晋升接口
            MAPEVENT_BAGCHANGED = 14,	///包裹物品交换演示UI

            /// 近距离导航地图标记
            MAPEVENT_MARK_AIRSHIP = 4,	///飞艇
            MAPEVENT_MARK_WARP = 100,	/// 传送 
            MAPEVENT_MARK_PVPAIRSHIP = 101, /// pvp飞艇
            MAPEVENT_MARK_PVPCASTLE = 102, /// pvp炮台
            MAPEVENT_MARK_PVPFORTRESS = 103, /// pvp碉堡
            MAPEVENT_MARK_PVPPROVISION = 104, /// pvp补给
            MAPEVENT_MARK_PVPLUMBER = 105, /// pvp水道
            MAPEVENT_MARK_PVPTREBUCHET = 106, /// pvpf土炮


            /// 地图中bubble事件结果类型值
            MAPEVENTRESULT_UNKNOWN = 0, //未知结果
            MAPEVENTRESULT_SUCCESS = 1, //成功
            MAPEVENTRESULT_FAIL = 2, //条件满足，失败
            MAPEVENTRESULT_OWNED = 3, //已归属，此场景中唯一一次完成事件，此状态可进入战斗
            MAPEVENTRESULT_OWNFAIL = 4, //已被其他侠士获取
            MAPEVENTRESULT_NOVIGOR = 5, //没有活力值
            MAPEVENTRESULT_LACKCOND = 6, //条件不满足
            MAPEVENTRESULT_DEFER = 7, //推迟

            /// 地图cell状态值标志位,取得事件的状态值
            EVENTUPDATE_NODE = 0x01, //视野单位节点变更
            EVENTUPDATE_PARAM = 0x02, //界面触发参数
            EVENTUPDATE_BINDID = 0x04, //绑定ID，后续可能会被整合
            EVENTUPDATE_EXTRA = 0x08, //相关附属值，如等级差值
            EVENTUPDATE_ACTIVATE = 0x80, //高亮遮罩半风格显示

            /// 怪物类型，用于场景边缘提示和表象
            /// 20131116 新增常驻刷新怪物
            MONSTERTYPE_RASCAL = 0, //流寇
            MONSTERTYPE_BOSS = 1, //值得注意的boss
            MONSTERTYPE_BOSS_CHIEF = 2, //boss首领

            /// 怪物表象
            MONSTESHAPE_LIFE = 0, //正常生命体
            MONSTESHAPE_FACILITY = 1, //建筑
            MONSTESHAPE_TRAP = 2, //陷阱	

            /// 地图NPC类型
            /// 20131116 扩展类型 Form01 
            MAPNPCTYPE_UNKNOWN = 0,
            MAPNPCTYPE_UI = 1,
            MAPNPCTYPE_WARP = 2,

            /// SIMPLE角色位表
            SIMPLEROLE_ATTRBITMAP_VIP = 0,

            /// 项连续
            NEW_REWARD_TPYE_ITEM = 1,

            /// 普通数额连续
            NEW_REWARD_TPYE_VALUE = 2,

            /// 进入活动结果，后续可能会合并到 *ACTIVITYSTATE, *RESULT_SUCCESS 等系统类型中
            ENTERACTIVITYRES_OK = 0, //开启
            ENTERACTIVITYRES_CLOSE = 1, //活动关闭
            ENTERACTIVITYRES_NOTEXIST = 2, //活动有效标识不对
            ENTERACTIVITYRES_ALREADYIN = 3, //已参与角色，重复请求参加
            ENTERACTIVITYRES_PVEOK = 4, //有位置参加战斗
            ENTERACTIVITYRES_LEVELCONSTRAINT = 5, //活动被领主限制
            ENTERACTIVITYRES_BOSSKILLED = 6, //最后一口棺材被抱走了
            ENTERACTIVITYRES_GANGBOSSHITCOUNT = 7, //军团boss刷新次数用完
            ENTERACTIVITYRES_NOGANG = 8, //请求角色未加入军团	  
            ENTERACTIVITYRES_CANNOTENTERROOM = 9, //房间异常故障无法进入

            /// 20131013 列表结构，关系表结构也会向此靠拢
            RELATIONLIST_FRIEND = 0,	/// 好友列表
            RELATIONLIST_ENEMY = 1,	/// 仇人
            RELATIONLIST_BLACK = 2,	/// 黑名单
            RELATIONLIST_NONE = 3,	/// 无效列表

            FRIENDTYPE_STRANGER = 0,    /// 非好友
            FRIENDTYPE_MUTUAL = 1,  //相互关注
            FRIENDTYPE_MONO = 2,    //单方关注

            /// <summary>
            /// Even values add and odd values remove. Dividing by 2 gives 0 for friend, 1 for black
            /// and 2 for enemy. That order differs from RELATIONLIST_*, where black is 2 and enemy
            /// is 1, so an operation value can't be turned into a list index by halving.
            /// </summary>
            RELATIONOP_ADDFRIEND = 0,   //加好友
            RELATIONOP_DELFRIEND = 1,   //删好友
            RELATIONOP_ADDBLACK = 2,	//加黑名单
            RELATIONOP_DELBLACK = 3,    //删黑名单
            RELATIONOP_ADDENEMY = 4,    //加仇人
            RELATIONOP_DELENEMY = 5,    //删仇人

            RELATIONUPDATE_ADD = 0,	//添加
            RELATIONUPDATE_DEL = 1,	//删除
            RELATIONUPDATE_CHANGE = 2, //变化

            /// 20131013 添加关系操作结果
            RELATIONOPRESULT_OK = 0,	/// 添加成功
            RELATIONOPRESULT_INBALCK = 1,	/// 目标在添加方黑名单中
            RELATIONOPRESULT_INENEMY = 2,	/// 目标在添加方仇人列表中
            RELATIONOPRESULT_INFRIEND = 3,	/// 目标在添加方好友列表中
            RELATIONOPRESULT_NOTEXIST = 4,	/// 目标角色ID不存在
            RELATIONOPRESULT_FULL = 5,	/// 添加关系列表时已满
            RELATIONOPRESULT_CANADDSELF = 6,	/// ADD FOR TEST 0 CAN ADD SELF 1 CANNOT  

            /// 20131013 新加查询关系操作结果 关系返回
            RELATIONQUERYRESULT_OK = 0,
            RELATIONQUERYRESULT_FAILED = 1,

            /// 20131014 玩家邀请操作类型
            RELATION_INVITATION_WARP = 0, /// 邀请传送 

            /// 20131014 玩家接受邀请操作类型
            RELATION_RE_IGNORE = 0,	/// 忽略
            RELATION_RE_ACCEPT = 1,	/// 接受
            RELATION_RE_DENY = 2,	/// 拒绝

            /// <summary>
            /// 0 is the normal case, and each of 1 to 4 names why the bid is not taken.
            /// </summary>
            GANGBID_OK = 0,	/// 正常
            GANGBIG_HAVEBID = 1,	/// 已被竞价
            GANGBIG_LACKBID = 2,	/// 超过个人已有阈值
            GANGBIG_LACK_LEVEL = 3,	/// 等级限制
            GANGBIG_FORBIDDEN = 4,  /// F_GANGBID触发禁止

            RELATIONGETNEAR_OK = 0,	//查询附近的人成功
            RELATIONGETNEAR_PAGENUMERR = 1,	//查询等附近的人超过最大页码

            // 首次充值
            FIRST_CHARGE_ITEM_NULL = 0,	///首次充值未领奖
            FIRST_CHARGE_ITEM_GOT = 1,	///首次充值已领奖
            FIRST_CHARGE_ITEM_SUCC = 2,	///首次充值领奖成功
            FIRST_CHARGE_ITEM_CONTAINER_FULL = 3,	///首次充值领奖背包已满
            FIRST_CHARGE_ITEM_BUDDY_FULL = 4,	///首次充值侠士已满

            /// 7日豪礼
            SEVENDAYSGIFT_NOT_AVAILABLE = 0,	///当日领取状态
            SEVENDAYSGIFT_AVAILABLE = 1,	///当日不可领

            SEVENDAYSGIFT_OK = 0,	///当日领取成功
            SEVENDAYSGIFT_BAG_FULL = 1,	///当日领取背包满
            SEVENDAYSGIFT_ERROR = 2,	///当日领取出错
            SEVENDAYSGIFT_OVER = 3,	///当日礼物领完

            //水晶抽奖
            EC_LOTTERY_CHANGE_SUCC = 0,
            EC_LOTTERY_CHANGE_QUESTID = 1,
            EC_LOTTERY_CHANGE_PROB_ITEM = 2,
            EC_LOTTERY_CHANGE_MAX_VALUE = 3,
            EC_LOTTERY_CHANGE_CRYSTAL_NOT_ENOUGH = 4,

            //每日一转
            EC_ENLIVEN_QUERY_SUCC = 0,
            EC_ENLIVEN_QUEST_COMPLETE = 0, //每日一转任务已完成	
            EC_ENLIVEN_QUEST_UNCOMPLETE = 10001, //每日一转任务未完成	
            EC_ENLIVEN_AWARD_SUCC = 0, //领取一转奖励成功	
            EC_ENLIVEN_AWARD_FAIL = 10002, //领取一转奖励失败	
            EC_ENLIVEN_AWARD_REPEAT = 10003, //一转奖励已领取	
            EC_ENLIVEN_AWARD_ID_ILL = 10004, //一转活跃奖励ID非法	
            EC_ENLIVEN_AWARD_ENLIVENVALUE_LESS = 10005, //一转活跃度不足	


            REFINE_OK = 0, /// 洗炼成功
            REFINE_ERR = 1, /// 数据错误导致暂时不可用
            REFINE_NOENOUGH = 2, /// 金钱不足

            // 任务栏
            ACTIVITYBOARD_REWARD_OK = 0,	///领取任务成功

            ACTIVITYBOARD_REWARD_ERR = 1,	///领取物品参数出错
            ACTIVITYBOARD_BAG_FULL = 2,	///任务奖励领取背包满



            ACTIVITYBOARD_BTN_OK = 0,	/// 可领取状态
            ACTIVITYBOARD_BTN_NO = 1,	/// 不可领取状态
            ACTIVITYBOARD_BTN_HAVE = 2,	/// 已领取状态

            ACTIVITYBOARD_TYPE_DESC = 0, /// 状态描述字符串
            ACTIVITYBOARD_TYPE_GOAL = 1, /// 目标值描述字符串
            ACTIVITYBOARD_TYPE_REWARD = 2, /// 奖励值描述字符串	

            ACTIVITYBOARD_REWARD_Multiple = 0, /// 可多选奖励
            ACTIVITYBOARD_REWARD_Single = 1, /// 单一奖励

            // 神奇迷宫1
            MIRACLE_TYPE_WING = 0,	///翅膀强化洗炼

            /// <summary>
            /// These currency numbers differ from TRADE_CURR_*: gold is 1 here but 3 there, and
            /// copper is 3 here but 1 there. TRADE_CURR_GOLD passed here would mean copper.
            /// </summary>
            MIRACLE_OP_CURR_GOLD = 1,	///金币
            MIRACLE_OP_CURR_ITEM = 2,	///物品（翅膀强化洗炼专属）
            MIRACLE_OP_CURR_COPPER = 3,	///铜币

            /// <summary>
            /// The lack results match the currencies above: paying with MIRACLE_OP_CURR_COPPER (3)
            /// and lacking it gives MIRACLE_OP_RESULT_LACKCOPPER (3). The wing codes continue in
            /// the same field at 4 to 7.
            /// </summary>
            MIRACLE_OP_RESULT_UNKNOWN = 0,
            MIRACLE_OP_RESULT_LACKGOLD = 1,
            MIRACLE_OP_RESULT_LACKITEM = 2,
            MIRACLE_OP_RESULT_LACKCOPPER = 3,

            /// <summary>
            /// 4 and 5 cover strengthening and 6 and 7 cover refining. In each pair the even value
            /// is a plain success and the odd value a lucky one.
            /// </summary>
            MIRACLE_OP_WING_RESULT_STRENGTH_SUCC = 4, ///翅膀强化成功
            MIRACLE_OP_WING_RESULT_STRENGTH_LUCKY = 5,	///翅膀强化带幸运
            MIRACLE_OP_WING_RESULT_UPGRADE_SUCC = 6,	///翅膀洗炼成功
            MIRACLE_OP_WING_RESULT_UPGRADE_LUCKY = 7,	///翅膀洗炼带幸运
        };
}
