/*
 * Client-side gang manager: it keeps a reputation-ranked list of all gangs, builds gang requests
 * (create, join, leave or expel, transfer, promote, donate, modify, distribute, invite) from the
 * current master player, and handles the server's replies. Construction registers a reply handler
 * for each gang reply on the main connection and asks for the full list; Dispose unregisters the
 * same handlers. The list arrives in batches that OnList appends and re-ranks, and OnListEnd then
 * resolves the player's gang, fills the buff entries and raises the list event. Replies to leave,
 * transfer, promote and join-accept subscribe an open view's callback to RefreshAGInfoEvent and
 * then request fresh gang info. OnInfo swaps that gang's cached entry, fires the event and
 * unsubscribes those callbacks again. CurrentAGInfo is shared state that most lookups overwrite.
 */
namespace Assets.GameLogic.GameModules.ArmyGroupModule
{
    using Assets.Core;
    using Assets.Core.DataManager;
    using Assets.Core.Network;
    using Assets.GameLogic.Data;
    using Assets.GameLogic.GameModules.CharacterModule;
    using Assets.GameLogic.GameModules.GameOnlineModule;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using UnityEngine;
    using CProto;
    using System.Linq;

    /// <summary>
    /// 帮会管理器
    /// </summary>
    public class ArmyGroupManager : IDisposable
    {
        /// <summary>
        /// Resolves through Module&lt;ArmyGroupManager&gt;, the same accessor that
        /// SendTransferRequest, SendPromoteRequest and the buff-name methods use, so every path
        /// reaches a single shared manager.
        /// </summary>
        public static ArmyGroupManager Instance { get { return Assets.Core.Module<ArmyGroupManager>.Instance; } }
        #region MemberVariables
        /// <summary>
        /// Player whose gang ID, role ID, name and attributes fill every outgoing request: the master of
        /// the moment, as the temporary role's first battle replaces the master this module was made with.
        /// </summary>
        private Player _master { get { return Module<CharacterManager>.Instance.MasterPlayer(); } }                    //玩家实体
        /// <summary>
        /// Holds the gang found by the most recent lookup, not always the player's own. GetAGInfo
        /// overwrites it on a match, and OnWelfareBuff, GetAGRoleData, RemoveRole and the transfer
        /// and promote senders reassign it. A join request can therefore leave it pointing at the
        /// gang applied to.
        /// </summary>
        public ArmyGroupInfo CurrentAGInfo;        //当前帮会信息
        /// <summary>
        /// All known gangs, sorted by descending reputation. SendListRequest clears it, OnList
        /// batches refill it, and ChangeAGList swaps single entries. Dispose sets it to null, and
        /// GetAGInfo checks for that.
        /// </summary>
        public List<ArmyGroupInfo> AGInfos = new List<ArmyGroupInfo>();     //帮会信息数据
        /// <summary>
        /// These three fields are set together by OnInvite from the last invitation received and
        /// passed on to SystemMessageView.HintInvite.
        /// </summary>
        public int InviteID;                       //邀请玩家信息
        public int InvitedID;                      //被邀请玩家
        public int InviteAGID;
        public bool OpenAGList { get; set; }
        /// <summary>
        /// Buff entries with ids 1 to 10, stored at indices 0 to 9. It is empty until OnWelfareBuff
        /// finds the player's gang in the list. GetNextBuff, GetQuestBuff and GetKillBuff index
        /// into it directly.
        /// </summary>
        public List<GangBuffData> BuffDatas = new List<GangBuffData>();          //BUFF数据
        /// <summary>
        /// Loaded once in the constructor, so its entries are available before any list-end reply
        /// calls OnWelfareBuff.
        /// </summary>
        private DataManager<GangBuffData> _GangBuffDataMgr = new DataManager<GangBuffData>();
        public event RefreshAGListEventHandler RefreshAGListEvent;               // 全局帮会列表刷新
        /// <summary>
        /// The constructor subscribes SendListRequest to this event, so FireRefreshMemberListEvent
        /// reloads the whole gang list from the server.
        /// </summary>
        public event RefreshMemberListEventHandler RefreshAGChangeEvent;         // 帮会信息变化时（添加删除成员）刷新
        public event RefreshJoinListEventHandler RefreshJoinListEvent;            // 加入列表信息变化时刷新
        /// <summary>
        /// Used as a one-shot hook. Reply handlers add an open view's callback before RefreshInfo,
        /// and OnInfo fires the event and then removes those callbacks.
        /// </summary>
        public event RefreshAGInfoEventHandler RefreshAGInfoEvent;
        public event RefreshAGBuffEventHandler RefreshAGBuffEvent;

        #endregion

        #region Method

