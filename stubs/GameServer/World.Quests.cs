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
        /// <summary>Activities whose delayed reward was taken.</summary>
        public readonly HashSet<uint> DelayedRewardsTaken = new HashSet<uint>();
        /// <summary>Babel tower: floor reached (1 = first), best floor, revivals left, resets made, the gems of beaten blocks of
        /// five floors not yet taken (bit k = floors 5k+1 to 5k+5), dead after a lost fight.</summary>
        public int TowerFloor = 1, TowerBest, TowerRevives = 3, TowerResets, TowerGems;
        public bool TowerDead;
        /// <summary>Whether the role's last monster-group battle (13600) was won.</summary>
        public bool LastFightWon;
        /// <summary>Damage dealt to the world boss in its last run.</summary>
        public uint BossDamage;
    }

    public partial class World
    {
        /// <summary>The quest board's building; its quests are the QuestData rows of theme 4.</summary>
        public const uint BoardBuilding = 5;
        public const int BoardSize = 5;
        /// <summary>The world boss's activity (ActivityData).</summary>
        public const int WorldBossActivity = 2;
        /// <summary>The Babel tower: the gem of a beaten block of five floors (ItemData), a paid revival's crystals.</summary>
        public const int TowerGem = 4, TowerRevivePrice = 5;
        /// <summary>The server's clock for the activities' hours (the machine's when null).</summary>
        public DateTime? Now;
    }
}
