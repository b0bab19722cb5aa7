/*
 * Tracks the first-charge gift offer on the main connection. The constructor registers handlers
 * for message IDs 12308 and 12307 and seeds an initial record. OnFirstChargeItemInfo replaces that
 * record and the status with server data and switches the shared button. GetFirstChargeGift sends
 * a claim, and its reply is handled by OnFirstChargeGiftResult. Dispose must be called to remove
 * both handlers, since they are bound to this instance.
 */
using CProto;
using UnityEngine;
using System;
using System.Text;

using Assets.Core;
using Assets.Core.Helper;
using Assets.Core.Network;

using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;

namespace Assets.GameLogic.GameModules.RechargeGiftModule
{
    public class RechargeGiftManager : IDisposable
    {
        /// <summary>
        /// Record exposed through UIInfo; each 12308 message replaces it wholesale rather than
        /// merging fields.
        /// </summary>
        private CMD_BENEFIT_FIRST_CHARGE_ITEMINFOSC _info;

        /// <summary>
        /// Used on a successful claim to look up the granted character's name; it is narrowed from
        /// the message's wider field to short.
        /// </summary>
        private short _buddyBaseID;

        /// <summary>
        /// Copied from the message's result byte: 1 sends the button to its recharge function, and
        /// any other value sends it to its gift function.
        /// </summary>
        private byte _status;

        public RechargeGiftManager()
        {
            // Handlers are keyed by command ID; 12307 is also the ID that GetFirstChargeGift puts
            // on its outgoing request.
            GameOnlineManager.MainConnection.RegisterMsg(12308, OnFirstChargeItemInfo);
            GameOnlineManager.MainConnection.RegisterMsg(12307, OnFirstChargeGiftResult);
            
            //测数据
            CMD_BENEFIT_FIRST_CHARGE_ITEMINFOSC info = new CMD_BENEFIT_FIRST_CHARGE_ITEMINFOSC();

            info.m_aszBuddyDesc = WelnoRio.ConvertToBytes("紫将小乔");
            info.m_cResult = 1;
            info.m_dwBuddyBaseID = 32;
            // Fills four slots in order through the post-incremented index (0 to 3), so the array
            // has no null entries.
            info.m_astItem = new CProto.FirstChargeGiftItem[4];
            
            int index = 0;
            CProto.FirstChargeGiftItem item = new CProto.FirstChargeGiftItem();
            item.m_dwItemID = 3000;
            item.m_dwNum = 30;
            info.m_astItem[index++] = item;

            item = new CProto.FirstChargeGiftItem();
            item.m_dwItemID = 1201;
            item.m_dwNum = 8;
            info.m_astItem[index++] = item;

            item = new CProto.FirstChargeGiftItem();
            item.m_dwItemID = 92;
            item.m_dwNum = 50;
            info.m_astItem[index++] = item;

            item = new CProto.FirstChargeGiftItem();
            item.m_dwItemID = 1511;
            item.m_dwNum = 1;
            info.m_astItem[index++] = item;
            // Status 0 and base ID 32 match the record above, so readers see the gift state until
            // the server sends its own data.
            _status = 0;
            _buddyBaseID = 32;
            
            _info = info;
        }

        public CMD_BENEFIT_FIRST_CHARGE_ITEMINFOSC UIInfo
        {
            get
            {
                return _info;
            }
        }

        public byte Status
        {
            get
            {
                return _status;
            }
        }

        public void Dispose()
        {
            GameOnlineManager.MainConnection.UnregisterMsg(12308, OnFirstChargeItemInfo);
            GameOnlineManager.MainConnection.UnregisterMsg(12307, OnFirstChargeGiftResult);
        }

        void OnFirstChargeItemInfo(ref byte[] data, int msglen)
        {
            CProto.CMD_BENEFIT_FIRST_CHARGE_ITEMINFOSC msg = new CMD_BENEFIT_FIRST_CHARGE_ITEMINFOSC();

            // Decodes the whole payload from offset 0, using the length the connection reports.
            msg.Decode(ref data, 0, msglen);

            _status = msg.m_cResult;
            _buddyBaseID = (short)msg.m_dwBuddyBaseID;
            _info = msg;

            // The fields are updated even when no button exists; the button is only refreshed when
            // its instance is present.
            if (RechargeGiftBtn.Instance != null)
            {
                if (_status == 1)
                {
                    RechargeGiftBtn.Instance.BtnFunctionRecharge();
                }
                else
                {
                    RechargeGiftBtn.Instance.BtnFunctionGift();
                }
            }
        }

        void OnFirstChargeGiftResult(ref byte[] data, int msglen)
        {
            CMD_BENEFIT_GETFIRST_CHARGE_ITEMSC msg = new CMD_BENEFIT_GETFIRST_CHARGE_ITEMSC();
            msg.Decode(ref data, 0, msglen);

            // Result codes outside 1 to 4 fall through every branch and produce no notice.
            if (msg.m_bResult == 2)
            {
                // Uses the base ID from the last 12308 message, or the constructor's 32 if none
                // has arrived; the role name fills the first placeholder of the localized
                // template.
                RoleBaseParam param = Module<CharacterManager>.Instance.GetPlayerData(_buddyBaseID);
                string rolename = param.roleName;

                //成功
                string notify = string.Format(Localization.GetString("firstrecharge_giftnotify"), rolename);
                UIMsgCenter.Notify(notify, false);

                // Success closes RechargeActivityUIView, while a repeat claim closes
                // RechargeGiftUI; both then switch the button to recharge.
                RechargeActivityUIView.Instance.Close();

                RechargeGiftBtn.Instance.BtnFunctionRecharge();
            }
            else if (msg.m_bResult == 3)
            {
                //背包满
                UIMsgCenter.Notify(Localization.GetString("firstrecharge_bag_full"), false);
            }
            else if (msg.m_bResult == 4)
            {
                //满员
                UIMsgCenter.Notify(Localization.GetString("barrack_teamfull"), false);
            }
            else if (msg.m_bResult == 1)
            {
                //重复领取
                UIMsgCenter.Notify(Localization.GetString("firstrecharge_repeat"), false);

                RechargeGiftUI.Instance.Close();

                RechargeGiftBtn.Instance.BtnFunctionRecharge();
            }
        }

        public void GetFirstChargeGift()
        {
            CMD_BENEFIT_GETFIRST_CHARGE_ITEMCS msg = new CMD_BENEFIT_GETFIRST_CHARGE_ITEMCS();
            // The reply arrives under the same command ID and is handled by
            // OnFirstChargeGiftResult.
            msg.Cmd = 12307;
            msg.m_bType = 0;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }

    }

}
