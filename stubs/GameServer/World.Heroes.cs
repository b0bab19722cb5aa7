// Stand-in for the game's servers: the heroes part of a role (recruited heroes and the team, tavern draws,
// formations, tactics, army rank), the attributes a role or hero starts with and grows by, and the rows of the
// client's tables the server reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace StandInServer
{
    public class Buddy
    {
        public uint RoleId;
        public uint BaseId;
        public bool InTeam;
        public readonly uint[] Attr = new uint[World.AttrCount];
    }

    public class FormationState
    {
        public ushort Id;
        public ushort Level = 1;
        /// <summary>Seats in order 1..5: the cell (0..8) each takes from FormationData seq1..seq5.</summary>
        public byte[] Locs;
        public bool[] Unlocked;
        public uint[] RoleIds;
    }

    public partial class Role
    {
        public readonly List<Buddy> Buddies = new List<Buddy>();
        public uint TavernFreeCount = 1;
        public DateTime TavernCdEnd = DateTime.MinValue;
        public readonly Dictionary<ushort, FormationState> Formations = new Dictionary<ushort, FormationState>();
        public ushort ActiveFormation;
        public readonly Dictionary<uint, uint> Tactics = new Dictionary<uint, uint>();
        /// <summary>The last practice roll, kept until the player keeps or drops it.</summary>
        public uint[] PracticeRoll;
        /// <summary>The promotion's step to the next rank: 0 the exam, 1 the test, 2 the promotion.</summary>
        public byte ArmyRankStep;
        /// <summary>The ranks whose gift the role has taken.</summary>
        public readonly HashSet<int> RankGiftsTaken = new HashSet<int>();
    }

    public partial class World
    {
        public const int AttrBuddyToken = 36, AttrStrength = 6, AttrStrengthAddV = 9, AttrStrengthMax = 12, AttrDetail = 15,
            AttrCombat = 30, AttrArmyRank = 46, AttrStrengthBase = 57;
        private uint _nextBuddyId = 50001;

        public uint NextBuddyId() { return _nextBuddyId++; }

        /// <summary>Strength, intelligence and skill start at the RoleBaseParam row's base values (kept as the base, 57–59).</summary>
        public static void SetBase(uint[] attr, uint baseId)
        {
            JsonElement row;
            if (!TableRows("RoleBaseParam").TryGetValue((int)baseId, out row)) return;
            string[] fields = { "baseStrenth", "baseIntelligence", "baseKillValue" };
            for (int i = 0; i < 3; i++) attr[AttrStrength + i] = attr[AttrStrengthBase + i] = (uint)Field(row, fields[i]);
            Grow(attr);
        }

        /// <summary>The detail values follow strength, intelligence and skill: physical, magic and skill attack twice
        /// each, their defences once each; critical hits, block and dodge levels skill, strength and intelligence, accuracy
        /// skill; combat capacity the attacks and defences with the maximum life.</summary>
        public static void Grow(uint[] attr)
        {
            uint strength = attr[AttrStrength], intelligence = attr[AttrStrength + 1], skill = attr[AttrStrength + 2];
            for (int i = 0; i < 3; i++)
            {
                attr[AttrDetail + i] = 2 * attr[AttrStrength + i];
                attr[AttrDetail + 3 + i] = attr[AttrStrength + i];
            }
            attr[22] = skill;
            attr[24] = strength;
            attr[26] = intelligence;
            attr[27] = skill;
            attr[AttrCombat] = 3 * (strength + intelligence + skill) + attr[AttrHpMax];
        }

        /// <summary>Rows of src/Resources/Data/&lt;table&gt;.json (copied beside the server), by ID.</summary>
        public static Dictionary<int, JsonElement> TableRows(string table)
        {
            var rows = new Dictionary<int, JsonElement>();
            string path = Path.Combine(AppContext.BaseDirectory, "Resources", "Data", table + ".json");
            if (!File.Exists(path)) return rows;
            foreach (JsonElement row in JsonDocument.Parse(File.ReadAllText(path)).RootElement.EnumerateArray())
                rows[row.GetProperty("ID").GetInt32()] = row;
            return rows;
        }

        public static int Field(JsonElement row, string name)
        {
            JsonElement v;
            return row.TryGetProperty(name, out v) ? v.GetInt32() : 0;
        }
    }
}
