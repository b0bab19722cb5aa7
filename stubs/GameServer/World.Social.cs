// Stand-in for the game's servers: the state chat, friends, guilds (gangs) and the arena keep.
using System;
using System.Collections.Generic;

namespace StandInServer
{
    public partial class Role
    {
        /// <summary>Relation lists by role id: friends, enemies, blacklist (CONSTANT.RELATIONLIST_* 0, 1, 2).</summary>
        public readonly List<uint>[] Relations = { new List<uint>(), new List<uint>(), new List<uint>() };
        public string Mood = string.Empty;
        /// <summary>Arena place, 1 = top; 0 until the role first meets the arena.</summary>
        public ushort ArenaRank;
        public ushort ArenaWins;
        public byte ArenaLeft = 5;
        public DateTime ArenaCoolUntil;
        public readonly List<ArenaRecord> ArenaRecords = new List<ArenaRecord>();
    }

    public class ArenaRecord
    {
        public uint Time;
        public string Rival;
        public bool Win, Attacker;
        public string ReplayId;
    }

    public class Gang
    {
        public uint Id;
        public string Name, Declaration = string.Empty, Notice = string.Empty;
        public int FlagId, FlagColor, Level = 1, Reputation, Julong, Dadi;
        public uint LeaderId;
        public readonly List<uint> Members = new List<uint>();
        public readonly List<uint> Applicants = new List<uint>();
        /// <summary>Members the leader made officers (ArmyGroupPosition.ELITE), and roles invited who have not answered.</summary>
        public readonly List<uint> Officers = new List<uint>(), Invited = new List<uint>();
        public readonly Dictionary<uint, int> Contribution = new Dictionary<uint, int>();
    }

    /// <summary>A map of the guild territory war (GangbidData id): its holder, the guild bidding for it and the bid.</summary>
    public class Territory
    {
        public uint MapId, Owner, Challenger;
        public int BaseBid, Bid;
    }

    public partial class World
    {
        /// <summary>
        /// The war's stage (0 bidding, ARMYGROUP_STATE 1 fighting, 2 rest) follows the server's clock in rounds from
        /// TerritoryStart: bidding for BidSeconds, the fight for FightSeconds, rest for RestSeconds. When a fight ends each
        /// map's holder gets the map's land coins (GangbidData.daDi) into its guild's bag; a new round's bidding starts with
        /// no challengers. A test may pin the stage.
        /// </summary>
        public int TerritoryState
        {
            get { return _pinnedStage >= 0 ? _pinnedStage : (int)(AdvanceTerritory() % 3); }
            set { _pinnedStage = value; }
        }

        /// <summary>Brings the war to the server's clock (the stages passed since it was last asked); the step now.</summary>
        public long AdvanceTerritory()
        {
            long now = (long)(DateTime.UtcNow - TerritoryStart).TotalSeconds, round = BidSeconds + FightSeconds + RestSeconds;
            long step = now / round * 3 + (now % round < BidSeconds ? 0 : now % round < BidSeconds + FightSeconds ? 1 : 2);
            for (; _territoryStep < step; _territoryStep++)
                foreach (Territory t in Territories.Values)
                {
                    Gang holder;
                    if (_territoryStep % 3 == 1 && Gangs.TryGetValue(t.Owner, out holder)) holder.Dadi += Field(TableRows("GangbidData")[(int)t.MapId], "daDi");
                    if (_territoryStep % 3 == 2) { t.Challenger = 0; t.Bid = 0; }
                }
            return step;
        }
        public DateTime TerritoryStart = DateTime.UtcNow;
        public int BidSeconds = 180, FightSeconds = 180, RestSeconds = 60;
        private int _pinnedStage = -1;
        private long _territoryStep;
        /// <summary>The maps (GangbidData ids, base bids).</summary>
        public readonly Dictionary<uint, Territory> Territories = new Dictionary<uint, Territory>
        {
            { 10102, new Territory { MapId = 10102, BaseBid = 100 } },
            { 10103, new Territory { MapId = 10103, BaseBid = 200 } },
            { 10111, new Territory { MapId = 10111, BaseBid = 300 } },
        };

        public const int AttrContribution = 38, AttrJulong = 51;
        /// <summary>The battlefield's game play (GamePlayData) and the node of a territory map its castle stands on.</summary>
        public const byte BattlefieldPlay = 10;
        public const uint CastleNode = 2;
        /// <summary>Copper a guild costs to found (AGInfoView.CreateCondition asks for as much).</summary>
        public const uint GangPrice = 1000000;
        /// <summary>Members a guild holds at most (ArmyGroupManager.CheckInvite asks for fewer).</summary>
        public const int GangSize = 30;
        public const int ArenaCoolSeconds = 60;

        public readonly Dictionary<uint, Gang> Gangs = new Dictionary<uint, Gang>();
        private uint _nextGangId = 1;
        /// <summary>Chat-port sessions and the channel id each registered per channel type (1 world, 2 person, 4 gang).</summary>
        public readonly Dictionary<Session, Dictionary<uint, uint>> ChatChannels = new Dictionary<Session, Dictionary<uint, uint>>();
        /// <summary>Player feedback sent on the announce channel.</summary>
        public readonly List<string> Feedback = new List<string>();

        public IEnumerable<Role> AllRoles()
        {
            foreach (Account a in Accounts.Values)
                foreach (Role r in a.Roles.Values)
                    yield return r;
        }

        public Role FindRole(uint roleId)
        {
            foreach (Role r in AllRoles()) if (r.RoleId == roleId) return r;
            return null;
        }

        public Role FindRole(string name)
        {
            foreach (Role r in AllRoles()) if (r.Name == name) return r;
            return null;
        }

        public Gang CreateGang(Role founder, string name)
        {
            var g = new Gang { Id = _nextGangId++, Name = name, LeaderId = founder.RoleId };
            g.Members.Add(founder.RoleId);
            Gangs[g.Id] = g;
            founder.Attr[AttrGangId] = g.Id;
            return g;
        }

        public Gang GangOf(Role role)
        {
            Gang g;
            return role != null && Gangs.TryGetValue(role.Attr[AttrGangId], out g) ? g : null;
        }

        /// <summary>The arena ladder, best first; a role that has no place yet joins at the bottom.</summary>
        public List<Role> ArenaLadder()
        {
            var ladder = new List<Role>();
            foreach (Role r in AllRoles()) if (r.ArenaRank > 0) ladder.Add(r);
            foreach (Role r in AllRoles()) if (r.ArenaRank == 0) { ladder.Add(r); r.ArenaRank = (ushort)ladder.Count; }
            ladder.Sort((a, b) => a.ArenaRank.CompareTo(b.ArenaRank));
            return ladder;
        }
    }
}
