// The session command ids of the game's online module (missing from the project, numbers picked anew in the free
// part of the 12xxx account block). A request and its reply share one id.
namespace Assets.GameLogic.GameModules.GameOnlineModule
{
    public static class GameOnlineCmd
    {
        public const ushort ERROR = 12001;            // CMD_ERRORSC {i16 code, i16+msg}
        public const ushort ALOGIN = 12002;           // = GameServer.MsgIdAccountLogin (CMD_ALOGINCS / CMD_ALOGINSC)
        public const ushort ALOGIN_FIN = 12006;       // CMD_ALOGIN_FINSC {i16 n + NPCName[]}: the role is in, enter the game
        public const ushort ALOGOUT = 12008;          // CMD_ALOGOUTCS {u32 roleId} / CMD_ALOGOUTSC {u8 reason}
        public const ushort PING = 12010;             // CMD_PINGCS / CMD_PINGSC {u16 seq}, main port
        public const ushort CHATPING = 12011;         // CMD_CHATPINGCS / CMD_CHATPINGSC {u16 seq}, chat port
    }
}
