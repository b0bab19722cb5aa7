// Stand-in for the game's missing command-id containers (CProto): the ids the client and the stand-in server share.
// Ids that src already writes as numbers keep them (see the comments); the others are free numbers picked in the
// feature blocks of the wire protocol (12xxx account/role, 129xx world map, 13xxx map events and fights, 14xxx bag,
// trade and quests, 15xxx rob, 16xxx tactics, 17xxx relations, 18xxx gang, 19xxx activity, miracle and messages).
// A request and its reply share one id, as everywhere in the client.
namespace CProto
{
    /// <summary>Written by the Receiver's log line only: "(CProto.command)cmd".</summary>
    public enum command : ushort
    {
    }

    public enum CMDDef
    {
        RoleInfoSC = 12003,
        RoleWearSC = 14003,
        RoleTattooSC = 14004,
        BuddyRefreshCS = 14201, BuddyRefreshSC = 14201,
        BuddyRefreshInfoCS = 14202, BuddyRefreshInfoSC = 14202,
        BuddyJoinTeamCS = 14203, BuddyJoinTeamSC = 14203,
        BuddyLeaveTeamCS = 14204, BuddyLeaveTeamSC = 14204,
        BuddyCycleCS = 14206, BuddyCycleSC = 14206,
        BuddyRecruitCS = 13030, BuddyRecruitSC = 13030,   // after TRIGGER_NPC in MapEventProtocol.cs's order
    }

    public enum SERVER_CMD
    {
        PLAYER_REMOVEROLE = 12007,
        REG_PHONE = 12012,
        REG_PHONE_AUTH = 12013,
        REG_GIFT_CODE = 12014,
        PLAYER_INITDATA = 12018,
        OFFLINE_BAG_SYN = 19062,
        OFFLINE_BAG_GET = 19063,
    }

    /// <summary>Chat ids; ChatManager uses them as ushort without a cast.</summary>
    public static class IDDefine
    {
        public const ushort CHAT_LOGINCS_ID = 12200;
        public const ushort CHAT_CHANNEL_REGISTERCS_ID = 12201;
        public const ushort CHAT_MESSAGECS_ID = 12203;
        public const ushort CHAT_MESSAGESC_ID = 12203;
        public const ushort CMD_GMCS_ID = 12210;
    }

    public enum CMDID
    {
        CMD_ROLE_BAGCS = 14001, CMD_ROLE_BAGSC = 14001,
        CMD_ROLE_BAGEXTENDCS = 14005, CMD_ROLE_BAGEXTENDSC = 14005,
        CMD_PACKOBJ_MOVECS = 14007,                                   // TattooBagModule sends it as 14007
        CMD_PACKOBJ_DESTROYCS = 14009, CMD_PACKOBJ_DESTROYSC = 14009,
        CMD_QUEST_LOTTERYCS = 14520, CMD_QUEST_LOTTERYSC = 14520,
        CMD_QUEST_LOTTERY_CHANGECS = 14521, CMD_QUEST_LOTTERY_CHANGESC = 14521,
        CMD_TREASURE_HUNTCS = 14530, CMD_TREASURE_HUNTSC = 14530,
        CMD_TREASURE_LISTSC = 14531,
        CMD_QUEST_REFRESH_STARCS = 14509, CMD_QUEST_REFRESH_STARSC = 14509,   // free ids of the quest block (BulletinBoard)
        CMD_QUEST_RESETCS = 14510, CMD_QUEST_RESETSC = 14510,
        CMD_TRIGGER_NPCCS = 14501,                                    // QuestManager handles the reply as 14501
    }

    public enum COMMAND
    {
        CMD_TACTICS_INFO = 16010,
        CMD_TACTICS_UPGRADE = 16011,
        CMD_TACTICS_COOLDOWN = 16012,
        CMD_ROB_REFRESH_LIST = 15201,
        CMD_ROB_FIGHT = 15202,
        CMD_ROB_FIGHT_RESULT = 15203,
        CMD_ROB_INFO = 15204,
        CMD_STATUE_INFO = 18020,
    }

    public enum COMMANDS
    {
        ROLE_MOSAICSC = 14020,
        MOSAICLOCKCS = 14021,
        MOSAIC_AVAILCS = 14022, MOSAIC_AVAILSC = 14022,
        MOSAIC_PLACECS = 14023, MOSAIC_PLACESC = 14023,
        MOSAIC_EXCHANGESTONECS = 14024,                               // InlayExchangePanel: MosaicExchangeCmd = 14024
        MOSAIC_UPGRADESTONECS = 14025, MOSAIC_UPGRADESTONESC = 14025, // InlayAssemblePanel sends and handles 14025
        EQUIPREFINECS = 14027, EQUIPREFINESC = 14027,
        RB_GEM_CNTCS = 15205, ROB_GEM_CNTSC = 15205,
        RB_GEM_COMBINECS = 15206, ROB_GEM_COMBINESC = 15206,
        GETINVITE = 12301, INVITEINFO = 12301,                        // GETINVITE is sent and waited on; INVITEINFO answers it
        INVITEUI = 12302,
        INVITEGIFT = 12303,
    }

