/*
 * Drives soul catching and tattoo upgrades over the main connection. The Do* methods check local
 * conditions and then only send a packet; local state changes only in the three registered
 * handlers when the server answers. OnTattooInfo keeps the current catcher and the SoulWorks soul
 * collection in step and raises ChangeEvent with a reason. OnTattooUpgrade writes new stats onto a
 * tattoo in the bag or on the master player or a buddy, and OnTattooExtend enlarges the
 * worn-tattoo containers. The shared tattoo bag is disposed together with this module.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Assets.Core;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.Core.Network;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.Core.DataManager;
using Assets.GameLogic.Data;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.BuddyModule;

namespace Assets.GameLogic.GameModules.TattooModule
{
	public class TattooModule : IDisposable
	{
		public TattooBagModule _tattooBag;
        private SoulWorks _soulWorks;
		
		// Events
		public event Change ChangeEvent;
		
		// Event Delegate
		public enum ChangeReason
		{
			Souls,
			CatchSoul,
			DropSoul,
			ConvertSouls,
			ConvertTattoo,
			Hire,
			Unknown,
			Init
		}
		
		public delegate void Change(ChangeReason reason);

        /// <summary>
        /// Soul added by the latest successful catch. It is set to null on a failed catch and left
        /// unchanged when a catch yields coins. It is read through RencentCatched.
        /// </summary>
        TattooObj _newAddedSoul = null;

        DataManager<SoulCatcherData> _catcherData = new DataManager<SoulCatcherData>();
        /// <summary>
        /// Catcher ID sent with catch requests and used to look up their cost. Every info packet
        /// from the server overwrites it, and it starts at 0.
        /// </summary>
        private int _currentCatcher = 0;

		// Methods
		public TattooModule()
        {
            // The catcher table is loaded first, so GetCatcherData works as soon as the module
            // exists.
            _catcherData.Load(@"Data/SoulCatcherData");

            _soulWorks = new SoulWorks();
            this._tattooBag = Module<TattooBagModule>.Instance;

			// The handlers are registered before the initial info request below is sent, so any
			// reply finds them in place.
			GameOnlineManager.MainConnection.RegisterMsg(14307, this.OnTattooInfo);
			GameOnlineManager.MainConnection.RegisterMsg(14013, this.OnTattooUpgrade);
			GameOnlineManager.MainConnection.RegisterMsg(14014, this.OnTattooExtend);
            CProto.CMD_TATTOO_SOUL_INFOCS msg = new CProto.CMD_TATTOO_SOUL_INFOCS();
            msg.Cmd = 14301;
            msg.m_bType = 0;
            GameOnlineManager.MainConnection.SendMsg(msg);
		}
		
		public void Dispose()
		{
            // Disposing the shared bag also unregisters the bag's own handlers from the
            // connection.
            _soulWorks.Dispose();
			this._tattooBag.Dispose();

			GameOnlineManager.MainConnection.UnregisterMsg(14307, this.OnTattooInfo);
			GameOnlineManager.MainConnection.UnregisterMsg(14013, this.OnTattooUpgrade);
			GameOnlineManager.MainConnection.UnregisterMsg(14014, this.OnTattooExtend);
		}


        public SoulWorks SoulWorksInst { get { return _soulWorks; } }

        public int CurrentCatcher { get { return _currentCatcher; } }

        public TattooObj RencentCatched { get { return _newAddedSoul; } }

        public TattooBagModule TattooBag { get { return _tattooBag; } }

        public SoulCatcherData GetCatcherData(int id)
        {
            // The ID is narrowed to short for the lookup. A missing entry, or one of another type,
            // yields null, and the catch methods treat null as lacking money.
            return _catcherData.GetData((short)id) as SoulCatcherData;
        }

        public bool DoCatchSoul()
        {
            // 容纳上限
            if (_soulWorks.SoulCount >= 36)
            {
                UIMsgCenter.Warning(Localization.GetString("tattoo_soul_catch_cond_full"));
                return false;
            }

            // 金钱不够
            Player player = Module<CharacterManager>.Instance.MasterPlayer();
            uint copper = player.GetAttribute(CProto.CONSTANT.LIFEATT_COPPER);
            SoulCatcherData data = GetCatcherData(_currentCatcher);
            // A missing catcher entry falls into the lack-of-money branch. For example, with a
            // cost of 500, 499 copper gives the warning and returns false, while 500 copper sends
            // the request.
            if (data != null && copper >= (uint)data.cost)
            {
                // 可以进行一次捕捉
                CProto.CMD_TATTOO_CATCHCS packetCatch = new CProto.CMD_TATTOO_CATCHCS();
                packetCatch.Cmd = 14302;
                packetCatch.m_bCatcherID = (byte)_currentCatcher;
                GameOnlineManager.MainConnection.SendMsg(packetCatch);
            }
            else
            {
                UIMsgCenter.Warning(Localization.GetString("tattoo_soul_catch_cond_lackmoney"));
                return false;
            }
            // True only means the catch request was sent; the outcome arrives later in
            // OnTattooInfo.
            return true;
        }

        /// <summary>
        /// Runs the same two checks as DoCatchSoul but sends the catch-all command and returns
        /// nothing. The copper is compared only with the cost of a single catch.
        /// </summary>
        public void DoCatchSoulAll()
        {
            // 容纳上限
            if (_soulWorks.SoulCount >= 36)
            {
                UIMsgCenter.Warning(Localization.GetString("tattoo_soul_catch_cond_full"));
                return;
            }

            // 金钱不够
            Player player = Module<CharacterManager>.Instance.MasterPlayer();
            uint copper = player.GetAttribute(CProto.CONSTANT.LIFEATT_COPPER);
            SoulCatcherData data = GetCatcherData(_currentCatcher);
            if (data != null && copper >= (uint)data.cost)
            {
                // 可以进行一次捕捉
                CProto.CMD_TATTOO_CATCHALLCS packetCatchAll = new CProto.CMD_TATTOO_CATCHALLCS();
                packetCatchAll.Cmd = 14303;
                packetCatchAll.m_bCatcherID = (byte)_currentCatcher;
                GameOnlineManager.MainConnection.SendMsg(packetCatchAll);
            }
            else
            {
                UIMsgCenter.Warning(Localization.GetString("tattoo_soul_catch_cond_lackmoney"));
            }
        }

        public void DoConvertSouls()
        {
            // Type 0 carries no position, while DoConvertTattoo sends type 1 with a bag slot.
            // Local souls are cleared only when OnTattooInfo receives TATTOO_INFO_CONVERT_SOULS.
            CProto.CMD_TATTOO_CONVERTCS packetConvert = new CProto.CMD_TATTOO_CONVERTCS();

            packetConvert.Cmd = 14304;
            packetConvert.m_bType = 0;
            GameOnlineManager.MainConnection.SendMsg(packetConvert);
        }

        public void DoConvertTattoo(int pos)
        {
            // A request is sent only when a TattooObj sits in that bag slot, carrying its ID
            // narrowed to ushort and its level. An empty slot or any other object type sends
            // nothing.
            PackObject obj = TattooBag.BagContainer.GetObject(pos);
            if (obj is TattooObj)
            {
                CProto.CMD_TATTOO_CONVERTCS packetConvert = new CProto.CMD_TATTOO_CONVERTCS();

                packetConvert.Cmd = 14304;
                packetConvert.m_bType = 1;
                packetConvert.m_bPos = (byte)pos;
                packetConvert.m_wTattooID = (ushort)(obj.Data.ID);
                packetConvert.m_bLevel = (obj as TattooObj).Level;
                GameOnlineManager.MainConnection.SendMsg(packetConvert);
            }
        }

        public void DoHireCatcher()
        {
            CProto.CMD_TATTOO_HIRECATCHERCS packetHire = new CProto.CMD_TATTOO_HIRECATCHERCS();

            packetHire.Cmd = 14306;
            // The catcher ID comes from the client config, not from _currentCatcher.
            packetHire.m_bCatcherID = (byte)(GameDefines.CSConfig.HireCatcherID);
            GameOnlineManager.MainConnection.SendMsg(packetHire);
        }

        public void DoDropSoul(int pos)
        {
            // Positions of 36 or higher and empty slots send nothing. The packet carries the
            // object's own Pos and ID, not the raw argument.
            if (pos < 36)
            {
                PackObject obj = _soulWorks[pos];
                if (obj != null)
                {
                    CProto.CMD_TATTOO_DROPSOULCS packetDrop = new CProto.CMD_TATTOO_DROPSOULCS();
                    packetDrop.Cmd = 14305;
                    packetDrop.m_bPos = (byte)obj.Pos;
                    packetDrop.m_wTattooID = (ushort)obj.Data.ID;
                    GameOnlineManager.MainConnection.SendMsg(packetDrop);
                }
            }
        }

        public void DoUpdate(PackObject obj, uint roleId)
        {
            // A null object sends nothing. The reply handler treats role ID 0 as a bag tattoo and
            // any other value as a worn one.
            if (obj != null)
            {
                CProto.CMD_TATTOO_UPGRADECS msg = new CProto.CMD_TATTOO_UPGRADECS();
                msg.Cmd = 14013;
                msg.m_dwRoleID = roleId;
                msg.m_bPos = (byte)obj.Pos;

                GameOnlineManager.MainConnection.SendMsg(msg);
            }
		}
		
		public void DoMoveTattoo(byte srcPos, byte dstPos, uint roleId)
		{
			// Uses the same move command as the moves in TattooBagModule; only the container type
			// differs.
			CProto.CMD_PACKOBJ_MOVECS  msg = new CProto.CMD_PACKOBJ_MOVECS();
			
			msg.m_bContainerType = 51;//在装备的魂中移动
			
			msg.m_dwWearRoleID = roleId;
			
			msg.m_bSrcPos = srcPos;
			msg.m_bDesPos = dstPos;
			msg.Cmd = 14007;
			
			GameOnlineManager.MainConnection.SendMsg(msg);
		}

        private void OnTattooInfo(ref byte[] data, int msgLen)
        {
            CProto.CMD_TATTOO_INFOSC recPacket = new CProto.CMD_TATTOO_INFOSC();
            recPacket.Decode(ref data, 0, msgLen);

            // This is set before the switch, whatever the reason.
            _currentCatcher = recPacket.m_bCurCatcherID;
            // Unmatched info reasons change nothing else and raise no event.
            switch ((CProto.CONSTANT)recPacket.m_wInfoReason)
            {
                case CProto.CONSTANT.TATTOO_INFO_SOULS:
                    {
                        // 初始化魂集合
                        _soulWorks.InitFromServerData(recPacket.m_curSouls);

                        // 通知外界
                        Changed(ChangeReason.Souls);
                    }
                    break;
                case CProto.CONSTANT.TATTOO_INFO_CATCH_SOUL:
                    {
                        // 捕获类型魂信息
                        if (recPacket.m_bCatchSuccess != 0)
                        {
                            // A successful catch yields either coins or a soul, and coins are
                            // checked first. On a coin result, _newAddedSoul keeps its previous
                            // value.
                            if (recPacket.m_bCatchedSoulCoin != 0)
                            {
                                string info = string.Format(Localization.GetString("tattoo_soul_catch_result_coin"), recPacket.m_bCatchedSoulCoin);
                                UIMsgCenter.Notify(info, false);
                            }
                            else if (recPacket.m_wCatchedSoulID != 0)
                            {
                                // The soul is placed at the position the server chose. If AddSoul
                                // returns null, no message is shown, but the event is still raised
                                // below.
                                _newAddedSoul = _soulWorks.AddSoul((short)recPacket.m_wCatchedSoulID, recPacket.m_bCatchedSoulPos);

                                if (_newAddedSoul != null)
                                {
                                    string color = NGUITools.EncodeColor(GameDefines.QualityTextColor(_newAddedSoul.Data.quality));
                                    string info = string.Format(Localization.GetString("tattoo_soul_catch_result_success"), color, _newAddedSoul.Data.name);
                                    UIMsgCenter.Notify(info, false);
                                }
                            }
                        }
                        else
                        {
                            _newAddedSoul = null;

                            // On a failure, the restitution amount reported by the server is
                            // shown.
                            string info = string.Format(Localization.GetString("tattoo_soul_catch_result_fail"), recPacket.m_dwCatchRestitution);
                            UIMsgCenter.Notify(info, false);
                        }

                        // 通知外界
                        Changed(ChangeReason.CatchSoul);
                    }
                    break;
                case CProto.CONSTANT.TATTOO_INFO_DROP_SOUL:
                    {
                        // 删除魂
                        _soulWorks.RemoveSoul(recPacket.m_bDroppedSoulPos);

                        // 通知外界
                        Changed(ChangeReason.DropSoul);
                    }
                    break;
                case CProto.CONSTANT.TATTOO_INFO_CONVERT_SOULS:
                    {
                        // 清除魂
                        _soulWorks.ClearSouls();

                        if (recPacket.m_dwSoulForce != 0)//如果没转化力量为0，不弹提示，防止填充
                        {
                            string info = string.Format(Localization.GetString("tattoo_soul_convert_result"), recPacket.m_dwSoulForce);
                            UIMsgCenter.Notify(info, false);
                        }
                        // 通知外界
                        Changed(ChangeReason.ConvertSouls);
                    }
                    break;
                case CProto.CONSTANT.TATTOO_INFO_HIRE:
                    {
                        // The hire effect plays on the catch view's singleton before listeners are
                        // notified.
                        SoulCatchView.Instance.ShowHireEffect();
                        UIMsgCenter.Notify(Localization.GetString("tattoo_soul_hire_success"), false);

                        Changed(ChangeReason.Hire);
                    }
                    break;
            }
        }

		void OnTattooUpgrade( ref byte[] data, int msgLen )
		{
			CProto.CMD_TATTOO_UPGRADESC msg = new CProto.CMD_TATTOO_UPGRADESC();
			
			msg.Decode(ref data, 0, msgLen);

            TattooObj tattoo = null;
            // Role ID 0 marks a tattoo in the bag. Any other ID is a worn tattoo, looked up on the
            // master player first and then among the buddies. An unknown role ends the handler
            // with nothing changed.
            if (msg.m_dwRoleID == 0u)
            {// 魂卡
                tattoo = this._tattooBag.BagContainer.GetObject(msg.m_bPos) as TattooObj;
            }
            else
            {// 魂卡装备
                Player player = Module<CharacterManager>.Instance.MasterPlayer();
                if (player.RoleDynamicInfo.m_dwRoleID != msg.m_dwRoleID)
                {
                    player = Module<BuddyManager>.Instance.BuddyTeam.GetBuddyByRoleID(msg.m_dwRoleID);
                    if (player == null)
                    {
                        return;
                    }
                }

                if (player != null)
                {
                    tattoo = player.TattooContainer.GetObject(msg.m_bPos) as TattooObj;
                }
            }

            // A missing object, or a non-tattoo object, at the position stops the handler here,
            // before any stats or UI change.
            if (tattoo == null)
            {
                return;
            }

			// Stats are copied from the server for every result code, so the tattoo shows the
			// server's values even when the upgrade did not succeed.
			tattoo.Level = msg.m_bLevel;
			tattoo.Capacity = msg.m_dwCapacity;
			tattoo.SoulForce = msg.m_dwSoulforce;
			tattoo.UpgradeNeeded = msg.m_dwUpgradeNeeded;
			
			// Result 0 means success and result 1 reports the soul force still missing. For other
			// codes, the max-level message appears when the level is 10, and a failure warning
			// appears otherwise.
			if(msg.m_bResult == 0)
			{
                string info = string.Format(Localization.GetString("tattoo_update_success"), NGUITools.EncodeColor(GameDefines.QualityTextColor(tattoo.Data.quality)), tattoo.Data.name);
				UIMsgCenter.Notify(info, false);
                AudioManager.Instance.PlayEffect("E6");
                TattooBagView.Instance.UpdateCell.ShowEffect();
                TattooBagView.Instance.UpdateCell.RefreshIconCell();
			}
			else if (msg.m_bResult == 1)
			{
                // For example, with UpgradeNeeded at 1000 and SoulForce at 700, the message shows
                // 300 still needed.
                string info = string.Format(Localization.GetString("tattoo_update_soulforce"), NGUITools.EncodeColor(GameDefines.QualityTextColor(tattoo.Data.quality)), tattoo.Data.name, tattoo.UpgradeNeeded - tattoo.SoulForce);
				UIMsgCenter.Notify(info, false);
                AudioManager.Instance.PlayEffect("E6");
                TattooBagView.Instance.UpdateCell.ShowEffect();
			}
            else if (tattoo.Level == 10)
            {
                string info = string.Format(Localization.GetString("tattoo_update_max"),NGUITools.EncodeColor(GameDefines.QualityTextColor(tattoo.Data.quality)),tattoo.Data.name);
                UIMsgCenter.Notify(info, false);
                AudioManager.Instance.PlayEffect("E5");
            }
			else
			{
                string info = string.Format(Localization.GetString("tattoo_update_false"), NGUITools.EncodeColor(GameDefines.QualityTextColor(tattoo.Data.quality)), tattoo.Data.name);
				UIMsgCenter.Warning(info);
			}
            // Runs on every path that found a tattoo, whatever the result.
            TattooBagView.Instance.RefreshNeedLabel();
		}

        private void OnTattooExtend(ref byte[] data, int msgLen)
        {
            CProto.CMD_TATTOO_EXTENDSC msg = new CProto.CMD_TATTOO_EXTENDSC();
            msg.Decode(ref data, 0, msgLen);

            Player player = Module<CharacterManager>.Instance.MasterPlayer();
            // The containers grow only when the new count exceeds the master player's current
            // capacity. Each non-null buddy then gets the same count, without its own capacity
            // check.
            if (player != null && player.TattooContainer.Capacity < msg.m_bPackNum)
            {
                player.TattooContainer.Enlarge(msg.m_bPackNum);

                List<Player> buddys = Module<BuddyManager>.Instance.BuddyTeam.GetBuddys();
                foreach (Player buddy in buddys)
                {
                    if (buddy != null)
                    {
                        buddy.TattooContainer.Enlarge(msg.m_bPackNum);
                    }
                }
            }
        }

        private void Changed(ChangeReason reason)
        {
            // With no subscribers, nothing happens.
            if (ChangeEvent != null)
            {
                ChangeEvent(reason);
            }
        }
	}
}