        #region Private
        /// <summary>
        /// 构造
        /// </summary>
        private ArmyGroupManager()
        {
            // Thirteen reply handlers are registered here, and Dispose unregisters exactly the
            // same thirteen, so the two lists must be kept in step when a reply is added.
            GameOnlineManager.MainConnection.RegisterMsg((int)CON_SSIDDEF.CMD_SSID_GANG_LISTSC, OnList);
            GameOnlineManager.MainConnection.RegisterMsg((int)CON_SSIDDEF.CMD_SSID_GANG_CREATESC, OnCreate);
            GameOnlineManager.MainConnection.RegisterMsg((int)CON_SSIDDEF.CMD_SSID_GANG_LEAVESC, OnLeave);
            GameOnlineManager.MainConnection.RegisterMsg((int)CON_SSIDDEF.CMD_SSID_GANG_TRANSFERSC, OnTransfer);
            GameOnlineManager.MainConnection.RegisterMsg((int)CON_SSIDDEF.CMD_SSID_GANG_PROMOTESC, OnPromote);
            GameOnlineManager.MainConnection.RegisterMsg((int)CON_SSIDDEF.CMD_SSID_GANG_DONATESC, OnDonate);
            GameOnlineManager.MainConnection.RegisterMsg((int)CON_SSIDDEF.CMD_SSID_GANG_INFOSC, OnInfo);
            GameOnlineManager.MainConnection.RegisterMsg((int)CON_SSIDDEF.CMD_SSID_GANG_JOIN_ACCEPTSC, OnAgreeJoin);
            GameOnlineManager.MainConnection.RegisterMsg((int)CON_SSIDDEF.CMD_SSID_GANG_MODIFYSC, OnModify);
            GameOnlineManager.MainConnection.RegisterMsg((int)CON_SSIDDEF.CMD_SSID_GANG_INVITESC, OnInvite);
            GameOnlineManager.MainConnection.RegisterMsg((int)CON_SSIDDEF.CMD_SSID_GANG_INVITE_RSPSC, OnInviteResult);
            GameOnlineManager.MainConnection.RegisterMsg((int)CON_SSIDDEF.CMD_SSID_GANG_DISTRIBUTIONSC, OnBagDistribute);
            GameOnlineManager.MainConnection.RegisterMsg((int)CON_SSIDDEF.CMD_SSID_GANG_LIST_ENDSC, OnListEnd);

            // Must run before the first list-end reply, because OnWelfareBuff reads entries 1 to
            // 10 from this manager.
            _GangBuffDataMgr.Load("Data/GangBuffData");
            // Routes member-change notifications into a full list reload instead of a partial
            // update.
            RefreshAGChangeEvent += new RefreshMemberListEventHandler(SendListRequest);
            this.OpenAGList = false;
            // Asks for the list at construction, so the master player must already exist when the
            // manager is created.
            SendListRequest();
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            // Each handler registered in the constructor is removed here, so no reply reaches a
            // disposed manager.
            GameOnlineManager.MainConnection.UnregisterMsg((int)CON_SSIDDEF.CMD_SSID_GANG_LISTSC, OnList);
            GameOnlineManager.MainConnection.UnregisterMsg((int)CON_SSIDDEF.CMD_SSID_GANG_CREATESC, OnCreate);
            GameOnlineManager.MainConnection.UnregisterMsg((int)CON_SSIDDEF.CMD_SSID_GANG_LEAVESC, OnLeave);
            GameOnlineManager.MainConnection.UnregisterMsg((int)CON_SSIDDEF.CMD_SSID_GANG_TRANSFERSC, OnTransfer);
            GameOnlineManager.MainConnection.UnregisterMsg((int)CON_SSIDDEF.CMD_SSID_GANG_PROMOTESC, OnPromote);
            GameOnlineManager.MainConnection.UnregisterMsg((int)CON_SSIDDEF.CMD_SSID_GANG_DONATESC, OnDonate);
            GameOnlineManager.MainConnection.UnregisterMsg((int)CON_SSIDDEF.CMD_SSID_GANG_INFOSC, OnInfo);
            GameOnlineManager.MainConnection.UnregisterMsg((int)CON_SSIDDEF.CMD_SSID_GANG_JOIN_ACCEPTSC, OnAgreeJoin);
            GameOnlineManager.MainConnection.UnregisterMsg((int)CON_SSIDDEF.CMD_SSID_GANG_MODIFYSC, OnModify);
            GameOnlineManager.MainConnection.UnregisterMsg((int)CON_SSIDDEF.CMD_SSID_GANG_INVITESC, OnInvite);
            GameOnlineManager.MainConnection.UnregisterMsg((int)CON_SSIDDEF.CMD_SSID_GANG_INVITE_RSPSC, OnInviteResult);
            GameOnlineManager.MainConnection.UnregisterMsg((int)CON_SSIDDEF.CMD_SSID_GANG_DISTRIBUTIONSC, OnBagDistribute);
            GameOnlineManager.MainConnection.UnregisterMsg((int)CON_SSIDDEF.CMD_SSID_GANG_LIST_ENDSC, OnListEnd);

            // After this, GetAGInfo returns null because of its null check, while SendListRequest
            // and MakeAGList use the list without one.
            AGInfos.Clear();
            AGInfos = null;

        }

        /// <summary>
        /// 发送帮会列表信息请求 18000
        /// </summary>
        public void SendListRequest()
        {
            // Clearing first lets the LISTSC batches that follow rebuild the list from empty.
            // Without it, every reload would duplicate every gang.
            AGInfos.Clear();
            Debug.Log("send update");
            CMD_SSID_GANG_LISTCS msg = new CMD_SSID_GANG_LISTCS();
            // The master's role database ID identifies the requester. The same value appears as
            // the role ID in leave, donate and distribute requests.
            uint roleID = _master.GetRoleDBID();
            msg.m_dwId = roleID;
            msg.Cmd = (int)CON_SSIDDEF.CMD_SSID_GANG_LISTCS;
            GameOnlineManager.MainConnection.SendMsg(msg);

            // Asks the UI message center to wait for the list reply that OnList handles.
            UIMsgCenter.WaitForNetMsg((int)CON_SSIDDEF.CMD_SSID_GANG_LISTSC, 1.5f, 20);
        }

        /// <summary>
        /// 处理帮会列表信息回应 18100
        /// </summary>
        private void
            OnList(ref byte[] data, int msgLen)
        {

            // A single list may arrive as several LISTSC messages. Each one only appends;
            // OnListEnd marks the end of the whole list.
            CMD_SSID_GANG_LISTSC msg = new CMD_SSID_GANG_LISTSC();
            msg.Decode(ref data, 0, msgLen);
            // An empty batch adds nothing, and the list keeps whatever earlier batches brought.
            if (msg.m_stGangList_arraylen > 0)
            {
                foreach (GangBriefData item in msg.m_stGangList)
                {
                    // Null entries in a batch are skipped instead of being turned into gangs.
                    if (item != null)
                    {
                        MakeAGList(item);
                    }
                }
            }
        }

        private void
            OnListEnd(ref byte[] data, int msgLen)
        {

            CMD_SSID_GANG_LIST_ENDSC msg = new CMD_SSID_GANG_LIST_ENDSC();
            msg.Decode(ref data, 0, msgLen);
            // The player's gang is in the full list now (founded, joined or at login), so its buffs are filled.
            OnWelfareBuff();
            FireRefreshAGListEvent();
        }

