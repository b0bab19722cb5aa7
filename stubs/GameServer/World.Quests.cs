// Stand-in for the game's servers: the state of quests, world-map travel, dungeons, the Babel tower and the timed
// activities of a role (quest rows come from the client's QuestData table).
using System;
using System.Collections.Generic;

namespace StandInServer
{
    public partial class Role
    {
        /// <summary>Accepted quests: quest id → target progress (1 = the target is reached).</summary>
        public readonly Dictionary<uint, uint> Quests = new Dictionary<uint, uint>();
        public readonly HashSet<uint> SubmittedQuests = new HashSet<uint>();
        /// <summary>Stars of the quests on the board of building 5 (quest id → stars), drawn on first look.</summary>
        public readonly Dictionary<uint, ushort> BoardQuests = new Dictionary<uint, ushort>();
        public byte BoardResets;
        /// <summary>Maps whose dungeon was cleared (sweepable); the sweep running on one of them.</summary>
        public readonly HashSet<uint> ClearedMaps = new HashSet<uint>();
        public uint SweepMap, SweepRounds;
        /// <summary>Whether each activity (ActivityData id) was open when the role was last told of it.</summary>
        public readonly Dictionary<int, bool> ActivitiesOpen = new Dictionary<int, bool>();
        /// <summary>Activities whose delayed reward was taken.</summary>
        public readonly HashSet<uint> DelayedRewardsTaken = new HashSet<uint>();
        /// <summary>Babel tower: floor reached (1 = first), best floor, revivals left, resets made, the gems of beaten blocks of
        /// five floors not yet taken (bit k = floors 5k+1 to 5k+5), dead after a lost fight.</summary>
        public int TowerFloor = 1, TowerBest, TowerRevives = 3, TowerResets, TowerGems;
        public bool TowerDead;
        /// <summary>Damage dealt to the boss of BossMap (a boss activity's map) in its run that began at BossRun.</summary>
        public uint BossDamage, BossMap;
        public DateTime BossRun;
        /// <summary>The crystal war: mine coins taken there, crystals taken in a row.</summary>
        public uint CrystalCoins;
        public ushort CrystalStreak;
    }

    public partial class World
    {
        /// <summary>The quest board's building; its quests are the QuestData rows of theme 4.</summary>
        public const uint BoardBuilding = 5;
        public const int BoardSize = 5;
        /// <summary>Activities (ActivityData) with rules of their own: the crystal war (its hard mode plays on the same
        /// map), the gang boss (for a gang's members) and the lord boss.</summary>
        public const int CrystalWarActivity = 3, GangBossActivity = 6, LordBossActivity = 99;
        /// <summary>The game play (GamePlayData: the screen its map shows) of the activities whose map is not the world boss's
        /// kind (8).</summary>
        public static readonly Dictionary<int, byte> ActivityPlays = new Dictionary<int, byte> { { CrystalWarActivity, 12 }, { GangBossActivity, 9 }, { LordBossActivity, 11 } };
        /// <summary>The Babel tower: the gem of a beaten block of five floors (ItemData), a paid revival's crystals.</summary>
        public const int TowerGem = 4, TowerRevivePrice = 5;
        /// <summary>The server's clock for the activities' hours (the machine's when null).</summary>
        public DateTime? Now;
    }
}
