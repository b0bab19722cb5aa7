/*
 * Handles the client side of invite codes: fetching the player's own code with its gift data,
 * claiming a gift by index, and submitting another player's code. Requests go out through
 * GetInviteInfo, GetInviteGift and GetInvitedGift. Replies arrive at handlers the constructor
 * registers and Dispose removes. OnInviteInfo replaces the cached InviteCodeInfo and raises
 * refreInviteCodeEvent. A successful gift claim calls GetInviteInfo again, so the cache and its
 * listeners refresh. A code submission reply sets InviteOpen and the gift id.
 */
using CProto;
using System;
using Assets.Core;
using Assets.Core.Network;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.ChatModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.Core.Helper;

namespace Assets.GameLogic.GameModules.InviteCodeModule
{
    /// <summary>
    /// Holds a snapshot of one invite info reply; the constructor copies both arrays, so the object
    /// does not share them with the decoded message.
    /// </summary>
    public class InviteCodeInfo
    {
        public int[] Objt;
        public int[] Count;
        public int Flag;
        public string InviteCode;
        public int InviteCount;
        public InviteCodeInfo(int[] objts, int[] count, int flag, string inviteCode, int inviteCount)
        {
            // objts and count must be non-null, since their Length is read here.
            Objt = new int[objts.Length];
            objts.CopyTo(Objt, 0);
            Count = new int[count.Length];
            count.CopyTo(Count, 0);
            Flag = flag;
            InviteCode = inviteCode;
            InviteCount = inviteCount;
        }
    }

    public class InviteCodeModule : IDisposable
    {
        public static InviteCodeModule Instance { get { return Assets.Core.Module<InviteCodeModule>.Instance; } }
        public delegate void RefreInviteCodeEventHandler();

        private bool _inviteOpen;
        private InviteCodeInfo _info;
        private int _invitegiftid;

        public event RefreInviteCodeEventHandler refreInviteCodeEvent;


        public InviteCodeModule()
        {
            GameOnlineManager.MainConnection.RegisterMsg((int)COMMANDS.INVITEINFO, OnInviteInfo);
            GameOnlineManager.MainConnection.RegisterMsg((int)COMMANDS.INVITEUI, OnInviteUI);
            GameOnlineManager.MainConnection.RegisterMsg((int)COMMANDS.INVITEGIFT, OnInviteGift);
        }
        
        public void Dispose()
        {
            GameOnlineManager.MainConnection.UnregisterMsg((int)COMMANDS.INVITEINFO, OnInviteInfo);
            GameOnlineManager.MainConnection.UnregisterMsg((int)COMMANDS.INVITEUI, OnInviteUI);
            GameOnlineManager.MainConnection.UnregisterMsg((int)COMMANDS.INVITEGIFT, OnInviteGift);
        }
            
        /// <summary>
        /// Publicly settable, but every OnInviteUI reply overwrites it.
        /// </summary>
        public bool InviteOpen
        {
            get
            {
                return _inviteOpen;
            }
            set
            {
                _inviteOpen = value;
            }
        }
        public InviteCodeInfo InviteGiftInfo
        {
            get
            {
                return _info;
            }
        }
        public int Invitegiftid
        { 
            get
            {
                return _invitegiftid;
            }
        }

        public void GetInviteInfo()
        {
            CMD_BENEFIT_GET_INVITE_CODECS send = new CMD_BENEFIT_GET_INVITE_CODECS();
            	Player masterPlayer = CharacterManager.Instance.MasterPlayer();
            // The request carries the master player's database role ID.
            send.m_dwRoleID = masterPlayer.GetRoleDBID();
            send.Cmd = (int)COMMANDS.GETINVITE;
            GameOnlineManager.MainConnection.SendMsg(send);
            UIMsgCenter.WaitForNetMsg((int)COMMANDS.GETINVITE, 2f, 60f);
        }