        private void MakeAGList(GangBriefData data)
        {
            // Names and texts come as UTF-8 bytes. ConvertToString returns null for a null array,
            // so an absent field becomes a null string rather than an empty one.
            string AGName = ConvertToString(data.m_szGangName);
            string leader = ConvertToString(data.m_szLeaderName);
            string declaration = ConvertToString(data.m_szDeclaration);
            string notice = ConvertToString(data.m_szAnnouncement);
            ArmyGroupInfo AGInfo = new ArmyGroupInfo(data.m_dwFounderId, data.m_dwFlagId, data.m_dwFlagColor, data.m_dwLvl, AGName, leader,
                                            declaration, notice, data.m_dwAreaCnt, data.m_dwDaDi, data.m_dwJulong, data.m_dwReputation, data.m_dwRoleList, data.m_dwJoinList);           
            // Re-ranks after every append, so AGRank values stay consistent even while batches are
            // still arriving.
            AGInfos.Add(AGInfo);
            RankingAG(AGInfos);
        }

        private void RankingAG(List<ArmyGroupInfo> arr)
        {

            // Bubble sort by descending reputation. flag records a pass with no swaps, and that
            // ends the loop early. For example, reputations 5, 9, 7 become 9, 5, 7 and then 9, 7,
            // 5 in the first pass; the second pass makes no swap, so the sort stops.
            int i, j;
            ArmyGroupInfo tempInfo = null;
            bool flag = false;
            for (j = 1; j < arr.Count && !flag; j++)
            {
                flag = true;
                for (i = 0; i < arr.Count - j; i++)
                {
                    // The strict comparison swaps only when the right gang has more reputation, so
                    // gangs with equal reputation keep their arrival order.
                    if (arr[i].Reputation < arr[i + 1].Reputation)
                    {
                        flag = false;
                        tempInfo = arr[i];
                        arr[i] = arr[i + 1];
                        arr[i + 1] = tempInfo;
                    }
                }
            }
            // The rank is the 1-based position after sorting. In the example above the gangs with
            // 9, 7 and 5 get ranks 1, 2 and 3. It reads AGInfos even though the sort worked on
            // arr, which MakeAGList passes as that same list.
            foreach (ArmyGroupInfo item in AGInfos)
            {
                if (item != null)
                {
                    item.AGRank = AGInfos.IndexOf(item) + 1;
                }
            }
        }

        /// <summary>
        /// Fills BuffDatas only when the player's gang is in the loaded list; each full list (OnListEnd)
        /// calls it, so a role's buffs are there once it is in a gang.
        /// </summary>
        public void OnWelfareBuff()
        {
            // Cleared on every call, so when the player has no gang, or the gang is not in the
            // list, BuffDatas stays empty and no buff event is raised.
            BuffDatas.Clear();
            int id = (int)_master.GetAttribute(CONSTANT.LIFEATT_GANG_ID);
            // Goes through GetAGInfo, which also updates CurrentAGInfo. A gang ID of 0 matches no
            // gang and gives null.
            CurrentAGInfo = GetAGInfo(id);
            if (CurrentAGInfo != null)
            {
                // Entry ids 1 to 10 go to indices 0 to 9, so index i always holds id i+1. The
                // buff-name methods depend on this offset. A missing id still adds a null slot,
                // which keeps the later indices aligned.
                for (int i = 0; i < 10; i++)
                {
                    GangBuffData buffData = _GangBuffDataMgr.GetData((short)(i + 1)) as GangBuffData;
                    BuffDatas.Add(buffData);
                }
                // Listeners receive the same list object that BuffDatas refers to.
                FireRefreshAGBuffEvent(BuffDatas);
            }
        }

        /// <summary>
        /// 发送创建帮会信息请求 18001
        /// </summary>
        public void SendCreateRequest(int flagID, int colorIndex, string agName, string declaration)
        {
            CMD_SSID_GANG_CREATECS msg = new CMD_SSID_GANG_CREATECS();
            msg.m_dwFlagId = flagID;
            msg.m_dwFlagColor = colorIndex;
            // The founder is sent with role type 2, while SendJoinRequest sends the applicant with
            // role type 0.
            msg.m_dwFounder = AssembleRoleData(2);
            msg.m_szGangName = ConvertToBytes(agName);
            msg.m_szGangName_arraylen = (Int16)msg.m_szGangName.Length;
            // A non-empty declaration is sent with its UTF-8 byte length. Otherwise the declared
            // length is 0.
            if (!string.IsNullOrEmpty(declaration))
            {
                msg.m_szDeclaration = ConvertToBytes(declaration);
                msg.m_szDeclaration_arraylen = (Int16)msg.m_szDeclaration.Length;
            }
            else
            {
                msg.m_szDeclaration = System.Text.Encoding.UTF8.GetBytes(declaration);
                msg.m_szDeclaration_arraylen = 0;
            }
            msg.Cmd = (int)CON_SSIDDEF.CMD_SSID_GANG_CREATECS;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }

        /// <summary>
        /// 处理创建帮会信息回应
        /// </summary>
        private void
            OnCreate(ref byte[] data, int msgLen)
        {

            CMD_SSID_GANG_CREATESC msg = new CMD_SSID_GANG_CREATESC();
            msg.Decode(ref data, 0, msgLen);
            // Success needs both result 0 and a nonzero founder ID in the returned gang. Results
            // 1, 2 and 3 each show their own notice, and any other result shows nothing.
            if (msg.m_dwResult == 0 && msg.m_stGang.m_dwFounderId != 0)
            {
                UIMsgCenter.Notify(Localization.GetString("armygroup_create_success"));
                MainUI.Instance.ShowUIBlock("ArmyGroupInfo", false);
                MainUI.Instance.ShowUIBlock("ArmyGroupUI", true);
            }
            else if (msg.m_dwResult == 1)
            {
                UIMsgCenter.Notify(Localization.GetString("armygroup_create_dirty"));
            }
            else if (msg.m_dwResult == 2)
            {
                UIMsgCenter.Notify(Localization.GetString("armygroup_create_repeat"));
            }
            else if (msg.m_dwResult == 3)
            {
                UIMsgCenter.Notify(Localization.GetString("armygroup_create_cd"));
            }
        }