    public enum GAME_CMD
    {
        MSG_RELATION_GETINFOSC = 17100,
        MSG_RELATION_SENDBRIEFLISTSC = 17102,
        MSG_RELATION_GETONLINEINFOCS = 17103, MSG_RELATION_GETONLINEINFOSC = 17103,
        MSG_RELATION_MUTALFRIENDONLINEINFOSC = 17104,
        MSG_RELATION_QUERY_FRIENDCS = 17105, MSG_RELATION_QUERY_FRIENDSC = 17105,
        MSG_RELATION_GETNEARBYCS = 17106, MSG_RELATION_GETNEARBYSC = 17106,
        MSG_RELATION_QUERYALLCS = 17107, MSG_RELATION_QUERYALLSC = 17107,
        MSG_RELATION_OPBYOTHERSC = 17108,
        MSG_RELATION_OPCS = 17109, MSG_RELATION_OPSC = 17109,
        MSG_RELATION_UPDATEFRIENDSC = 17110,
        MSG_RELATION_UPDATEINFOCS = 17111,
        MSG_RELATION_INVITATIONSC = 17112,
        MSG_RELATION_INVITATION_ACKCS = 17113, MSG_RELATION_INVITATION_ACKSC = 17113,
    }

    public enum MSG
    {
        TRADE_IAPCS = 14110,
        TRADE_IAP_INFOCS = 14111,
        TRADE_91_ORDERCS = 14112,
        TRADE_PP_ORDERCS = 14113,
        TRADE_IPAY_ORDERCS = 14114,
        TRADE_MELVERO_ORDERCS = 14115,
        TRADE_COMMON_ORDERCS = 14116,
        TRADE_GPLAY_ORDERCS = 14117,
        TRADE_GPLAY_CONFIRMCS = 14118,
        BENEFIT_SALARY_INFOCS = 12304,
        BENEFIT_GIFTCS = 12313,
        BENEFIT_VIP_DAILYCS = 12314,
        CONSUMESTAT_CHARGEOKCS = 18990,
        CONSUMESTAT_CONSUMECS = 18991,
        CONSUMESTAT_REWARDCS = 18992,
    }

    public enum MsgCode
    {
        MSG_BENEFIT_INFOCS = 12300, MSG_BENEFIT_INFOSC = 12300,
        MSG_BENEFIT_GANG_SALARYSC = 12305,
        MSG_BENEFIT_DETAILCS = 12306, MSG_BENEFIT_DETAILSC = 12306,
        MSG_BENEFIT_GETCS = 12309, MSG_BENEFIT_GETSC = 12309,
        MSG_BENEFIT_BUYSPCS = 12312, MSG_BENEFIT_BUYSPSC = 12312,
    }

    public enum CON_SSIDDEF
    {
        CMD_SSID_GANG_LISTCS = 18001, CMD_SSID_GANG_LISTSC = 18001,
        CMD_SSID_GANG_LIST_ENDSC = 18002,
        CMD_SSID_GANG_CREATECS = 18003, CMD_SSID_GANG_CREATESC = 18003,
        CMD_SSID_GANG_JOINCS = 18004,
        CMD_SSID_GANG_JOIN_ACCEPTCS = 18005, CMD_SSID_GANG_JOIN_ACCEPTSC = 18005,
        CMD_SSID_GANG_LEAVECS = 18006, CMD_SSID_GANG_LEAVESC = 18006,
        CMD_SSID_GANG_TRANSFERCS = 18007, CMD_SSID_GANG_TRANSFERSC = 18007,
        CMD_SSID_GANG_PROMOTECS = 18008, CMD_SSID_GANG_PROMOTESC = 18008,
        CMD_SSID_GANG_DONATECS = 18009, CMD_SSID_GANG_DONATESC = 18009,
        CMD_SSID_GANG_INFOCS = 18010, CMD_SSID_GANG_INFOSC = 18010,
        CMD_SSID_GANG_MODIFYCS = 18011, CMD_SSID_GANG_MODIFYSC = 18011,
        CMD_SSID_GANG_INVITECS = 18012, CMD_SSID_GANG_INVITESC = 18012,
        CMD_SSID_GANG_DISTRIBUTIONCS = 18015, CMD_SSID_GANG_DISTRIBUTIONSC = 18015, // CMD_ACTIVITY.cs order: BID_MAP 18014, DISTRIBUTION, BOSS_SETTLE_QUERY 18016
        CMD_SSID_GANG_INVITE_RSPCS = 18017, CMD_SSID_GANG_INVITE_RSPSC = 18017,
    }

