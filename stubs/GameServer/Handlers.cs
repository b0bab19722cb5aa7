// Stand-in for the game's servers: the dispatch table, command id → handler.
using CProto;

namespace StandInServer
{
    /// <summary>
    /// Command ids the server answers. Those src writes as numbers are repeated here, and so are the session ids
    /// GameOnlineCmd names, which GameOnlineManager uses.
    /// </summary>
    public static class Ids
    {
        // written as numbers in src (GameServer.cs, CreateRoleUI.cs, WorldmapModule.cs …)
        public const ushort AccountLogin = 12002, NewRole = 12004, ChooseCountry = 12005, RandomRoleName = 12009,
            DelTmpRole = 12015, WorldMapInfo = 12901, WorldMapWarp = 12902, GangBidMap = 18014, DeviceInfoUdid = 19000;
        // named in src by GameOnlineCmd (ALOGIN_FIN, ALOGOUT, PING, CHATPING)
        public const ushort AloginFin = 12006, Alogout = 12008, Ping = 12010, ChatPing = 12011;
    }

    public static partial class Handlers
    {
        public static void RegisterAll(Server s)
        {
            // main port: login
            s.MainHandlers[Ids.AccountLogin] = Login.OnAccountLogin;
            s.MainHandlers[Ids.DeviceInfoUdid] = Login.Ignore;
            s.MainHandlers[Ids.RandomRoleName] = Login.OnRandomName;
            s.MainHandlers[Ids.NewRole] = Login.OnNewRole;
            s.MainHandlers[Ids.ChooseCountry] = Login.OnChooseCountry;
            s.MainHandlers[Ids.Ping] = Login.OnPing;
            s.MainHandlers[Ids.Alogout] = Login.OnLogout;
            // main port: entering the world
            s.MainHandlers[Ids.WorldMapInfo] = Login.OnWorldMapInfo;
            s.MainHandlers[Ids.WorldMapWarp] = Login.OnWarp;
            s.MainHandlers[Ids.GangBidMap] = Login.OnGangBidMap;
            s.MainHandlers[(ushort)CMDDef.BuddyRefreshInfoCS] = Login.OnTavernInfo;

            // chat port
            s.ChatHandlers[IDDefine.CHAT_LOGINCS_ID] = Login.OnChatLogin;
            s.ChatHandlers[IDDefine.CHAT_CHANNEL_REGISTERCS_ID] = Login.Ignore;
            s.ChatHandlers[Ids.ChatPing] = Login.OnChatPing;

            // each part of the game adds its handlers in its own file (Handlers.City.cs, Handlers.Heroes.cs …)
            RegisterCity(s);
            RegisterHeroes(s);
            RegisterItems(s);
            RegisterShops(s);
            RegisterRewards(s);
            RegisterQuests(s);
            RegisterBattle(s);
            RegisterSocial(s);
            RegisterGoals(s);
            RegisterNotices(s);
            RegisterDungeon(s);
            RegisterTerritory(s);
            RegisterGm(s);
        }

        /// <summary>Text as the client's byte arrays hold it (UTF-8), and back.</summary>
        static byte[] Utf8(string text) { return System.Text.Encoding.UTF8.GetBytes(text ?? string.Empty); }
        static string Text(byte[] bytes) { return bytes == null ? string.Empty : System.Text.Encoding.UTF8.GetString(bytes).TrimEnd('\0'); }

        static partial void RegisterCity(Server s);
        static partial void RegisterHeroes(Server s);
        static partial void RegisterItems(Server s);
        static partial void RegisterShops(Server s);
        static partial void RegisterRewards(Server s);
        static partial void RegisterGoals(Server s);
        static partial void RegisterQuests(Server s);
        static partial void RegisterBattle(Server s);
        static partial void RegisterSocial(Server s);
        static partial void RegisterNotices(Server s);
        static partial void RegisterDungeon(Server s);
        static partial void RegisterTerritory(Server s);
        static partial void RegisterGm(Server s);
    }
}