        /// <summary>
        /// 发送退出帮会信息请求 18003
        /// </summary>
        public void SendLeaveRequest(uint roleID)
        {
            Debug.Log("send update");
            // The same message covers leaving and expelling: the gang comes from the master, and
            // the role ID decides who leaves. OnLeave tells the two cases apart by comparing that
            // role ID with the master's.
            CMD_SSID_GANG_LEAVECS msg = new CMD_SSID_GANG_LEAVECS();
            msg.m_dwGangId = _master.GetAttribute(CONSTANT.LIFEATT_GANG_ID);
            msg.m_dwRoleId = roleID;
            msg.Cmd = (int)CON_SSIDDEF.CMD_SSID_GANG_LEAVECS;
            GameOnlineManager.MainConnection.SendMsg(msg);

            UIMsgCenter.WaitForNetMsg((int)CON_SSIDDEF.CMD_SSID_GANG_LEAVESC, 1.5f, 20);
        }

        /// <summary>
        /// 处理退出帮会信息回应
        /// </summary>
        private void
            OnLeave(ref byte[] data, int msgLen)
        {

            CMD_SSID_GANG_LEAVESC msg = new CMD_SSID_GANG_LEAVESC();
            msg.Decode(ref data, 0, msgLen);
            if (msg.m_dwResult == 0)
            {
                // Another member's ID means someone was expelled. The master's own ID means the
                // master left.
                if (msg.m_dwRoleId != _master.GetRoleDBID())
                {
                    // Reads the name from the cached member list of the master's gang. The refresh
                    // comes afterwards, so the expelled role is still in the cache at this point.
                    GangRole role = GetAGRoleData((int)msg.m_dwRoleId);
                    string roleName = ConvertToString(role.m_szRoleName);
                  
                    // The member view's callback is hooked only while the view is open. OnInfo
                    // calls it once the fresh gang info arrives and then unhooks it.
                    if (ArmyGroupUIView.Instance != null && ArmyGroupUIView.Instance.Opened())
                    {
                        RefreshAGInfoEvent += new RefreshAGInfoEventHandler(ArmyGroupUIView.Instance.OpenAGMemberInfo);
                    }
                    UIMsgCenter.Notify(string.Format(Localization.GetString("armygroup_expel_success"), roleName));
                    RefreshInfo();
                }
                else
                {
                    // After leaving, the gang UI block is hidden.
                    UIMsgCenter.Notify(Localization.GetString("armygroup_cancel_tips"));
                    MainUI.Instance.ShowUIBlock("ArmyGroupUI", false);
                }
              
            }
        }

        /// <summary>
        /// 发送转移帮主信息请求 18004
        /// </summary>
        public void SendTransferRequest(uint roleID)
        {
            Debug.Log("send update");
            CMD_SSID_GANG_TRANSFERCS msg = new CMD_SSID_GANG_TRANSFERCS();
            uint oldID = _master.GetRoleDBID();
            int gangID = (int)_master.GetAttribute(CONSTANT.LIFEATT_GANG_ID);
            // Looks up the gang in the cached list, so CurrentAGInfo.ID below needs the player's
            // gang to be in AGInfos.
            CurrentAGInfo = Module<ArmyGroupManager>.Instance.GetAGInfo(gangID);
            msg.m_dwGangId = (uint)CurrentAGInfo.ID;
            msg.m_dwOldRoleId = oldID;
            msg.m_dwNewRoleId = roleID;
            msg.Cmd = (int)CON_SSIDDEF.CMD_SSID_GANG_TRANSFERCS;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }

        /// <summary>
        /// 处理转移帮主信息回应
        /// </summary>
        private void
            OnTransfer(ref byte[] data, int msgLen)
        {

            CMD_SSID_GANG_TRANSFERSC msg = new CMD_SSID_GANG_TRANSFERSC();
            msg.Decode(ref data, 0, msgLen);
            if (msg.m_dwResult == 0)
            {
                // Same one-shot hook as in OnLeave: the open member view redraws when
                // RefreshInfo's reply comes in.
                if (ArmyGroupUIView.Instance != null && ArmyGroupUIView.Instance.Opened())
                {
                    RefreshAGInfoEvent += new RefreshAGInfoEventHandler(ArmyGroupUIView.Instance.OpenAGMemberInfo);
                }
                RefreshInfo();
              
            }
        }

        /// <summary>
        /// 发送职务变更信息请求 18006
        /// </summary>
        public void SendPromoteRequest(uint roleID, int roleType)
        {
            Debug.Log("send update");
            CMD_SSID_GANG_PROMOTECS msg = new CMD_SSID_GANG_PROMOTECS();
            int gangID = (int)_master.GetAttribute(CONSTANT.LIFEATT_GANG_ID);
            CurrentAGInfo = Module<ArmyGroupManager>.Instance.GetAGInfo(gangID);
            msg.m_dwGangId = (uint)CurrentAGInfo.ID;
            msg.m_dwRoleId = roleID;
            msg.m_dwRoleType = roleType;
            msg.Cmd = (int)CON_SSIDDEF.CMD_SSID_GANG_PROMOTECS;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }

        /// <summary>
        /// 处理职务变更信息回应
        /// </summary>
        private void
            OnPromote(ref byte[] data, int msgLen)
        {

            CMD_SSID_GANG_PROMOTESC msg = new CMD_SSID_GANG_PROMOTESC();
            msg.Decode(ref data, 0, msgLen);
            // Result 0 refreshes the gang and result 2 shows a failure notice. Any other result is
            // not reported.
            if (msg.m_dwResult == 0)
            {
                if (ArmyGroupUIView.Instance != null && ArmyGroupUIView.Instance.Opened())
                {
                    RefreshAGInfoEvent += new RefreshAGInfoEventHandler(ArmyGroupUIView.Instance.OpenAGMemberInfo);
                }
                RefreshInfo();
            }
            else if (msg.m_dwResult == 2)
            {
                UIMsgCenter.Notify(Localization.GetString("armygroup_promote_false"));
            }
        }

        /// <summary>
        /// 改变角色职务
        /// </summary>
        private void ChangeRoleType()
        {

        }