    public enum CNET_CSCmd
    {
        CMD_MAPEVENT_RESULTSC = 13019,                                // LinkState handles CMD_MAPEVENT_RESULTSC on 13019
        CMD_ENLIVEN_QUEST_QUERYCS = 19010, CMD_ENLIVEN_QUEST_QUERYSC = 19010,
        CMD_ENLIVEN_QUEST_COMPLETESC = 19011,
        CMD_ENLIVEN_GET_AWARDCS = 19012, CMD_ENLIVEN_GET_AWARDSC = 19012,
    }

    public enum Command
    {
        CMD_DUNGEON_CRYSTAL_INFOSC = 12953,
        CMD_DUNGEON_WORLDBOSS_INFOSC = 12954,
        CMD_DUNGEON_BATTLEFIELD_INFOSC = 12955,
        CMD_DUNGEON_LORDBOSS_INFOSC = 12956,
        CMD_RELATION_INVITATIONCS = 17112,                            // = GAME_CMD.MSG_RELATION_INVITATIONSC
    }

    public enum Cmd
    {
        CMD_CHANGE_CONTAINERS = 14000,
        CMD_PACKOBJ_USEC = 14008, CMD_PACKOBJ_USES = 14008,
    }

    public enum GameCmd
    {
        CMD_WORLDMAP_MOVECS = 12910, CMD_WORLDMAP_MOVESC = 12910,     // LinkState handles CMD_WORLDMAP_MOVESC on 12910
        CMD_MAPEVENT_ACTIVATECS = 13018,                              // MapEventProtocol.cs order: TOUCH 13017, ACTIVATE, RESULT 13019
    }

    /// <summary>Reached as theDungeonMannager.DUNGEON_MSG by TopUI.</summary>
    public static class theDungeonMannager
    {
        public enum DUNGEON_MSG
        {
            MSG_GETTOPRANK_INFO_CS = 13505, MSG_GETTOPRANK_INFO_SC = 13505,
        }
    }

    public enum ARENA_MSG
    {
        MSG_DO_ARENA_PK_CS = 13501, MSG_DO_ARENA_PK_SC = 13501,
        MSG_GETMYARENA_INFO_CS = 13502, MSG_GETMYARENA_INFO_SC = 13502,
        MSG_ARENA_LOOKUP_RECORD_CS = 13507,
    }

    public enum tagGameServerCmd
    {
        CMD_GAME_DUNGEON = 12952,                                     // sent with CMD_DUNGEON_QUICK_REVIVECS; DungeonModule handles the SC on 12952
    }

    /// <summary>
    /// The ids reached as CProto.Protocol.CMD_*. Inside namespace CProto the name Protocol now means this class, so
    /// the CProto files that write Protocol.TPackBuffer / Protocol.TUnpackBuffer find the codec through the two
    /// nested classes below.
    /// </summary>
    public class Protocol
    {
        public const ushort CMD_MESSAGE_SYNSC = 19060;
        public const ushort CMD_MESSAGE_DELCS = 19061;
        public const ushort CMD_MESSAGE_DELSC = 19061;
        public const ushort CMD_NEW_REWARD_INFOCS = 19070;
        public const ushort CMD_NEW_REWARD_INFOSC = 19070;
        public const ushort CMD_NEW_REWARD_GETCS = 19071;
        public const ushort CMD_NEW_REWARD_GETSC = 19071;
        public const ushort CMD_MIRACLE_INFOSC = 19050;
        public const ushort CMD_MIRACLE_WING_STRENGTHENCS = 19051;
        public const ushort CMD_MIRACLE_WING_STRENGTHENSC = 19051;
        public const ushort CMD_MIRACLE_WING_UPGRADECS = 19052;          // WingUpgradeView handles 19052
        public const ushort CMD_MIRACLE_WING_UPGRADESC = 19052;

        public class TPackBuffer : global::Protocol.TPackBuffer
        {
            public TPackBuffer() { }
            public TPackBuffer(ref byte[] buffer, int bufSize, int startIndex) : base(ref buffer, bufSize, startIndex) { }
        }

        public class TUnpackBuffer : global::Protocol.TUnpackBuffer
        {
            public TUnpackBuffer() { }
            public TUnpackBuffer(ref byte[] buffer, int startIndex, int tailIndex) : base(ref buffer, startIndex, tailIndex) { }
        }
    }
}

namespace Assets.GameLogic.GameModules.NewRewardModule
{
    /// <summary>
    /// NewRewardManager writes Protocol.CMD_NEW_REWARD_* inside this namespace, where the simple name Protocol would
    /// otherwise find the codec's namespace; this name brings it to CProto.Protocol's ids.
    /// </summary>
    internal class Protocol : CProto.Protocol
    {
    }
}
