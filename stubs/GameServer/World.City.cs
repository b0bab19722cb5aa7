// Stand-in for the game's servers: the state the account service and the main city keep (passwords, tickets,
// who stands in the city, stamina bought today).
using System;
using System.Collections.Generic;

namespace StandInServer
{
    public partial class Account
    {
        /// <summary>Set by the account service's register; null for an account only a platform SDK signed in.</summary>
        public string Password;
        public string Ticket;
    }

    public partial class Role
    {
        /// <summary>Stamina purchases made today (CMD_BENEFIT_BUYSPCS); the price rises with each.</summary>
        public uint SpBuys { get { return _spBuyDay == DateTime.Today ? _spBuys : 0; } set { _spBuys = value; _spBuyDay = DateTime.Today; } }
        private uint _spBuys;
        private DateTime _spBuyDay;
    }

    public partial class World
    {
        /// <summary>Main-port sessions whose role stands in the main city (asked for its role list, 12020).</summary>
        public readonly List<Session> CitySessions = new List<Session>();
    }
}