        /// <summary>
        /// 发送申请加入帮会信息请求 18002
        /// </summary>
        public void SendJoinRequest(uint agID)
        {
            Debug.Log("send update");
            CMD_SSID_GANG_JOINCS msg = new CMD_SSID_GANG_JOINCS();
            msg.m_dwGangId = agID;
            // The applicant's own role data goes with the request, with role type 0.
            msg.m_dwRoleInfo = AssembleRoleData(0);
            msg.Cmd = (int)CON_SSIDDEF.CMD_SSID_GANG_JOINCS;
            GameOnlineManager.MainConnection.SendMsg(msg);
            // The notice is shown as soon as the request is sent, not after the reply. GetAGInfo
            // also points CurrentAGInfo at the target gang.
            UIMsgCenter.Notify(string.Format(Localization.GetString("armygroup_apply_send"),GetAGInfo((int)agID).AGName));
        }

        /// <summary>
        /// 发送同意申请加入信息请求 18005
        /// </summary>
        public void SendAgreeJoin(uint roleID, bool isAgree)
        {
            CMD_SSID_GANG_JOIN_ACCEPTCS msg = new CMD_SSID_GANG_JOIN_ACCEPTCS();
            msg.m_dwGangId = _master.GetAttribute(CONSTANT.LIFEATT_GANG_ID);
            msg.m_dwRoleId = roleID;
            // true maps to 1 and false to 0, which are the two values OnAgreeJoin tests in the
            // reply.
            msg.m_dwAccept = (UInt32)(isAgree ? 1 : 0);
            msg.Cmd = (int)CON_SSIDDEF.CMD_SSID_GANG_JOIN_ACCEPTCS;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }

        /// <summary>
        /// 处理申请加入信息回应
        /// </summary>
        private void
            OnAgreeJoin(ref byte[] data, int msgLen)
        {

            CMD_SSID_GANG_JOIN_ACCEPTSC msg = new CMD_SSID_GANG_JOIN_ACCEPTSC();
            msg.Decode(ref data, 0, msgLen);
            // For an acceptance, results 0, 1 and 2 choose success, already in a gang, or gang
            // full. An accept value of 0 reports the refusal.
            if (msg.m_dwAccept == 1)
            {
                if (msg.m_dwResult == 0)
                {
                    UIMsgCenter.Notify(Localization.GetString("armygroup_agree_success"));
                }
                else if (msg.m_dwResult == 1)
                {
                    UIMsgCenter.Notify(Localization.GetString("armygroup_join_have"));
                    
                }
                else if(msg.m_dwResult == 2)
                {
                    UIMsgCenter.Notify(Localization.GetString("armygroup_join_full"));
                }
            }
            else if (msg.m_dwAccept == 0)
            {
                UIMsgCenter.Notify(Localization.GetString("armygroup_agree_false"));
            }
             // Whatever the outcome, the open application view is hooked and the gang info is
             // refreshed, so the applicant list redraws either way.
             if (ApplyForView.Instance != null && ApplyForView.Instance.Opened())
             {
                 RefreshAGInfoEvent += new RefreshAGInfoEventHandler(ApplyForView.Instance.RefreshList);
             }
             
            RefreshInfo();
        }

        /// <summary>
        /// 发送捐献定军山信息请求 18007
        /// </summary>
        public void SendDonate(int count)
        {
            CMD_SSID_GANG_DONATECS msg = new CMD_SSID_GANG_DONATECS();
            msg.m_dwGangId = _master.GetAttribute(CONSTANT.LIFEATT_GANG_ID);
            msg.m_dwRoleId = _master.GetRoleDBID();
            // The donated amount is sent as given.
            msg.m_dwJulonglin = count;
            msg.Cmd = (int)CON_SSIDDEF.CMD_SSID_GANG_DONATECS;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }

        /// <summary>
        /// 处理捐献定军山信息回应
        /// </summary>
        private void
            OnDonate(ref byte[] data, int msgLen)
        {

            CMD_SSID_GANG_DONATESC msg = new CMD_SSID_GANG_DONATESC();
            msg.Decode(ref data, 0, msgLen);
            if (msg.m_dwResult == 0)
            {
                UIMsgCenter.Notify(Localization.GetString("armygroup_donate_success"));
                // Only a success closes the contribution box. Any nonzero result shows a generic
                // failure notice.
                ContributionUIView.Instance.CloseBox();
            }
            else
            {
                UIMsgCenter.Notify(Localization.GetString("armygroup_donate_false"));
            }
        }

        /// <summary>
        /// 发送帮会信息请求 18008
        /// </summary>
        public void RefreshInfo()
        {
            CMD_SSID_GANG_INFOCS msg = new CMD_SSID_GANG_INFOCS();
            // The gang ID is the master's gang attribute, and the reply goes to OnInfo.
            msg.m_dwGangId = _master.GetAttribute(CONSTANT.LIFEATT_GANG_ID);
            msg.Cmd = (int)CON_SSIDDEF.CMD_SSID_GANG_INFOCS;
            GameOnlineManager.MainConnection.SendMsg(msg);
            UIMsgCenter.WaitForNetMsg((int)CON_SSIDDEF.CMD_SSID_GANG_INFOSC, 1.5f, 20);
        }

        /// <summary>
        /// 处理帮会信息回应
        /// </summary>
        private void
            OnInfo(ref byte[] data, int msgLen)
        {

            CMD_SSID_GANG_INFOSC msg = new CMD_SSID_GANG_INFOSC();
            msg.Decode(ref data, 0, msgLen);
            // Without a gang in the reply the cache is not touched, but the info event still fires
            // below.
            if (msg.m_stGang != null)
            {
                ChangeAGList(msg.m_stGang);
            }
            // The event fires before the unsubscriptions, so each callback hooked by a reply
            // handler runs exactly once here.
            FireRefreshAGInfoEvent();
            if (ArmyGroupUIView.Instance != null && ArmyGroupUIView.Instance.Opened()) 
            {
                // A new delegate built from the same instance and method compares equal to the one
                // added earlier, so -= removes the earlier subscription.
                RefreshAGInfoEvent -= new RefreshAGInfoEventHandler(ArmyGroupUIView.Instance.OpenAGMemberInfo);
            }
            if (ApplyForView.Instance != null && ApplyForView.Instance.Opened())
            {
                RefreshAGInfoEvent -= new RefreshAGInfoEventHandler(ApplyForView.Instance.RefreshList);
            }
            if (ArmyGroupBagView.Instance != null && ArmyGroupBagView.Instance.Opened())
            {
                RefreshAGInfoEvent -= new RefreshAGInfoEventHandler(ArmyGroupBagView.Instance.RefreshNameList);
            }
        }

