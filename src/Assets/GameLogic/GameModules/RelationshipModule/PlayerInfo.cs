/*
 * Player records for relationship lists. A base type holds ID, name, level and army text. The
 * friend variant adds mood, online and list flags and a localized profession; the nearby variant
 * adds arena rank and an icon resolved through the character module.
 */
using Assets.Core;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.CharacterModule;

namespace Assets.GameLogic.GameModules.RelationshipModule
{
    /// <summary>
    /// 玩家信息
    /// </summary>
    public class PlayerInfo
    {
        /// <summary>
        /// Both subclass constructors set this to 0.
        /// </summary>
        public uint GUID;

        public string Name; //玩家名字
        public int Level;//玩家等级
        public string Army;

    }

    public class PlayerInfoFriend : PlayerInfo
    {
        public string Profession;
        public string Mood; //玩家心情
        public bool Online;
        public bool InList;

        public PlayerInfoFriend(string name = "", int level = 0, string army = "", byte ocupation = 1, string mood = "", bool online = true, bool inList = false)
        {
            GUID = 0;
            Name = name;
            Online = online;
            Level = level;
            Army = army;
            Mood = mood;
            InList = inList;
            // Occupation is 1-based: ocupation 1 reads OcupationName[0], and 0 yields an empty
            // profession.
            Profession = ocupation > 0 ? Localization.GetString(GameDefines.OcupationName[ocupation - 1]) : string.Empty;
        }
    }

    public class PlayerInfoNearby : PlayerInfo
    {
        public int ArenaRank;
        public string Icon;

        public PlayerInfoNearby(string name = "", int baseID = 1, int level = 0, string army = "", int arenaRank = 0)
        {
            GUID = 0;
            // Assigning through the setter fills Icon; with the default of 1, the icon comes from
            // role 1's iconID.
            BaseID = baseID;
            Name = name;
            Level = level;
            Army = army;
            ArenaRank = arenaRank;
        }

        /// <summary>
        /// Write-only: the ID itself is not stored, only the icon derived from it, and the value is
        /// narrowed to short before the lookup.
        /// </summary>
        public int BaseID
        {
            set
            {
                RoleBaseParam param = Module<CharacterManager>.Instance.GetPlayerData((short)value);
                this.Icon = CharacterManager.GetCharacterIcon(param.iconID);
            }
        }

    }


}
