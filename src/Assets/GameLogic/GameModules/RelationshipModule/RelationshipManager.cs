/*
 * Keeps the client's friend, enemy, blacklist, recent-contact and nearby-player lists, plus the
 * player's mood, in step with the game server. The constructor registers one decoder per relation
 * reply on the main connection, and Dispose unregisters them. Each decoder turns the packet into a
 * message object and passes it to a handler. The handler edits the in-memory lists, then raises a
 * refresh event or shows a system notice or message box. Public methods build outgoing CS commands
 * and send them on the same connection, so server-side list changes reach these lists only when a
 * later SC reply is handled. Recent contacts exist only locally: they are read from a
 * per-character file after the brief list arrives and rewritten on each addition.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Assets.Core;
using Assets.Core.Network;
using Assets.GameLogic;
using CProto;
using UnityEngine;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.Data;

namespace Assets.GameLogic.GameModules.RelationshipModule
{
    /// <summary>
    /// Reached through the Instance property. The constructor dereferences
    /// GameOnlineManager.MainConnection, so the connection must exist before the manager is built.
    /// </summary>
    public class RelationshipManager : IDisposable
    {
        /// <summary>
        /// Delegates to the generic Module holder; nothing in this class assigns it.
        /// </summary>
        public static RelationshipManager Instance { get { return Assets.Core.Module<RelationshipManager>.Instance; } }
        /// <summary>
        /// The list passed to subscribers is the manager's own list object, not a copy, and
        /// resetPosition is true only when InitList reloads everything.
        /// </summary>
        public delegate void RefreshList(List<PlayerInfoFriend> list, bool resetPosition);
        public delegate void RefreshMood(string mood);
        /// <summary>
        /// clear is true only for a page-0 reply, telling subscribers to drop their old rows before
        /// showing the list again.
        /// </summary>
        public delegate void RefreshNearbyList(List<PlayerInfoNearby> list, bool clear);

        /// <summary>
        /// Raised only from RefreshUIList, with the list matching the view RelationshipUI is
        /// currently showing.
        /// </summary>
        public event RefreshList RefreshListEventHandler;
        public event RefreshNearbyList RefreshNearbyListEventHandler;
        /// <summary>
        /// Raised by OnGetInfo and by the mood branch of HandleOPResult, never by UpdateMood
        /// itself.
        /// </summary>
        public event RefreshMood RefreshMoodEventHandler;

        /// <summary>
        /// UpdateMood sets this before anything is sent. OnGetInfo and HandleOPResult overwrite it
        /// with what the server returns, and it can become null when the server sends no mood
        /// bytes.
        /// </summary>
        private string _mood;
        public string Mood
        {
            get { return _mood; }
        }

        /// <summary>
        /// These getters hand out the live lists. Callers that change them bypass the refresh
        /// events. Handlers insert new entries at index 0, so newer entries sit at the front.
        /// </summary>
        private List<PlayerInfoFriend> _friends = new List<PlayerInfoFriend>();
        public List<PlayerInfoFriend> Friends
        {
            get { return _friends; }
        }

        /// <summary>
        /// Holds entries built from names only (GUID 0). AddRecentContacts keeps the newest name at
        /// index 0, and the file is read back in the same order it was written.
        /// </summary>
        private List<PlayerInfoFriend> _recentContacts = new List<PlayerInfoFriend>();
        public List<PlayerInfoFriend> RecentContacts
        {
            get { return _recentContacts; }
        }

        private List<PlayerInfoFriend> _enemies = new List<PlayerInfoFriend>();
        /// <summary>
        /// Returns the enemy list under the name Enemis.
        /// </summary>
        public List<PlayerInfoFriend> Enemis
        {
            get { return _enemies; }
        }

        private List<PlayerInfoFriend> _blacklist = new List<PlayerInfoFriend>();
        public List<PlayerInfoFriend> Blacklist
        {
            get { return _blacklist; }
        }

        /// <summary>
        /// Accumulates nearby players across pages and is emptied only when a page-0 reply arrives.
        /// </summary>
        private List<PlayerInfoNearby> _playersNearby = new List<PlayerInfoNearby>();
        public List<PlayerInfoNearby> PlayersNearby
        {
            get { return _playersNearby; }
        }

        /// <summary>
        /// NearbyPageCnt is set only from a page-0 reply, while CurNearbyPage follows every
        /// successful nearby reply.
        /// </summary>
        public int NearbyPageCnt;
        public int CurNearbyPage;
        private int _listLimit = 50;
        /// <summary>
        /// Written by RequestPlayerInfos and read when the matching reply opens the player window.
        /// A second request sent before the first reply arrives overwrites it.
        /// </summary>
        public string _queryFriendUI = string.Empty;
        /// <summary>
        /// Starts true so the first RequestPlayersNearby call is sent.
        /// </summary>
        private bool _requestNearbyList = true;
        /// <summary>
        /// Keeps the last add-friend result rejected because the target was on the blacklist or
        /// enemy list, so SendOpAgain can resend it. Only one is kept; a newer rejection of that
        /// kind replaces it.
        /// </summary>
        private CMD_RELATION_OPSC _failedOp;

        /// <summary>
        /// Registers twelve reply handlers, each with the (ref byte[] data, int msgLen) signature,
        /// keyed by the SC command id.
        /// </summary>
        public RelationshipManager()
        {
            GameOnlineManager.MainConnection.RegisterMsg((int)GAME_CMD.MSG_RELATION_SENDBRIEFLISTSC,
                                                        new PkgMsgEventHandler(OnBriefList));
            GameOnlineManager.MainConnection.RegisterMsg((int)GAME_CMD.MSG_RELATION_QUERYALLSC,
                                                        new PkgMsgEventHandler(OnQueryAll));
            GameOnlineManager.MainConnection.RegisterMsg((int)GAME_CMD.MSG_RELATION_GETINFOSC,
                                                        new PkgMsgEventHandler(OnGetInfo));
            GameOnlineManager.MainConnection.RegisterMsg((int)GAME_CMD.MSG_RELATION_GETONLINEINFOSC,
                                                        new PkgMsgEventHandler(OnGetOnlineInfo));
            GameOnlineManager.MainConnection.RegisterMsg((int)GAME_CMD.MSG_RELATION_MUTALFRIENDONLINEINFOSC,
                                                        new PkgMsgEventHandler(OnMutalFriendInfo));
            GameOnlineManager.MainConnection.RegisterMsg((int)GAME_CMD.MSG_RELATION_UPDATEFRIENDSC,
                                                        new PkgMsgEventHandler(OnUpdateFriend));
            GameOnlineManager.MainConnection.RegisterMsg((int)GAME_CMD.MSG_RELATION_OPSC,
                                                         new PkgMsgEventHandler(OnOpResult));
            GameOnlineManager.MainConnection.RegisterMsg((int)GAME_CMD.MSG_RELATION_QUERY_FRIENDSC,
                                                         new PkgMsgEventHandler(OnQueryFriend));
            GameOnlineManager.MainConnection.RegisterMsg((int)GAME_CMD.MSG_RELATION_GETNEARBYSC,
                                                        new PkgMsgEventHandler(OnGetNearby));
            GameOnlineManager.MainConnection.RegisterMsg((int)GAME_CMD.MSG_RELATION_OPBYOTHERSC,
                                                        new PkgMsgEventHandler(OnOpByOther));
            GameOnlineManager.MainConnection.RegisterMsg((int)GAME_CMD.MSG_RELATION_INVITATIONSC,
                                                         new PkgMsgEventHandler(OnRelInvitation));
            GameOnlineManager.MainConnection.RegisterMsg((int)GAME_CMD.MSG_RELATION_INVITATION_ACKSC,
                                                         new PkgMsgEventHandler(OnRelInvitationAck));
        }

        /// <summary>
        /// Unregisters the same twelve commands. It passes fresh delegates over the same methods of
        /// this instance, and in .NET such delegates compare equal to the ones that were
        /// registered.
        /// </summary>
        public void Dispose()
        {
            GameOnlineManager.MainConnection.UnregisterMsg((int)GAME_CMD.MSG_RELATION_SENDBRIEFLISTSC,
                                                        new PkgMsgEventHandler(OnBriefList));
            GameOnlineManager.MainConnection.UnregisterMsg((int)GAME_CMD.MSG_RELATION_QUERYALLSC,
                                                        new PkgMsgEventHandler(OnQueryAll));
            GameOnlineManager.MainConnection.UnregisterMsg((int)GAME_CMD.MSG_RELATION_GETINFOSC,
                                                        new PkgMsgEventHandler(OnGetInfo));
            GameOnlineManager.MainConnection.UnregisterMsg((int)GAME_CMD.MSG_RELATION_GETONLINEINFOSC,
                                                        new PkgMsgEventHandler(OnGetOnlineInfo));
            GameOnlineManager.MainConnection.UnregisterMsg((int)GAME_CMD.MSG_RELATION_MUTALFRIENDONLINEINFOSC,
                                                        new PkgMsgEventHandler(OnMutalFriendInfo));
            GameOnlineManager.MainConnection.UnregisterMsg((int)GAME_CMD.MSG_RELATION_UPDATEFRIENDSC,
                                                        new PkgMsgEventHandler(OnUpdateFriend));
            GameOnlineManager.MainConnection.UnregisterMsg((int)GAME_CMD.MSG_RELATION_OPSC,
                                                        new PkgMsgEventHandler(OnOpResult));
            GameOnlineManager.MainConnection.UnregisterMsg((int)GAME_CMD.MSG_RELATION_QUERY_FRIENDSC,
                                                        new PkgMsgEventHandler(OnQueryFriend));
            GameOnlineManager.MainConnection.UnregisterMsg((int)GAME_CMD.MSG_RELATION_GETNEARBYSC,
                                                        new PkgMsgEventHandler(OnGetNearby));
            GameOnlineManager.MainConnection.UnregisterMsg((int)GAME_CMD.MSG_RELATION_OPBYOTHERSC,
                                                        new PkgMsgEventHandler(OnOpByOther));
            GameOnlineManager.MainConnection.UnregisterMsg((int)GAME_CMD.MSG_RELATION_INVITATIONSC,
                                                         new PkgMsgEventHandler(OnRelInvitation));
            GameOnlineManager.MainConnection.UnregisterMsg((int)GAME_CMD.MSG_RELATION_INVITATION_ACKSC,
                                                         new PkgMsgEventHandler(OnRelInvitationAck));
        }

        /// <summary>
        /// Each decoder follows the same pattern: decode msgLen bytes from offset 0 into a new
        /// message object, then hand the object to its handler.
        /// </summary>
        private void OnGetNearby(ref byte[] data, int msgLen)
        {
            CMD_RELATION_GETNEARBYSC nearby = new CMD_RELATION_GETNEARBYSC();
            nearby.Decode(ref data, 0, msgLen);
            HandleNearbyInfo(nearby);
        }

        private void OnQueryFriend(ref byte[] data, int msgLen)
        {
            CMD_RELATION_QUERY_FRIENDSC friendInfo = new CMD_RELATION_QUERY_FRIENDSC();
            friendInfo.Decode(ref data, 0, msgLen);
            HandleFriendInfo(friendInfo);
        }

        /// <summary>
        /// Updates one friend's online flag, matched by GUID, and refreshes the UI only when the
        /// friend is found. The online or offline notice is shown even when the GUID is not in
        /// _friends.
        /// </summary>
        private void OnMutalFriendInfo(ref byte[] data, int msgLen)
        {
            CMD_RELATION_MUTALFRIENDONLINEINFOSC mutalOnline = new CMD_RELATION_MUTALFRIENDONLINEINFOSC();
            mutalOnline.Decode(ref data, 0, msgLen);

            int index = GetIndex(mutalOnline.m_dwGUID, _friends);
            if (index != -1)
            {
                // Convert.ToBoolean on a number gives true for any nonzero value, so 2 also counts
                // as online.
                _friends[index].Online = Convert.ToBoolean(mutalOnline.m_cOnline);
                RefreshUIList();
            }

            string msg;
            if (mutalOnline.m_cOnline != 0)
                msg = Localization.GetString("relationship_online");
            else
                msg = Localization.GetString("relationship_offline");
            // The localized message and the player's name are passed separately, and SystemNotify
            // combines them.
            Notify(msg, ConvertToString(mutalOnline.m_szName));
        }

        private void OnGetOnlineInfo(ref byte[] data, int msgLen)
        {
            CMD_RELATION_GETONLINEINFOSC onlineInfo = new CMD_RELATION_GETONLINEINFOSC();
            onlineInfo.Decode(ref data, 0, msgLen);
            HandleOnlineInfo(onlineInfo);
        }

        private void OnUpdateFriend(ref byte[] data, int msgLen)
        {
            CMD_RELATION_UPDATEFRIENDSC updateFriend = new CMD_RELATION_UPDATEFRIENDSC();
            updateFriend.Decode(ref data, 0, msgLen);
            HandleUpdateFriend(updateFriend);
        }

        /// <summary>
        /// Replaces the local mood with the server's copy and notifies mood subscribers right away.
        /// </summary>
        private void OnGetInfo(ref byte[] data, int msgLen)
        {
            CMD_RELATION_GETINFOSC getInfo = new CMD_RELATION_GETINFOSC();
            getInfo.Decode(ref data, 0, msgLen);
            // ConvertToString returns null when the server sends no mood bytes.
            _mood = ConvertToString(getInfo.m_info.m_szMood);

            if (RefreshMoodEventHandler != null)
                RefreshMoodEventHandler(_mood);
        }

        private void OnBriefList(ref byte[] data, int msgLen)
        {
            CMD_RELATION_SENDBRIEFLISTSC brief = new CMD_RELATION_SENDBRIEFLISTSC();
            brief.Decode(ref data, 0, msgLen);
            HandleBriefList(brief);            
        }

        /// <summary>
        /// The reply to QueryAllInfos is a full snapshot; InitList replaces the three lists with
        /// it.
        /// </summary>
        private void OnQueryAll(ref byte[] data, int msgLen)
        {
            CMD_RELATION_QUERYALLSC player = new CMD_RELATION_QUERYALLSC();
            player.Decode(ref data, 0, msgLen);
            InitList(player);
        }

        private void OnOpResult(ref byte[] data, int msgLen)
        {
            CMD_RELATION_OPSC result = new CMD_RELATION_OPSC();
            result.Decode(ref data, 0, msgLen);
            HandleOPResult(result);
        }

        /// <summary>
        /// Only type 0 (another player added us) produces a notice; every other type is decoded and
        /// ignored.
        /// </summary>
        private void OnOpByOther(ref byte[] data, int msgLen)
        {
            CMD_RELATION_OPBYOTHERSC result = new CMD_RELATION_OPBYOTHERSC();
            result.Decode(ref data, 0, msgLen);
            string msg;
            switch (result.m_cType)
            {
                case 0:
                    msg = Localization.GetString("relationship_added_asfriend");
                    Notify(msg, ConvertToString(result.m_szName));
                    break;
            }
        }

        /// <summary>
        /// m_bType chooses the relationship wording (0 stranger, 1 mutual, 2 one-way) and m_bReason
        /// chooses the template (0 sent, 1 accepted, 2 denied). An unknown value in either field
        /// leaves its key null, and then no notice is shown.
        /// </summary>
        private void OnRelInvitation(ref byte[] data, int msgLen)
        {
            CMD_RELATION_INVITATIONSC invitation = new CMD_RELATION_INVITATIONSC();
            invitation.Decode(ref data, 0, msgLen);
            string name = ConvertToString(invitation.m_szName);
            string msg1 = null;
            switch (invitation.m_bType)
            { 
                case 1:
                    msg1 = "relationship_friend_mutual";
                    break;
                case 2:
                    msg1 = "relationship_friend_mono";
                    break;
                case 0:
                    msg1 = "relationship_friend_stranger";
                    break;
            }
            string msg2 = null;
            switch (invitation.m_bReason)
            { 
                case 0:
                msg2 = "relationship_invitation_send_succ";
                    break;
                case 1:
                msg2 = "relationship_invitation_accept";
                    break;
                case 2:
                msg2 = "relationship_invitation_deny";
                    break;
            }
            if (msg1 != null && msg2 != null)
            {
                // The template receives the localized relationship text as {0} and the player name
                // as {1}. For example, type 1 with reason 2 fills the deny template with the
                // mutual-friend wording.
                string notify = string.Format(Localization.GetString(msg2),Localization.GetString(msg1),name);
                UIMsgCenter.SystemNotify(notify, false, null);
            }
        }
        private void OnRelInvitationAck(ref byte[] data, int msgLen)
        {
            CMD_RELATION_INVITATION_ACKSC ack = new CMD_RELATION_INVITATION_ACKSC();
            ack.Decode(ref data, 0, msgLen);

            // The whole decoded acknowledgement is handed to the invitation view without any list
            // changes here.
            InvitationUIView.SetInvitation(ack);
        }
        #region [Handle Package]
        /// <summary>
        /// Clears the friend, enemy and blacklist lists but leaves recent contacts and nearby
        /// players alone. Because each entry is inserted at index 0, the final order is the reverse
        /// of the packet: [A, B, C] becomes [C, B, A].
        /// </summary>
        private void InitList(CMD_RELATION_QUERYALLSC msg)
        {
            _friends.Clear();
            _enemies.Clear();
            _blacklist.Clear();

            foreach (GameFriend friend in msg.m_FriendList)
            {
                PlayerInfoFriend player = CreateFriend(friend);
                _friends.Insert(0, player);
            }
            foreach (GameFriend enemy in msg.m_EnemyList)
            {
                PlayerInfoFriend player = CreateFriend(enemy);
                _enemies.Insert(0, player);
            }
            foreach (GameFriend blacklist in msg.m_BlackList)
            {
                PlayerInfoFriend player = CreateFriend(blacklist);
                _blacklist.Insert(0, player);
            }
            // Passes true so the list view resets its position after a full reload.
            RefreshUIList(true);
        }

        private void HandleNearbyInfo(CMD_RELATION_GETNEARBYSC nearby)
        {
            // Reopens the request gate that RequestPlayersNearby closed. Any reply reopens it,
            // so a failed reply does not block further page requests.
            _requestNearbyList = true;
            // A nonzero result leaves the page fields and the list untouched and raises no event;
            // only the gate above is reopened.
            if (nearby.m_cResult == 0)
            {
                CurNearbyPage = nearby.m_cCurPage;

                bool clear = false;
                // Page 0 starts a new listing: the total page count is taken and old rows are
                // dropped. Later pages append. For example, pages 0 and 1 with 20 players each
                // leave 40 entries, and the second event carries clear=false.
                if (CurNearbyPage == 0)
                {
                    NearbyPageCnt = nearby.m_cTotalPageCount;
                    _playersNearby.Clear();
                    clear = true;
                }

                foreach (FriendNearby player in nearby.m_astInfo)
                {
                    PlayerInfoNearby playerN = CreatePlayerNearby(player);
                    _playersNearby.Add(playerN);
                }

                if (RefreshNearbyListEventHandler != null)
                    RefreshNearbyListEventHandler(_playersNearby, clear);
            }
        }

        /// <summary>
        /// Prepends brief entries to the existing lists without clearing them and raises no refresh
        /// event. Brief entries carry only a name and GUID; every other field keeps the defaults
        /// set in CreateBrief.
        /// </summary>
        private void HandleBriefList(CMD_RELATION_SENDBRIEFLISTSC brief)
        {
            foreach (GameFriendBrief friend in brief.m_FriendList)
            {
                PlayerInfoFriend player = CreateBrief(friend);
                _friends.Insert(0, player);
            }
            foreach (GameFriendBrief enemy in brief.m_EnemyList)
            {
                PlayerInfoFriend player = CreateBrief(enemy);
                _enemies.Insert(0, player);
            }
            foreach (GameFriendBrief blacklist in brief.m_BlackList)
            {
                PlayerInfoFriend player = CreateBrief(blacklist);
                _blacklist.Insert(0, player);
            }
            // Recent contacts are appended after the lists are filled. If building the file path
            // throws, for example because no master player exists yet, the exception is caught
            // inside the read and logged.
            ReadRecentContactsFromFile();
        }

        /// <summary>
        /// m_clistType maps 0 to friends, 1 to enemies and 2 to the blacklist. Any other value
        /// sends the update into a throwaway list, so it is lost, although the UI refresh in
        /// UpdateList still runs.
        /// </summary>
        private void HandleUpdateFriend(CMD_RELATION_UPDATEFRIENDSC updateFriend)
        {
            List<PlayerInfoFriend> list = null;
            switch (updateFriend.m_clistType)
            {
                case 0:
                    list = _friends;
                    break;
                case 1:
                    list = _enemies;
                    break;
                case 2:
                    list = _blacklist;
                    break;
                default:
                    list = new List<PlayerInfoFriend>();
                    break;
            }

            UpdateList(updateFriend.m_clistType,updateFriend.m_cType, updateFriend.m_stFriendInfo, list);
        }

        /// <summary>
        /// Matches entries by GUID in the friend and enemy lists only; the blacklist is not touched
        /// and unknown GUIDs are skipped. A single refresh follows both loops.
        /// </summary>
        private void HandleOnlineInfo(CMD_RELATION_GETONLINEINFOSC onlineInfo)
        {
            foreach (FriendOnlineInfo info in onlineInfo.m_FriendList)
            {
                int index = GetIndex(info.m_dwGUID, _friends);
                if (index != -1)
                { 
                    _friends[index].Online = Convert.ToBoolean(info.m_cOnline);
                }
            }
            foreach (FriendOnlineInfo info in onlineInfo.m_EnemyList)
            {
                int index = GetIndex(info.m_dwGUID, _enemies);
                if (index != -1)
                {
                    _enemies[index].Online = Convert.ToBoolean(info.m_cOnline);
                }
            }

            RefreshUIList();
        }

        /// <summary>
        /// Mood updates are handled first and return early. For every other operation, this method
        /// only reports errors; lists change only through InitList, HandleBriefList and UpdateList.
        /// </summary>
        private void HandleOPResult(CMD_RELATION_OPSC result)
        {
            if (result.m_cType == (uint) RelationOp.RELATION_OP_UPDATE)
            {
                // On success the accepted mood text comes back in m_szName. On failure the mood is
                // cleared and the rejection message box is shown.
                if (result.m_cResult == 0)
                {
                    _mood = ConvertToString(result.m_szName);
                }
                else
                {
                    _mood = string.Empty;
                    UIMsgCenter.MsgBox(Localization.GetString("friend_mood_dirty"),
                            UIMsgBox.ButtonType.OK, OpResultOK, null,null,null);
                }
                if (RefreshMoodEventHandler != null)
                    RefreshMoodEventHandler(_mood);
                return;
            }
            // RELATION_ERROR_SUCESS and unknown codes show nothing.
            switch (result.m_cResult)
            {
                case (byte)RelationOpError.RELATION_ERROR_LIST_FULL:
                    UIMsgCenter.MsgBox(Localization.GetString("relationship_friend_full"),
                            UIMsgBox.ButtonType.OK, OpResultOK, null, null, null);
                    break;
                case (byte)RelationOpError.RELATION_ERROR_NOT_EXIST:
                    UIMsgCenter.MsgBox(Localization.GetString("relationship_role_notexist"),
                            UIMsgBox.ButtonType.OK, OpResultOK, null, null, null);
                    break;
                // Adding a friend who is on the blacklist asks a YES/NO question. The template
                // receives the name and the list label twice, and the result is kept for
                // SendOpAgain. Adding as an enemy someone who is blacklisted only shows an OK box.
                case (byte)RelationOpError.RELATION_ERROR_IN_BLACKLIST:
                    if (result.m_cType == (uint)RelationOp.RELATION_OP_ADD)
                    {
                        string list = Localization.GetString("relationship_blacklist");
                        string text = string.Format(Localization.GetString("relationship_exist_inblackenemy"),
                                ConvertToString(result.m_szName), list, list);
                        UIMsgCenter.MsgBox(text,UIMsgBox.ButtonType.YESNO,SendOpAgain,null,null,null);
                        // Stored so the YES answer can rebuild the same request with the skip flag
                        // set.
                        _failedOp = result;
                    }
                    else if (result.m_cType == (uint)RelationOp.RELATION_OP_ADD_ENEMY)
                    {
                        string text = string.Format(Localization.GetString("relationship_exist_inlist"),
                                ConvertToString(result.m_szName), Localization.GetString("relationship_blacklist"));
                        UIMsgCenter.MsgBox(text,UIMsgBox.ButtonType.OK, OpResultOK,null,null,null);
                    }
                    break;
                // Mirrors the blacklist case: adding a friend who is an enemy offers a retry, and
                // blacklisting an enemy only informs the user.
                case (byte)RelationOpError.RELATION_ERROR_IN_ENEMY:
                    if (result.m_cType == (uint)RelationOp.RELATION_OP_ADD)
                    {
                        string list = Localization.GetString("relationship_enemy");
                        string text = string.Format(Localization.GetString("relationship_exist_inblackenemy"),
                                ConvertToString(result.m_szName), list, list);
                        UIMsgCenter.MsgBox(text, UIMsgBox.ButtonType.YESNO, SendOpAgain,null,null,null);
                        _failedOp = result;
                    }
                    else if (result.m_cType == (uint)RelationOp.RELATION_OP_ADD_BLACKLIST)
                    {
                        string text = string.Format(Localization.GetString("relationship_exist_inlist"),
                            ConvertToString(result.m_szName), Localization.GetString("relationship_enemy"));
                        UIMsgCenter.MsgBox(text, UIMsgBox.ButtonType.OK, OpResultOK, null,null,null);
                    }
                    break;
                // Already-a-friend is reported only for a plain add; other operation types with
                // this error show nothing.
                case (byte)RelationOpError.RELATION_ERROR_IN_FRIENDS:
                    if (result.m_cType == (uint)RelationOp.RELATION_OP_ADD)
                    {
                        string text = string.Format(Localization.GetString("relationship_exist_inlist"),
                            ConvertToString(result.m_szName), Localization.GetString("relationship_friend"));
                        UIMsgCenter.MsgBox(text, UIMsgBox.ButtonType.OK, OpResultOK,null,null,null);
                    }
                    break;
                case (byte)RelationOpError.RELATION_ERROR_SUCESS:
                    break;
                default:
                    break;
            }

            
        }

        /// <summary>
        /// On success, builds a player array with the queried player at index 0 and team buddies at
        /// 1..n. The i-th buddy record is paired with the i-th wear record, so both arrays need at
        /// least arraylen entries. For example, arraylen 2 gives 3 players.
        /// </summary>
        private void HandleFriendInfo(CMD_RELATION_QUERY_FRIENDSC friendInfo)
        {
            if (friendInfo.m_cResult == 0)
            {
                // create players
                int playerNum = friendInfo.m_astTeamBuddyData_arraylen + 1;
                Player[] players =  new Player[playerNum];
                Player player = CreatePlayer(friendInfo);
                players[0] = player;
                for (int i = 0; i < playerNum - 1; i++)
                { 
                    players[i+1] = CreatePlayerBuddy
                        (friendInfo.m_astTeamBuddyData[i], friendInfo.m_stBuddyWear[i]);
                    
                }
                
                string listType = null;
                switch (friendInfo.m_cListType)
                {
                    case 0:
                        listType = Localization.GetString("relationship_friend");
                        break;
                    case 1:
                        listType = Localization.GetString("relationship_enemy");
                        break;
                    case 2:
                        listType = Localization.GetString("relationship_blacklist");
                        break;
                    // An unknown list type shows the window with an empty label rather than
                    // failing.
                    default:
                        listType = string.Empty;
                        break;
                }
                CharactorView.Instance.OpenPlayerWindow(players, listType,_queryFriendUI);
            }
            else 
            {
                // A failed query always shows the system notice. It shows an extra notice when the
                // army group window is open.
                Notify(Localization.GetString("relationship_role_offline"));
                if (ArmyGroupUIView.Instance != null && ArmyGroupUIView.Instance.Opened())
                {
                    UIMsgCenter.Notify(Localization.GetString("relationship_role_offline"),
                        false);
                }
            }
        }
        #endregion

        private void OpResultOK(UIMsgBox.Result result)
        { 
            
        }

        /// <summary>
        /// Only a YES answer acts. The request is rebuilt from the stored result with the same
        /// type, name bytes and GUID, and flag 1 instead of the normal 0.
        /// </summary>
        private void SendOpAgain(UIMsgBox.Result result)
        {
            if (result.ResultID == UIMsgBox.ResultID.YES)
            {
                CMD_RELATION_OPSC oldOP = _failedOp;
                if (oldOP == null)
                    return;
                CMD_RELATION_OPCS op = new CMD_RELATION_OPCS();
                op.Cmd = (int)GAME_CMD.MSG_RELATION_OPCS;
                op.m_bType = oldOP.m_cType;
                op.m_szName = oldOP.m_szName;
                // The array length is the byte count of the stored name, not a character count.
                op.m_szName_arraylen = (short)op.m_szName.Length;
                op.m_dwGUID = oldOP.m_dwGUID;
                op.m_dwFlag = 1; // skip black list or enemy list
                GameOnlineManager.MainConnection.SendMsg(op);
            }
        }
        
        /// <summary>
        /// Sets the local mood at once without raising RefreshMood. The server's answer is handled
        /// by the reply handlers, which may replace it.
        /// </summary>
        public void UpdateMood(string mood)
        {
            _mood = mood;
            RelationInfo info = new RelationInfo();
            // A null or empty mood becomes a zero-length array, so arraylen is 0 instead of a null
            // dereference.
            info.m_szMood = ConvertToBytes(_mood) ?? new byte[0];
            info.m_szMood_arraylen = (short)info.m_szMood.Length;

            CMD_RELATION_UPDATEINFOCS updateInfo = new CMD_RELATION_UPDATEINFOCS();
            updateInfo.Cmd = (int)GAME_CMD.MSG_RELATION_UPDATEINFOCS;
            updateInfo.m_info = info;
            GameOnlineManager.MainConnection.SendMsg(updateInfo);
        }
        /// <summary>
        /// The reply is handled by OnQueryAll and InitList, which replace the friend, enemy and
        /// blacklist lists.
        /// </summary>
        public void QueryAllInfos()
        {
            CMD_RELATION_QUERYALLCS query = new CMD_RELATION_QUERYALLCS();
            query.Cmd = (int)GAME_CMD.MSG_RELATION_QUERYALLCS;
            GameOnlineManager.MainConnection.SendMsg(query);
        }

        /// <summary>
        /// 添加，更新，删除
        /// </summary>
        public void SendOp(uint GUID, string name, byte funType)
        {
            // An empty name blocks only the three add operations. Other operations, such as
            // removal, are sent with empty name bytes and identified by GUID.
            if (string.IsNullOrEmpty(name))
            {
                if ((uint)funType == (uint)RelationOp.RELATION_OP_ADD ||
                    (uint)funType == (uint)RelationOp.RELATION_OP_ADD_ENEMY ||
                    (uint)funType == (uint)RelationOp.RELATION_OP_ADD_BLACKLIST)
                {
                    return;
                }                    
            }
            CMD_RELATION_OPCS op = new CMD_RELATION_OPCS();
            op.Cmd = (int)GAME_CMD.MSG_RELATION_OPCS;
            op.m_bType = funType;
            op.m_szName = ConvertToBytes(name) ?? new byte[0];
            op.m_szName_arraylen = (short)op.m_szName.Length;
            op.m_dwGUID = GUID;
            // Flag 0 asks for normal checks; SendOpAgain uses 1 to skip the blacklist and enemy
            // checks.
            op.m_dwFlag = 0; // normal
            GameOnlineManager.MainConnection.SendMsg(op);
        }

        /// <summary>
        /// The query is sent by name only. The reply goes to HandleFriendInfo, which reads
        /// _queryFriendUI set here.
        /// </summary>
        public void RequestPlayerInfos(string name, string fromUI)
        {
            _queryFriendUI = fromUI;

            CMD_RELATION_QUERY_FRIENDCS query = new CMD_RELATION_QUERY_FRIENDCS();
            query.Cmd = (int)GAME_CMD.MSG_RELATION_QUERY_FRIENDCS;
            query.m_szName = ConvertToBytes(name);
            query.m_szName_arraylen = (short)query.m_szName.Length;
            GameOnlineManager.MainConnection.SendMsg(query);
        }

        /// <summary>
        /// The reply updates online flags through HandleOnlineInfo and then refreshes the visible
        /// list.
        /// </summary>
        public void RequestOnlineInfo()
        {
            CMD_RELATION_GETONLINEINFOCS query = new CMD_RELATION_GETONLINEINFOCS();
            query.Cmd = (int)GAME_CMD.MSG_RELATION_GETONLINEINFOCS;
            GameOnlineManager.MainConnection.SendMsg(query);
        }

        /// <summary>
        /// At most one nearby request is in flight. The gate closes here and opens again when
        /// HandleNearbyInfo receives a reply. The page number is cast to a byte, so values above 255
        /// wrap.
        /// </summary>
        public void RequestPlayersNearby(int page)
        {
            if (_requestNearbyList)
            {
                _requestNearbyList = false;
                CMD_RELATION_GETNEARBYCS nearby = new CMD_RELATION_GETNEARBYCS();
                nearby.Cmd = (int)GAME_CMD.MSG_RELATION_GETNEARBYCS;
                nearby.m_cPageNum = (byte)page;
                GameOnlineManager.MainConnection.SendMsg(nearby);
            }
        }

        /// <summary>
        /// Moves or adds a name to the front of recent contacts. An existing entry with the same
        /// name is removed first, so duplicates never build up. If 10 or more entries remain, the
        /// last one is dropped. For example, 10 entries without this name drop index 9 and then
        /// insert, ending at 10. If the name was already present, the count falls to 9 and nothing
        /// else is dropped.
        /// </summary>
        public void AddRecentContacts(string name)
        { 
            PlayerInfoFriend recent = new PlayerInfoFriend(
                name, 0, string.Empty, 1, string.Empty, true, false);
            int index = GetIndex(name, _recentContacts);
            if (index != -1)
            {
                _recentContacts.RemoveAt(index);
            }
            int listNum = _recentContacts.Count;
            if (listNum >= 10)
            {
                _recentContacts.RemoveAt(listNum -1);
            }
            _recentContacts.Insert(0, recent);
            RefreshUIList();

            // The whole list is rewritten after every addition, so the file always mirrors memory.
            WriteRecentContactsToFile();
        }

        /// <summary>
        /// Sends GUID 0, so the add is identified by name alone.
        /// </summary>
        public void AddFriend(string name)
        {
            SendOp(0, name, (byte)RelationOp.RELATION_OP_ADD);
        }

        /// <summary>
        /// Builds the per-character path persistentDataPath//&lt;master name&gt;//recentContacts,
        /// so each character has its own file. WriteRecentContactsToFile relies on the "//"
        /// separators to find the directory.
        /// </summary>
        private string RecentContactsPath
        {
            get
            {
                Player master = CharacterManager.Instance.MasterPlayer();
                return Application.persistentDataPath + "//" + master.Name + "//recentContacts";
            }        
        }
        
        /// <summary>
        /// Reads one name per line and appends each as a name-only entry. Any I/O or path exception
        /// is logged as a warning and leaves the entries added so far.
        /// </summary>
        private void ReadRecentContactsFromFile()
        {
            string[] contacts = null;
            try
            {
                if (File.Exists(RecentContactsPath))
                {
                    contacts = File.ReadAllLines(RecentContactsPath);
                    foreach (string con in contacts)
                    {
                        _recentContacts.Add(new PlayerInfoFriend(con, 0, string.Empty, 1, string.Empty, true, false));
                    }
                }                
            }
            catch (Exception ex)
            {
                Debug.LogWarning("ReadRecentContactsToFile:" + ex.ToString());
            }
            
        }
        /// <summary>
        /// Works in two phases. Failing to create the directory or open the file is logged as an
        /// error and nothing is written. A failure while writing is logged as a warning, and the
        /// stream is still closed in finally.
        /// </summary>
        private void WriteRecentContactsToFile()
        {
            StreamWriter sw = null;
            string recentPath = RecentContactsPath;
            try
            {
                // Cuts the path at its last "//": P//<name>//recentContacts gives the directory
                // P//<name>//.
                string dir = recentPath.Substring(0, recentPath.LastIndexOf("//")) + "//";
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                // append is false, so each write replaces the file instead of adding to it.
                sw = new StreamWriter(recentPath, false);
            }
            catch (Exception ex)
            {
                Debug.LogError("WriteRecentContactsToFile:" + ex.ToString());
                return;
            }

            try
            {
                foreach (PlayerInfoFriend con in _recentContacts)
                {
                    sw.WriteLine(con.Name);
                }
            }
            catch (Exception ex)
            {
                Debug.LogWarning("WriteRecentContactsToFile:" + ex.ToString());
            }
            finally
            {
                sw.Close();
            }
        }
        
        public void Update()
        { 
            
        }

        /// <summary>
        /// Matches each incoming GameFriend by GUID. A remove update deletes the match; any other
        /// update replaces it with the new entry. An entry whose GUID is absent is inserted at the
        /// front whatever updateType is, and only friend-list inserts (listType 0) show the
        /// added-friend notice. One refresh follows the loop.
        /// </summary>
        public void UpdateList(byte listType, byte updateType, GameFriend[] players, List<PlayerInfoFriend> list)
        {
            foreach (GameFriend player in players)
            {
                // The entry is built before the lookup, so it is created even when the update
                // removes the match.
                PlayerInfoFriend p = CreateFriend(player);

                int index = GetIndex(player.m_dwGUID, list);
                if (index != -1)
                {
                    if (updateType == (byte)FriendUpdateType.FriendListUpdateRemove)
                    { 
                        list.RemoveAt(index);
                    }
                    else
                        list[index] = p;
                }
                else 
                {
                    list.Insert(0, p);
                    
                    // notify
                    if (listType == 0)
                    {
                        string name = Localization.GetString("relationship_addfriend_success");
                        Notify(name, p.Name);
                    }
                }
            }
            RefreshUIList();
        }

        /// <summary>
        /// Does nothing while the relationship UI does not exist. Otherwise it sends the list for
        /// the current view; an unknown view gets an empty list. Nearby players use their own event
        /// and are never sent here.
        /// </summary>
        public void RefreshUIList(bool resetPositon = false)
        {
            if (RelationshipUI.Instance == null)
            { return; }

            List<PlayerInfoFriend> list = null;

            switch (RelationshipUI.Instance.currentView)
            { 
                case RelationshipUI.ViewType.Friends:
                    list = _friends;
                    break;
                case RelationshipUI.ViewType.Enemies:
                    list = _enemies;
                    break;
                case RelationshipUI.ViewType.Blacklist:
                    list = _blacklist;
                    break;
                case RelationshipUI.ViewType.RecentContacts:
                    list = _recentContacts;
                    break;
                default:
                    list = new List<PlayerInfoFriend>();
                    break;
            }

            if (RefreshListEventHandler != null)
                RefreshListEventHandler(list, resetPositon);
            
        }

        /// <summary>
        /// Uses exact, case-sensitive name equality through GetIndex.
        /// </summary>
        public bool CheckBlacklist(string name)
        {
            if (GetIndex(name, _blacklist) != -1)
                return true;
            return false;
        }
        /// <summary>
        /// create player object
        /// </summary>
        /// <param name="friendInfo"></param>
        /// <returns></returns>
        public Player CreatePlayer(CMD_RELATION_QUERY_FRIENDSC friendInfo)
        {
            // The army level comes from role attribute slot 46 when the length check passes;
            // otherwise it stays 0.
            int ArmyLev = 0;
            if (friendInfo.m_stMasterData.m_awRoleAttr_arraylen >= 46)
            {
                ArmyLev = (int)friendInfo.m_stMasterData.m_awRoleAttr[46];
            }
            int modelID = 0;
            // The army rank row for that level supplies the model id; a missing row leaves the id
            // at 0.
            ArmyRankData data = ArmyRankDataManager.Instance.GetData((short)ArmyLev);
            if (data != null)
            {
                modelID = data.malefsPrefab;
            }
            // Instantiates the master template at the origin. The returned Player's GameObject
            // belongs to the caller, which here is the player window.
            GameObject oPlayer = (GameObject)GameObject.Instantiate(ResourceMgr.Load("Prefabs/Template/MasterPrefab"),
                                                                Vector3.zero, Quaternion.identity);
            Player playerClone = (Player)oPlayer.GetComponent(typeof(Player));
            playerClone.MiracleWingId = friendInfo.m_bMiracleWingID;

            playerClone.Initialize(friendInfo.m_stMasterData, modelID);
            playerClone.WearContainer.SetObjects(friendInfo.m_stMasterWear.m_astWear, 
                          friendInfo.m_stMasterWear.m_astWear_arraylen);
            // The GameObject is named after the decoded player name.
            string name = ConvertToString(friendInfo.m_stMasterData.m_szName);
            playerClone.Name = name;
            oPlayer.name = playerClone.Name;

            CharacterManager.Instance.setMeleeWeaponTrail(oPlayer, false);
            return playerClone;
        }

        /// <summary>
        /// The buddy object comes from CharacterManager, and the returned Player then gets the wear
        /// list from the same reply.
        /// </summary>
        public Player CreatePlayerBuddy(RoleBase dynamicInfo, FriendWearInfo wearing)
        {
            GameObject buddyClone = CharacterManager.Instance.CreateBuddy(dynamicInfo);

            Player player = buddyClone.GetComponent<Player>();
            player.WearContainer.SetObjects(wearing.m_astWear, wearing.m_astWear_arraylen);
            return player;
        }

        /// <summary>
        /// Copies name, id, level, army group and rank from the nearby record, converting numeric
        /// fields to int.
        /// </summary>
        public PlayerInfoNearby CreatePlayerNearby(FriendNearby player)
        {
            PlayerInfoNearby p = new PlayerInfoNearby(
                ConvertToString(player.m_szName), (int)player.m_dwBaseID,(int)player.m_nLevel,
                ConvertToString(player.m_szArmyGroup), (int)player.m_dwRank);

            return p;
        }

        /// <summary>
        /// Sets only name and GUID. Level, profession, mood and the flags keep the constructor
        /// arguments, with online set to true.
        /// </summary>
        public PlayerInfoFriend CreateBrief(GameFriendBrief friend)
        {
            PlayerInfoFriend p = new PlayerInfoFriend(string.Empty, 0, string.Empty, 1, string.Empty, true, false);
            p.Name = ConvertToString(friend.m_szName);
            p.GUID = friend.m_dwGUID;
            return p;
        }

        public PlayerInfoFriend CreateFriend(GameFriend player)
        {
            PlayerInfoFriend p = new PlayerInfoFriend(string.Empty, 0, string.Empty, 1, string.Empty, true, false);
            p.GUID = player.m_dwGUID;
            p.Name = ConvertToString(player.m_szName);
            p.Level = (int)player.m_nLevel;
            p.Army = ConvertToString(player.m_szArmyGroup);
            // m_cJob is 1-based into OcupationName, and 0 gives an empty profession. For example,
            // m_cJob 3 reads OcupationName[2] and localizes it.
            p.Profession = player.m_cJob > 0 ? Localization.GetString(GameDefines.OcupationName[player.m_cJob - 1]) : string.Empty;
            p.Mood = ConvertToString(player.m_szMood);
            // Both flags use nonzero-is-true conversion.
            p.Online = Convert.ToBoolean(player.m_cOnline);
            p.InList = Convert.ToBoolean(player.m_cAddedByHer);
            return p;
        }

        /// <summary>
        /// Linear search that returns the first matching name, or -1 when none matches or the list
        /// is empty. The name overload serves recent contacts and the blacklist.
        /// </summary>
        public static int GetIndex(string key, List<PlayerInfoFriend> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (key == list[i].Name)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// The GUID overload serves server updates. Recent contacts always carry GUID 0, so a GUID
        /// search there would match the first one.
        /// </summary>
        public static int GetIndex(uint GUID, List<PlayerInfoFriend> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (GUID == list[i].GUID)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// The name is optional and defaults to null.
        /// </summary>
        private void Notify(string msg, string name = null)
        {
            UIMsgCenter.SystemNotify(msg, true, name);
        }

        /// <summary>
        /// Null input gives null, not an empty string. Decoding is UTF-8, and any zero bytes in a
        /// fixed-size field remain as '\0' characters in the result.
        /// </summary>
        public string ConvertToString(byte[] bytes)
        {
            string result = null;
            if (bytes != null)
            {
                result =System.Text.Encoding.UTF8.GetString(bytes);
            }
            return result;
        }

        /// <summary>
        /// Null or empty input gives null, so callers that need a length use ?? new byte[0]. The
        /// result length is the UTF-8 byte count, so a non-ASCII name can be longer than
        /// str.Length, and the arraylen fields use that byte count.
        /// </summary>
        public byte[] ConvertToBytes(string str)
        {
            byte[] bytes = null;
            if (!string.IsNullOrEmpty(str))
            {
                bytes = new byte[str.Length];
                bytes = System.Text.Encoding.UTF8.GetBytes(str);
            }
            return bytes;
        }
    }
}