        /// <summary>
        /// 发送修改信息请求 18009
        /// </summary>
        public void ModifyInfo(uint id, int flagID, int colorIndex,string agName,string declaration,string notice, int isModify)
        {
            CMD_SSID_GANG_MODIFYCS msg = new CMD_SSID_GANG_MODIFYCS();
            msg.m_dwGangId = id;
            msg.m_dwFlagId = flagID;
            msg.m_dwFlagColor = colorIndex;
            // isModify goes into the message's change flag.
            msg.m_dwChangeFlag = isModify;
            // The declaration and the notice follow the same rule: UTF-8 bytes with their length
            // when non-empty, and a length of 0 otherwise.
            if (!string.IsNullOrEmpty(declaration))
            {
                msg.m_szDeclaration = ConvertToBytes(declaration);
                msg.m_szDeclaration_arraylen = (Int16)msg.m_szDeclaration.Length;
            }
            else
            {
                msg.m_szDeclaration = System.Text.Encoding.UTF8.GetBytes(declaration);
                msg.m_szDeclaration_arraylen = 0;
            }
            if (!string.IsNullOrEmpty(notice))
            {
                msg.m_szAnnouncement = ConvertToBytes(notice);
                msg.m_szAnnouncement_arraylen = (Int16)msg.m_szAnnouncement.Length;
            }
            else    
            {
                msg.m_szAnnouncement = System.Text.Encoding.UTF8.GetBytes(notice);
                msg.m_szAnnouncement_arraylen = 0;
            }
            msg.Cmd = (int)CON_SSIDDEF.CMD_SSID_GANG_MODIFYCS;
            GameOnlineManager.MainConnection.SendMsg(msg); 

            UIMsgCenter.WaitForNetMsg((int)CON_SSIDDEF.CMD_SSID_GANG_MODIFYSC, 1.5f, 20);
        }
        /// <summary>
        /// 处理修改信息回应
        /// </summary>
        private void
            OnModify(ref byte[] data, int msgLen)
        {

            CMD_SSID_GANG_MODIFYSC msg = new CMD_SSID_GANG_MODIFYSC();
            msg.Decode(ref data, 0, msgLen);
            if (msg.m_dwResult == 0)
            {
                UIMsgCenter.Notify(Localization.GetString(string.Empty));
                // The UI switches back from the info block to the main gang block only while
                // AGInfoView exists.
                if (AGInfoView.Instance != null)
                {
                    MainUI.Instance.ShowUIBlock("ArmyGroupInfo", false);
                    MainUI.Instance.ShowUIBlock("ArmyGroupUI", true);
                }
            }
        }


        /// <summary>
        /// 发送分发玩家请求 
        /// </summary>
        public void DistributeBag(uint GangID, uint RoleID,int dadiCount) 
        {
            CMD_SSID_GANG_DISTRIBUTIONCS msg=new CMD_SSID_GANG_DISTRIBUTIONCS();
            // The master is sent as the sender (m_dwRoleId), and the target member and the amount
            // are sent with it.
            msg.m_dwDadi = dadiCount;
            msg.m_dwGangId = GangID;
            msg.m_dwDstRoleId = RoleID;
            msg.m_dwRoleId = _master.GetRoleDBID();
            msg.Cmd = (int)CON_SSIDDEF.CMD_SSID_GANG_DISTRIBUTIONCS;
            GameOnlineManager.MainConnection.SendMsg(msg);        
        
        }
        /// <summary>
        /// 处理分发大地回应
        /// </summary>
        public void OnBagDistribute(ref byte[] data, int msgLen) 
        {
            CMD_SSID_GANG_DISTRIBUTIONSC msg = new CMD_SSID_GANG_DISTRIBUTIONSC();
            msg.Decode(ref data, 0, msgLen);
            if (msg.m_dwResult == 0)
            {
                // The recipient's name comes from the cached member list. If the recipient is not
                // found there, a success gives neither a notice nor a refresh.
                GangRole role = GetAGRoleData((int)msg.m_dwDstRoleId);
                if (role != null)
                {
                    string roleName = ConvertToString(role.m_szRoleName);
                    UIMsgCenter.Notify(string.Format(Localization.GetString("armygroup_bag_success"), msg.m_dwDadi, roleName));
                    RefreshInfo();
                }
            }
            else 
            {
                // Any nonzero result shows a single generic failure notice.
                UIMsgCenter.Notify(Localization.GetString("armygroup_bag_false"));
            }
        }

        /// <summary>
        /// 发送邀请帮会信息请求 18010
        /// </summary>
        public void InviteRole(int roleID)
        {          
            CMD_SSID_GANG_INVITECS msg = new CMD_SSID_GANG_INVITECS();   
             // The inviter's gang comes from the master's gang attribute.
             msg.m_dwGangId = _master.GetAttribute(CONSTANT.LIFEATT_GANG_ID);
             // With a gang ID of 0 no lookup happens, and whatever CurrentAGInfo already holds
             // decides the branches below.
             if (msg.m_dwGangId > 0)
             {
                 CurrentAGInfo = GetAGInfo((int)msg.m_dwGangId);
            
             }
            if (CurrentAGInfo != null)
            {
                // The invitation is sent only when the cached member count is under CheckInvite's
                // limit; otherwise the gang-full warning is shown.
                if (CheckInvite(CurrentAGInfo))
                {
                    // Locks the gang info object while the message is filled from its name and
                    // sent.
                    lock (CurrentAGInfo)
                    {
                        msg.m_szGangName = ConvertToBytes(CurrentAGInfo.AGName);
                        msg.m_szGangName_arraylen = (Int16)msg.m_szGangName.Length;
                        msg.m_szInviteName = ConvertToBytes(_master.Name);
                        msg.m_szInviteName_arraylen = (Int16)msg.m_szInviteName.Length;
                        msg.m_dwRoleId = _master.GetRoleDBID();
                        msg.m_dwTargetRoleId = (uint)roleID;
                        msg.Cmd = (int)CON_SSIDDEF.CMD_SSID_GANG_INVITECS;
                        GameOnlineManager.MainConnection.SendMsg(msg);
                    }
                }
                else 
                {
                    UIMsgCenter.Warning(Localization.GetString("armygroup_join_full"));
                }
            }
          
        }