        private void OnInviteInfo(ref byte[] data, int msgLen)
        {
            CMD_BENEFIT_GET_INVITE_CODESC recv = new CMD_BENEFIT_GET_INVITE_CODESC();
            recv.Decode(ref data, 0, msgLen);
            // The reply's code field arrives as bytes and is converted to a string before it is
            // cached.
            string code = WelnoRio.ConvertToString(recv.m_szCode);
            // The whole snapshot is replaced instead of updated, so readers holding the old
            // InviteGiftInfo keep stale data.
            _info = new InviteCodeInfo(recv.m_arrGifts, recv.m_arrGiftCnt, recv.m_dwGiftFlag, code, recv.m_dwInviteCnt);
            FireInviteCodeEvent();
        }

        public void GetInviteGift(int index)
        {
            CMD_BENEFIT_INVITER_GIFTCS send = new CMD_BENEFIT_INVITER_GIFTCS();
            send.m_dwGiftIndex = index;
            send.Cmd = (int)COMMANDS.INVITEGIFT;
            GameOnlineManager.MainConnection.SendMsg(send);
            UIMsgCenter.WaitForNetMsg((int)COMMANDS.INVITEGIFT, 2f, 60f);
        }

        private void OnInviteGift(ref byte[] data, int msgLen)
        {
			CMD_BENEFIT_INVITER_GIFTSC recv = new CMD_BENEFIT_INVITER_GIFTSC();
            
            recv.Decode(ref data, 0, msgLen);
            // Only result 0 is handled: the info is fetched again and a success notice shown,
            // while other results show nothing.
            if (recv.m_dwResult == 0)
            {
                GetInviteInfo();
                UIMsgCenter.Notify(Localization.GetString("invitegift_getsuccess"), false);
            }
        }


        public void GetInvitedGift(string code)
        {
            CMD_BENEFIT_INVITE_LOGINCS send = new CMD_BENEFIT_INVITE_LOGINCS();
            // The code is UTF-8 encoded and its byte length is sent as a short next to it, as is
            // the device identifier below.
            send.m_szCode = System.Text.Encoding.UTF8.GetBytes(code);
            send.m_szCode_arraylen = (short)send.m_szCode.Length;
            send.m_szDeviceId = WelnoRio.ConvertToBytes(WelnoRio.deviceUniqueIdentifier);
            send.m_szDeviceId_arraylen = (short)send.m_szDeviceId.Length;
            send.Cmd = (int)COMMANDS.INVITEUI;
            GameOnlineManager.MainConnection.SendMsg(send);
        }

        private void OnInviteUI(ref byte[] data, int msgLen)
        {
            // It is reset first, so every result other than 0 leaves InviteOpen false.
            _inviteOpen = false;
		    CMD_BENEFIT_INVITE_LOGINSC recv = new CMD_BENEFIT_INVITE_LOGINSC();
            recv.Decode(ref data, 0, msgLen);
            Player masterPlayer = CharacterManager.Instance.MasterPlayer();
            // Result 0 opens invite entry and stores the gift id; 1 reports bad input; 2 reports
            // success and toggles the "InviteCode" UI block.
            if (recv.m_dwResult == 0)
            {
                _inviteOpen = true;
                _invitegiftid = (int)recv.m_dwGiftId;
            }
            else if (recv.m_dwResult == 1)
            {
                UIMsgCenter.Notify(Localization.GetString("invitegift_inputfalse"), false);
            }
            else if (recv.m_dwResult == 2)
            {
                UIMsgCenter.Notify(Localization.GetString("invitegift_inputsuccess"), false);
                MainUI.Instance.ToggleUIBlock("InviteCode");
            }
        }

        /// <summary>
        /// Public, so other code can also make listeners refresh; the null check skips the call
        /// when there are no subscribers.
        /// </summary>
        public void FireInviteCodeEvent()
        {
            if (refreInviteCodeEvent != null)
            {
                refreInviteCodeEvent();
            }
        }
    }
}
