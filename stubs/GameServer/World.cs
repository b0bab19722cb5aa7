// Stand-in for the game's servers: the in-memory world (accounts and their roles), kept while the server runs.
using System;
using System.Collections.Generic;

namespace StandInServer
{
    public partial class Account
    {
        public string Name;
        public uint Guid;
        /// <summary>One role per server id.</summary>
        public readonly Dictionary<int, Role> Roles = new Dictionary<int, Role>();
    }

    public partial class Role
    {
        public uint RoleId;
        public int ServerId;
        public Account Account;
        public uint BaseId;        // the class picked at creation (CMD_NEWROLECS.m_dwRoleBaseID)
        public string Name;
        public byte Sex;           // CONSTANT.SEX_MALE = 1, SEX_FEMALE = 0
        public uint Nation;        // 0 until CMD_CHOOSE_COUNTRYCS
        public uint MapId;         // where the role stands; 0 = the main city
        public uint NodeId;
        /// <summary>The role's attributes, indexed by CONSTANT.LIFEATT_* (level, money, hp …).</summary>
        public readonly uint[] Attr = new uint[World.AttrCount];

        public uint Level { get { return Attr[World.AttrLevel]; } set { Attr[World.AttrLevel] = value; } }
        public uint Gold { get { return Attr[World.AttrGold]; } set { Attr[World.AttrGold] = value; } }
        public uint Copper { get { return Attr[World.AttrCopper]; } set { Attr[World.AttrCopper] = value; } }

        /// <summary>Adds experience; whenever it reaches the level's upgradeExp (RoleLvlExp, the rows the HUD's experience
        /// bar reads) the role rises a level and keeps the rest. True when it rose.</summary>
        public bool AddExp(uint exp)
        {
            uint level = Level;
            Attr[World.AttrExp] += exp;
            System.Text.Json.JsonElement row;
            while (World.TableRows("RoleLvlExp").TryGetValue((int)Level, out row) && Attr[World.AttrExp] >= World.Field(row, "upgradeExp"))
            {
                Attr[World.AttrExp] -= (uint)World.Field(row, "upgradeExp");
                Level++;
            }
            return Level != level;
        }
    }

    public partial class World
    {
        // Attribute slots of RoleBase.m_awRoleAttr (CProto.CONSTANT.LIFEATT_*).
        public const int AttrCount = 60, AttrExp = 0, AttrLevel = 1, AttrHp = 2, AttrHpMax = 3, AttrSp = 4, AttrGold = 31,
            AttrCopper = 32, AttrSpMax = 39, AttrIsTempRole = 49, AttrGangId = 50;

        public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
        /// <summary>This server's id in dir.json.</summary>
        public int ServerId = 1;
        public string ServerName = "Stand-in";
        /// <summary>The client's resource version ("M.S.P.B.C"); curver, serverver and dir.json name it.</summary>
        public string ClientVersion = "1.0.0.0.0";
        /// <summary>The main city the roles enter (a WorldMapData id) and its scene template.</summary>
        public uint MainCityMapId = 1, MainCitySceneId = 1;
        /// <summary>Feature flags sent with CMD_GAME_INITSC (SERVER_CMD.PLAYER_INITDATA).</summary>
        public readonly List<int> InitData = new List<int>();

        private uint _nextGuid = 10001, _nextRoleId = 1001;
        private readonly Random _random = new Random();

        public Account GetOrCreateAccount(string name)
        {
            Account account;
            if (!Accounts.TryGetValue(name, out account))
            {
                account = new Account { Name = name, Guid = _nextGuid++ };
                Accounts.Add(name, account);
            }
            return account;
        }

        public Role FindRole(Account account)
        {
            Role role;
            return account != null && account.Roles.TryGetValue(ServerId, out role) ? role : null;
        }

        public bool NameTaken(string name)
        {
            foreach (Account account in Accounts.Values)
                foreach (Role role in account.Roles.Values)
                    if (role.Name == name) return true;
            return false;
        }

        public Role CreateRole(Account account, uint baseId, string name)
        {
            var role = new Role
            {
                RoleId = _nextRoleId++, ServerId = ServerId, Account = account, BaseId = baseId, Name = name,
                Sex = (byte)(baseId < 4 ? 1 : 0),   // CreateRoleUI: class ids below 4 are male
            };
            role.Level = 1;
            role.Attr[AttrHp] = role.Attr[AttrHpMax] = 100;
            role.Attr[AttrSp] = role.Attr[AttrSpMax] = 100;
            role.Copper = 1000;
            role.Attr[12] = role.Attr[13] = role.Attr[14] = 50;    // LIFEATT_*_MAX: how far tonics raise strength, intelligence, skill
            SetBase(role.Attr, baseId);
            account.Roles[ServerId] = role;
            return role;
        }

        private static readonly string[] Surnames = { "Ash", "Brook", "Crane", "Dale", "Frost", "Hale", "Lark", "Marsh", "Reed", "Stone", "Vale", "Wolfe" };
        private static readonly string[] MaleNames = { "Aldo", "Bran", "Cole", "Dane", "Evan", "Finn", "Gar", "Hugo", "Ivo", "Jory" };
        private static readonly string[] FemaleNames = { "Ada", "Bea", "Cora", "Dina", "Elsa", "Faye", "Gwen", "Hana", "Iris", "Juno" };

        /// <summary>A name no role holds yet, for the given sex (1 male, 0 female).</summary>
        public string RandomName(byte sex)
        {
            string[] given = sex == 1 ? MaleNames : FemaleNames;
            for (int tries = 0; ; tries++)
            {
                string name = given[_random.Next(given.Length)] + Surnames[_random.Next(Surnames.Length)];
                if (tries > 50) name += _random.Next(100, 1000);
                if (!NameTaken(name)) return name;
            }
        }

        public byte[] RandomBytes(int count)
        {
            var bytes = new byte[count];
            _random.NextBytes(bytes);
            return bytes;
        }

        public int RandomInt(int min, int maxExclusive) { return _random.Next(min, maxExclusive); }
    }
}