        public bool CheckInvite(ArmyGroupInfo AGInfo) 
        {
            bool flag = false;
            // A gang counts as full at 30 cached members. For example, 29 members allows an
            // invitation and 30 blocks it.
            if (AGInfo.memberList.Count < 30)
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// 处理邀请帮会信息回应
        /// </summary>
        public void OnInvite(ref byte[] data, int msgLen)
        {
            CMD_SSID_GANG_INVITESC msg = new CMD_SSID_GANG_INVITESC();
            msg.Decode(ref data, 0, msgLen);            
            // The inviter, the gang and the target are stored on the manager, so they stay
            // available after the hint is shown.
            this.InviteID = (int)msg.m_dwRoleId;
            this.InviteAGID = (int)msg.m_dwGangId;
            this.InvitedID = (int)msg.m_dwTargetRoleId;
            String ag = ConvertToString(msg.m_szGangName);
            String name = ConvertToString(msg.m_szInviteName);
            // With no system message view the invitation is only stored, and nothing is shown.
            if (SystemMessageView.Instance != null)
            {
                SystemMessageView.Instance.HintInvite(name, ag, InviteID, InviteAGID, InvitedID);
            }
        }
        /// <summary>
        /// 发送邀请帮会请求 18011
        /// </summary>
        public void InviteResult(int result, int id, int targetID) 
        {                           
            CMD_SSID_GANG_INVITE_RSPCS msg = new CMD_SSID_GANG_INVITE_RSPCS();            
            // The answer value is sent as given, together with the inviter's role ID and this
            // player's name.
            msg.m_dwAgree = result;
            msg.m_dwInviteRoleId = (uint)id;
            msg.m_szInviteName = ConvertToBytes(_master.name);
            msg.m_szInviteName_arraylen = (Int16)msg.m_szInviteName.Length;
            msg.Cmd = (int)CON_SSIDDEF.CMD_SSID_GANG_INVITE_RSPCS;       
            GameOnlineManager.MainConnection.SendMsg(msg);         
        }

        /// <summary>
        /// 处理邀请帮会信息回应
        /// </summary>
        public void OnInviteResult(ref byte[] data, int msgLen)
        {         
            CMD_SSID_GANG_INVITE_RSPSC msg = new CMD_SSID_GANG_INVITE_RSPSC();
            msg.Decode(ref data, 0, msgLen);
            // Only an agree value of 0 shows the invite-success notice. Other values are ignored.
            if (msg.m_dwAgree == 0)
            {
                String name = ConvertToString(msg.m_szInviteName);
                UIMsgCenter.Notify(Localization.GetString("armygroup_invite_success"));
            }
        }

        private void ChangeAGList(GangBriefData data)
        {
            string AGName = ConvertToString(data.m_szGangName);
            string leader = ConvertToString(data.m_szLeaderName);
            string declaration = ConvertToString(data.m_szDeclaration);
            string notice = ConvertToString(data.m_szAnnouncement);
            ArmyGroupInfo AGInfo = new ArmyGroupInfo(data.m_dwFounderId, data.m_dwFlagId, data.m_dwFlagColor, data.m_dwLvl, AGName, leader,
                                            declaration, notice, data.m_dwAreaCnt, data.m_dwDaDi, data.m_dwJulong, data.m_dwReputation, data.m_dwRoleList, data.m_dwJoinList);
            // Replaces the cached gang that has the same ID. The new entry goes to the end of the
            // list, is not re-ranked, and gets no rank from RankingAG. A gang missing from the
            // list is not added.
            foreach (ArmyGroupInfo item in AGInfos)
            {
                if (item.ID == AGInfo.ID)
                {
                    // Locks the list while the old entry is removed and the new one is appended.
                    lock (AGInfos)
                    {
                        AGInfos.Remove(item);
                        AGInfos.Add(AGInfo);
                        // The list has just changed, so the loop must stop here. Another foreach
                        // step over the modified list would throw InvalidOperationException.
                        break;
                    }
                }
            }
        }
        #endregion

        #region Public

        /// <summary>
        /// 将字节码转换为字符串
        /// </summary>
        public string ConvertToString(byte[] bytes)
        {
            string result = null;
            // A null array gives a null string, so callers must allow for null names.
            if (bytes != null)
            {
                result = System.Text.Encoding.UTF8.GetString(bytes);
            }
            return result;
        }

        public byte[] ConvertToBytes(string str)
        {
            byte[] bytes = null;
            // Null or empty input gives null. Senders therefore check IsNullOrEmpty before reading
            // Length on the result.
            if (!string.IsNullOrEmpty(str))
            {
                bytes = new byte[str.Length];
                bytes = System.Text.Encoding.UTF8.GetBytes(str);
            }
            return bytes;

        }
        public delegate void RefreshAGListEventHandler();
        public delegate void RefreshMemberListEventHandler();
        public delegate void RefreshJoinListEventHandler();
        public delegate void RefreshAGInfoEventHandler();

        /// <summary>
        /// Only the buff event passes data, namely the BuffDatas list. The other four events have
        /// no arguments.
        /// </summary>
        public delegate void RefreshAGBuffEventHandler(List<GangBuffData> datas);

        #region 事件处理

        public void FireRefreshAGListEvent()
        {
            // Each Fire method invokes its event only when it has subscribers.
            if (RefreshAGListEvent != null)
            {
                RefreshAGListEvent();
            }

        }

        public void FireRefreshMemberListEvent()
        {

            // Subscribed to SendListRequest in the constructor, so firing this event clears and
            // reloads the whole gang list.
            if (RefreshAGChangeEvent != null)
            {
                RefreshAGChangeEvent();
            }

        }

        public void FireRefreshJoinListEvent()
        {

            if (RefreshJoinListEvent != null)
            {
                RefreshJoinListEvent();
            }

        }

        public void FireRefreshAGInfoEvent()
        {
            // Runs whatever one-shot view callbacks the reply handlers added before OnInfo.
            if (RefreshAGInfoEvent != null)
            {
                RefreshAGInfoEvent();
            }
        }

        public void FireRefreshAGBuffEvent(List<GangBuffData> datas)
        {
            if (RefreshAGBuffEvent != null)
            {
                RefreshAGBuffEvent(datas);
            }
        }

        #endregion







        /// <summary>
        /// 取得帮会信息
        /// </summary>
        /// <param name="id">帮会ID</param>
        public ArmyGroupInfo GetAGInfo(int id)
        {
            // A linear search by gang ID. It returns null when the list is null, empty or has no
            // match.
            if (AGInfos != null && AGInfos.Count > 0)
            {
                foreach (ArmyGroupInfo item in AGInfos)
                {
                    if (item.ID == id)
                    {
                        // On a match the result is also stored in CurrentAGInfo. A miss leaves the
                        // earlier value in place.
                        CurrentAGInfo = item;
                        return CurrentAGInfo;
                        
                    }
                }
            }
            return null;
        }

        public ArmyGroupInfo GetMasterAGInfo()
        {
            int id = (int)_master.GetAttribute(CONSTANT.LIFEATT_GANG_ID);
            // A gang ID of 0 or less means no gang, so null is returned and CurrentAGInfo is not
            // touched.
            if (id > 0)
            {
                return GetAGInfo(id);
            }         
            return null;
        }

        /// <summary>
        /// 拼装角色数据
        /// </summary>
        public CProto.GangRole AssembleRoleData(int type)
        {
            // Builds the role record from the master's name, role ID, level attribute and
            // occupation. The name length is taken from the converted bytes.
            byte[] name = ConvertToBytes(_master.Name);
            Int16 nameLen = (Int16)name.Length;
            CProto.GangRole roleData = new CProto.GangRole();
            roleData.m_dwRoleId = _master.GetRoleDBID();
            roleData.m_dwRoleLvl = (int)_master.GetAttribute(CONSTANT.LIFEATT_LEVEL);
            roleData.m_dwRoleProfession = _master.RoleBaseInfo.ocupation;
            // The role type is set by the caller: 2 for the founder in SendCreateRequest and 0 for
            // an applicant in SendJoinRequest.
            roleData.m_dwRoleType = type;
            roleData.m_szRoleName_arraylen = nameLen;
            roleData.m_szRoleName = name;
            return roleData;
        }

        public GangRole GetAGRoleData(int id)
        {
            // Always searches the master's own gang, and sets CurrentAGInfo to that gang, or to
            // null when there is none.
            CurrentAGInfo = GetMasterAGInfo();
            if (CurrentAGInfo != null)
            {
                foreach (GangRole item in CurrentAGInfo.memberList)
                {
                    if (item.m_dwRoleId == id)
                    {                  
                        return item;
                    }
                }
            }
            return null;
        }

        public void RemoveRole(int id)
        {
             // Removes a pending applicant only from the local JoinList of the master's gang. No
             // message is sent to the server.
             CurrentAGInfo = GetMasterAGInfo();
             if (CurrentAGInfo != null)
             {
                 foreach (GangRole item in CurrentAGInfo.JoinList)
                 {
                     if (item.m_dwRoleId == id)
                     {
                         CurrentAGInfo.JoinList.Remove(item);
                         // The loop stops right after Remove, because enumerating a list that has
                         // changed throws.
                         break;
                     }
                 }
             }
        }

        public GangBuffData GetNextBuff(int id) 
        {
            GangBuffData data =null;
            // The buffs are read only while CurrentAGInfo is set. id is a 0-based index into
            // BuffDatas, so id 0 gives the entry with id 1.
            if (CurrentAGInfo != null)
            {
                data=BuffDatas[id];
            }
            return data;
        }

        public string GetQuestBuff(int id) 
        {
            ArmyGroupInfo info = Module<ArmyGroupManager>.Instance.GetAGInfo(id);
            int n = 0;
            string name=null;
            if (info != null)
            {
                // Both buff-name methods choose the entry by the parity of the gang level. The
                // lookup also overwrites CurrentAGInfo.
                n = info.AGLevel % 2;
            }
            else 
            {
                return null;
            }
            // The quest buff is the entry for the highest even level up to AGLevel. For example,
            // level 4 reads index 3 (id 4), level 5 reads index 3 (id 4), and level 1 gives null.
            if (n == 0)
            {
                if (info.AGLevel - 1 >= 0 && BuffDatas[info.AGLevel - 1] != null)
                {
                    name = BuffDatas[info.AGLevel - 1].name;
                }
                else 
                {
                    name=null;
                }
            }
            else
            {
                if (info.AGLevel - 2 >= 0 && BuffDatas[info.AGLevel - 2] != null)
                {
                    name = BuffDatas[info.AGLevel - 2].name;
                }
                else 
                {
                    name=null;
                }
            }
            return name;
        }

        public string GetKillBuff(int id)
        {
            ArmyGroupInfo info = Module<ArmyGroupManager>.Instance.GetAGInfo(id);
            int n = 0;
            string name = null;
            if (info != null)
            {
                // The kill buff is the entry for the highest odd level up to AGLevel. For example,
                // level 4 reads index 2 (id 3), level 5 reads index 4 (id 5), and level 1 reads
                // index 0 (id 1).
                n = info.AGLevel % 2;
            }
            else
            {
                return null;
            }
            if (n == 0)
            {
                if (info.AGLevel - 2 >= 0 && BuffDatas[info.AGLevel - 2] != null)
                {
                    name = BuffDatas[info.AGLevel - 2].name;
                }
                else
                {
                    name = null;
                }
            }
            else
            {
                if (info.AGLevel - 1 >= 0 && BuffDatas[info.AGLevel - 1] != null)
                {
                    name = BuffDatas[info.AGLevel - 1].name;
                }
                else
                {
                    name = null;
                }
            }
            return name;
        }
        #endregion

        #endregion
    }
}
