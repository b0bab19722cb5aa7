/*
 * Models one battle formation as a fixed grid of nine cells. Five of those cells get a deploy
 * order from the formation data, and the other cells keep order 0 and stay closed. Team members
 * are placed locally and the change is sent to the server as message 16003. BattleFormationMgr
 * applies server snapshots, level-ups and cell unlocks through UpdateByServerData and
 * UpgradeAndOpenLoc. Each BattleFormationCell keeps a link back to its formation, its grid index,
 * its open flag, its occupant role id and its order.
 */
using UnityEngine;
using CProto;
using Assets.Core;
using Assets.Core.DataManager;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.BuddyModule;
using Assets.GameLogic.GameModules.PackModule;
using System.Collections.Generic;

namespace Assets.GameLogic.GameModules.BattleFormation
{
    public class BattleFormation
    {
        private uint _id;
        private string _name;
        private string _description;
        private uint _level;
        private int _effect;
        private int _effectType;

        private BattleFormationCell[] _cells;

        /// <summary>
        /// Cells start closed and empty; only the constructor's order assignment and server updates
        /// give them meaning.
        /// </summary>
        public BattleFormation(uint id, uint level, FormationData data)
        {
            _id = id;
            _level = level;
            _name = data.name;
            _description = data.desc;
            _effect = data.effectValue;
            _effectType = data.effectType;
            // cells
            uint cellCount = 9;
            _cells = new BattleFormationCell[cellCount];
            for (uint i = 0; i < cellCount; ++i)
            {
                _cells[i] = new BattleFormationCell(this, i);
            }
            int[] roleSeq = { data.seq1, data.seq2, data.seq3, data.seq4, data.seq5};
            uint order = 1;
            // seq1..seq5 are 1-based cell locations; orders go up only for valid locations. For
            // example, {5, 0, 2, 9, 3} gives cell 4 order 1, skips 0 and 9, and gives cell 1 order
            // 2 and cell 2 order 3.
            foreach (int loc in roleSeq)
            {
                int idx = loc - 1;
                if (idx < _cells.Length && idx >= 0)
                {
                    _cells[idx].Order = order++;
                }
            }
        }

        public uint Id
        {
            get { return _id; }
        }

        public string Name
        {
            get { return _name; }
        }

        public string Description
        {
            get { return _description; }
        }

        public int EffectValue
        {
            // Scales the base value by level, e.g. effect 3 at level 4 gives 12; at level 0 it is
            // 0.
            get { return _effect * (int)_level; }
        }

        public int EffectType
        {
            get { return _effectType; }
        }

        public uint Level
        {
            get { return _level; }
        }

        public BattleFormationCell[] Cells
        {
            get { return _cells; }
        }

        public BattleFormationCell[] GetCellsByOrder()
        {
            List<BattleFormationCell> cellList = new List<BattleFormationCell>(_cells);
            
            // Subtracting unsigned values and casting to int still gives the right sign for small
            // orders, so cells with order 0 sort first, followed by orders 1 to 5.
            cellList.Sort(delegate (BattleFormationCell first, BattleFormationCell second) {return (int)(first.Order - second.Order);});
            return cellList.ToArray();
        }

        public void setPlayer(uint loc, uint roleId)
        {
            BattleFormationCell cell = GetCell(loc);
            if (cell != null && cell.Open)
            {
                // If the role already sits in another open cell, that cell gets the target's
                // previous occupant, so the two swap; roleId 0 just clears the target. If the role
                // is already in the target cell, nothing changes.
                BattleFormationCell prevTeamCell = roleId != 0 ? GetCellByPlayerID(roleId) : null;
                //change team member location
                uint prevId = cell.PlayerRoleID;
                cell.PlayerRoleID = roleId;
                if (prevTeamCell != null)
                {
                    prevTeamCell.PlayerRoleID = prevId;
                }

                // The local grid changes and the change flag is set before the request is sent; a
                // later MODIFY reply rewrites the cells from the server.
                Module<BattleFormationMgr>.Instance.Changed(ChangeReason.Unknown);

                CMD_FORMATION_MODIFYCS cmd = new CMD_FORMATION_MODIFYCS();
                cmd.Cmd = 16003;
                cmd.m_wFormationID = (ushort)_id;
                cmd.m_bModifyToLoc = (byte)loc;
                cmd.m_dwRoleID = roleId;
                GameOnlineManager.MainConnection.SendMsg(cmd);
            }
        }

        public BattleFormationCell GetCell(uint i)
        {
            // Valid locations are 0 to 8; anything larger gives null.
            return i < 9 ? _cells[i] : null;
        }

        public BattleFormationCell GetCellByPlayerID(uint playerId)
        {
            foreach (BattleFormationCell cell in _cells)
            {
                // Closed cells are skipped, so a role in a closed cell is not found here.
                if (cell.Open && cell.PlayerRoleID == playerId)
                {
                    return cell;
                }
            }
            return null;
        }

        public uint[] GetTeamMembers()
        {
            List<uint> members = new List<uint>();
            foreach(BattleFormationCell cell in _cells)
            {
                // Unlike GetCellByPlayerID, this also counts occupants of closed cells.
                if (cell.PlayerRoleID != 0)
                {
                    members.Add(cell.PlayerRoleID);
                }
            }
            return members.ToArray();
        }


        public void UpdateByServerData(Formation svrFormation)
        {
            // Every occupant is cleared first, so a cell missing from the server list ends up
            // empty.
            foreach (var cell in _cells)
            {
                cell.PlayerRoleID = 0;//clear team member
            }

            for (uint i = 0; i < svrFormation.m_formationCells_arraylen; ++i)
            {
                BattleFormationCell cell = GetCell(svrFormation.m_formationCells[i].m_bLoc);
                if (cell != null)
                {
                    // The open flag is taken only when the entry's position in the server list
                    // matches the cell's order (entry i for order i+1); other entries set only the
                    // occupant.
                    if (cell.Order == i + 1)
                    {
                        cell.Open = svrFormation.m_formationCells[i].m_bUnlocked != 0;
                    }
                    uint roleid = svrFormation.m_formationCells[i].m_dwRoleID;
                    if (roleid != 0)
                    {
                        cell.PlayerRoleID = roleid;
                    }
                    else
                    {
                        cell.PlayerRoleID = 0;//clear team member
                    }
                }
            }
        }

        public void UpgradeAndOpenLoc(uint level, uint loc, uint order)
        {
            // The local level is incremented and compared with the server's; on a mismatch, e.g.
            // local 2 against server 5, a warning is logged and the server level is taken.
            if (level != ++_level)
            {
                Debug.LogWarning("Formation upgrade error happened");
                _level = level;
            }
            BattleFormationCell cell = GetCell(loc);
            // The cell opens only when its order matches the one the server sent.
            if (cell != null && cell.Order == order)
            {
                cell.Open = true;
            }
        }
    }


    public class BattleFormationCell
    {
        private BattleFormation _formation;
        private uint _index;
        private bool _open;
        private uint _roleId;
        private uint _order;

        public BattleFormationCell(BattleFormation formation, uint index)
        {
            _formation = formation;
            _index = index;
        }

        public BattleFormation Formation
        {
            get { return _formation; }
        }

        public uint Index
        {
            get { return _index; }
        }

        public bool Open
        {
            get { return _open;  }
            set { _open = value; }
        }

        public uint PlayerRoleID
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        public uint Order
        {
            get { return _order; }
            set
            {
                // Setting order 0 also closes the cell; a non-zero order does not open it.
                _order = value;
                if (value == 0)
                {
                    _open = false;
                }
            }
        }
    }
}
