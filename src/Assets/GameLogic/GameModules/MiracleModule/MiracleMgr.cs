/*
 * Mirrors the player's wing state from the server: which wing is equipped, its star and merit, and
 * when its luck resets. OnMiracleInfo replaces that state wholesale. StrengthenWing and
 * UpgradeWing send requests and record a pending-state byte that blocks repeats until the matching
 * reply handler resets it. Each reply for the current wing raises a "pre" event before fields
 * change and a final event afterwards, so subscribers added through RegisterEvent can compare old
 * and new values; result codes become localized notices.
 */
using System;
using Assets.Core;
using Assets.Core.Network;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using UnityEngine;

namespace Assets.GameLogic.GameModules.MiracleModule
{
    public class MiracleMgr : IDisposable
    {
        public static MiracleMgr Instance { get { return Assets.Core.Module<MiracleMgr>.Instance; } }
        public delegate void MiracleChange(MiracleChangeReason reason);
        /// <summary>What a wing strengthen is paid with (CONSTANT.MIRACLE_OP_CURR_*).</summary>
        public enum StrengMethod { Gold = 1, Crystal = 2, Copper = 3 }

        #region Data members

        /// <summary>
        /// Star and merit of the current wing, overwritten by every info sync and by successful
        /// strengthen or upgrade replies.
        /// </summary>
        private int _wingStar;
        private int _wingMerit;

        private MiracleWingData _wingData;

        /// <summary>
        /// Realtime stamp of the last info sync and the lucky-reset seconds it reported; together
        /// they drive TimeToResetLucky.
        /// </summary>
        private float _refreshTime;
        private float _luckyResetTime;

        private byte _strengthenState;  //0 - no ops; 1 - consume crystal
        /// <summary>
        /// Same scheme as _strengthenState for upgrade requests: set to the currency byte when a
        /// request is sent, reset to 0 by OnMiracleUpgrade.
        /// </summary>
        private byte _upgradeState;
        #endregion

        #region constructor/destructor

        /// <summary>
        /// The three reply handlers are registered once here and removed in Dispose.
        /// </summary>
        private MiracleMgr()
        {
            GameOnlineManager.MainConnection.RegisterMsg((ushort)CProto.Protocol.CMD_MIRACLE_INFOSC, OnMiracleInfo);
            GameOnlineManager.MainConnection.RegisterMsg((ushort)CProto.Protocol.CMD_MIRACLE_WING_STRENGTHENSC, OnMiracleStrengthen);
            GameOnlineManager.MainConnection.RegisterMsg((ushort)CProto.Protocol.CMD_MIRACLE_WING_UPGRADESC, OnMiracleUpgrade);

        }

        public void Dispose()
        {
            // Unregistering happens only when the connection converts to true, so it is skipped
            // when disposing after the connection is gone.
            if ((bool)GameOnlineManager.MainConnection)
            {
                GameOnlineManager.MainConnection.UnregisterMsg((ushort)CProto.Protocol.CMD_MIRACLE_INFOSC, OnMiracleInfo);
                GameOnlineManager.MainConnection.UnregisterMsg((ushort)CProto.Protocol.CMD_MIRACLE_WING_STRENGTHENSC, OnMiracleStrengthen);
                GameOnlineManager.MainConnection.UnregisterMsg((ushort)CProto.Protocol.CMD_MIRACLE_WING_UPGRADESC, OnMiracleUpgrade);
            }
        }

        #endregion

        #region properties

        /// <summary>
        /// 0 means no wing; the value is sent as a byte and compared against the wing IDs in
        /// replies.
        /// </summary>
        public int WingId
        {
            get
            {
                if (_wingData != null)
                    return _wingData.ID;
                return 0;
            }
        }

        public int CurrentWingStar
        {
            get { return _wingStar; }
        }

        public int CurrentWingMerit
        {
            get { return _wingMerit; }
        }

        public MiracleWingData WingData
        {
            get { return _wingData; }
        }

        public int TimeToResetLucky
        {
            get
            {
                // Counts down from the last sync: with a sync at 100 s and a reset of 60, a read
                // at 130 s returns 30. A reported reset of 0 always gives 0.
                if (_luckyResetTime == 0)
                    return 0;

                return (int)(_refreshTime + _luckyResetTime - Time.realtimeSinceStartup);
            }
        }

        #endregion

        #region event

        private event MiracleChange _changeEvent;

        public void RegisterEvent(MiracleChange handler)
        {
            _changeEvent += handler;
        }

        public void UnregisterEvent(MiracleChange handler)
        {
            _changeEvent -= handler;
        }

        #endregion

        /// <summary>
        /// 强化当前圣翼
        /// </summary>
        /// <param name="curr">0 - gold; 1 - crystal</param>
        public void StrengthenWing(byte curr)
        {
            // Does nothing without a wing or while a strengthen reply is pending. Otherwise it
            // sends the wing's ID and current star, then stores the currency byte; a nonzero value
            // makes WingStrengthening true until OnMiracleStrengthen resets it.
            if (_wingData != null && !WingStrengthening)
            {
                CProto.CMD_MIRACLE_WING_STRENGTHENCS cs = new CProto.CMD_MIRACLE_WING_STRENGTHENCS();
                cs.Cmd = (ushort)(CProto.Protocol.CMD_MIRACLE_WING_STRENGTHENCS);
                cs.m_bCurrency = curr;
                cs.m_bWingID = (byte)WingId;
                cs.m_bWingStar = (byte)CurrentWingStar;
                GameOnlineManager.MainConnection.SendMsg(cs);

                _strengthenState = curr;
            }
        }

        /// <summary>
        /// 圣翼升级
        /// </summary>
        /// <param name="curr">0 - gold; 1 - crystal</param>
        public void UpgradeWing(byte curr)
        {
            // Same guard and flow as StrengthenWing, but it sends the current merit as a ushort
            // and tracks the pending state in _upgradeState.
            if (_wingData != null && !WingUpgrading)
            {
                CProto.CMD_MIRACLE_WING_UPGRADECS cs = new CProto.CMD_MIRACLE_WING_UPGRADECS();
                cs.Cmd = (ushort)(CProto.Protocol.CMD_MIRACLE_WING_UPGRADECS);
                cs.m_bCurrency = curr;
                cs.m_bWingID = (byte)WingId;
                cs.m_wWingMerit = (ushort)CurrentWingMerit;

                GameOnlineManager.MainConnection.SendMsg(cs);

                _upgradeState = curr;
            }
        }

        private bool WingStrengthening
        {
            get { return (_strengthenState != 0); }
        }

        private bool WingUpgrading
        {
            get { return (_upgradeState != 0); }
        }

        #region network handlers

        /// <summary>
        /// 圣翼状态同步
        /// </summary>
        /// <param name="data"></param>
        /// <param name="msgLen"></param>
        void OnMiracleInfo(ref byte[] data, int msgLen)
        {
            // Replaces all wing state; wing data is looked up only for a nonzero ID, so ID 0
            // leaves WingData null and WingId 0.
            CProto.CMD_MIRACLE_INFOSC cs = new CProto.CMD_MIRACLE_INFOSC();
            cs.Decode(ref data, 0, msgLen);

            _wingStar = cs.m_bWingStar;
            _wingMerit = cs.m_wWingMerit;

            _wingData = null;
            if (cs.m_bWingID != 0)
            {
                _wingData = Module<CharacterManager>.Instance.GetMiracleWingData(cs.m_bWingID);
            }

            // Stamping the arrival time here starts the lucky countdown from this reply.
            _refreshTime = Time.realtimeSinceStartup;
            _luckyResetTime = cs.m_dwLuckyReset;

            // Called after the fields are set, so the character manager sees the new wing.
            Module<CharacterManager>.Instance.UpdateMasterMiracleWing();

            // notify
            if (_changeEvent != null)
                _changeEvent(MiracleChangeReason.Info);
        }

        /// <summary>
        /// 圣翼强化结果通知
        /// </summary>
        /// <param name="data"></param>
        /// <param name="msgLen"></param>
        void OnMiracleStrengthen(ref byte[] data, int msgLen)
        {
            // Handles a strengthen result; the pending flag is cleared at the end for every reply,
            // including replies for another wing.
            CProto.CMD_MIRACLE_WING_STRENGTHENSC cs = new CProto.CMD_MIRACLE_WING_STRENGTHENSC();
            cs.Decode(ref data, 0, msgLen);

            // A reply is applied only when it is for the current wing; otherwise only the state
            // flag is cleared.
            if (cs.m_bWingID == (byte)WingId)
            {
                // Fired before _wingStar changes, so listeners can still read the old star.
                if (_changeEvent != null)
                    _changeEvent(MiracleChangeReason.WingPreStrengthen);

                // Only success and lucky results change the star; the shortage codes just show a
                // notice, and any other code shows nothing.
                if (cs.m_bResult == (byte)MessageId.MessageMiracleWingStrengthenSucc)
                {
                    UIMsgCenter.Notify(Localization.GetString("miracle_wing_strengthen_succ"), false);
                    _wingStar = cs.m_bWingStar;
                }
                else if (cs.m_bResult == (byte)MessageId.MessageMiracleWingStrengthenLucky)
                {
                    UIMsgCenter.Notify(Localization.GetString("miracle_wing_strengthen_lucky"), false);
                    _wingStar = cs.m_bWingStar;
                }
                else if (cs.m_bResult == (byte)MessageId.MessageMiracleCrystalNotEnough)
                {
                    UIMsgCenter.Notify(Localization.GetString("generic_lack_crystal_confirm"), false);
                }
                else if (cs.m_bResult == (byte)MessageId.MessageMiracleGoldNotEnough)
                {
                    UIMsgCenter.Notify(Localization.GetString("generic_lack_gold_confirm"), false);
                }
                else if (cs.m_bResult == (byte)MessageId.MessageMiracleMaterialNotEnough)
                {
                    UIMsgCenter.Notify(Localization.GetString("generic_lack_item_confirm"), false);
                }

                // The extra crystal notice appears only when the request was sent with currency
                // byte 1 and the strengthen went through; it quotes strengthenGoldNum from the
                // wing data.
                if (_strengthenState == 1 && (cs.m_bResult == (byte)MessageId.MessageMiracleWingStrengthenSucc || cs.m_bResult == (byte)MessageId.MessageMiracleWingStrengthenLucky))
                {
                    UIMsgCenter.Notify(string.Format(Localization.GetString("miracle_wing_strengthen_bycrystal"), _wingData.strengthenGoldNum), false);
                }

                if (_changeEvent != null)
                    _changeEvent(MiracleChangeReason.WingStrengthen);
            }

            _strengthenState = 0;
        }

        void OnMiracleUpgrade(ref byte[] data, int msgLen)
        {
            CProto.CMD_MIRACLE_WING_UPGRADESC cs = new CProto.CMD_MIRACLE_WING_UPGRADESC();
            cs.Decode(ref data, 0, msgLen);

            if (cs.m_bWingID == (byte)WingId)
            {
                if (_changeEvent != null)
                    _changeEvent(MiracleChangeReason.WingPreUpgrade);

                // Gain is taken before _wingMerit is overwritten: merit 120 with a reply of 150
                // gives 30, which the success notice shows.
                int gain = cs.m_wWingMerit - _wingMerit;
                if (cs.m_bResult == (byte)MessageId.MessageMiracleWingUpgradeSucc)
                {
                    UIMsgCenter.Notify(string.Format(Localization.GetString("miracle_wing_upgrade_succ"), gain), false);
                    _wingMerit = cs.m_wWingMerit;
                }
                else if (cs.m_bResult == (byte)MessageId.MessageMiracleCrystalNotEnough)
                {
                    UIMsgCenter.Notify(Localization.GetString("generic_lack_crystal_confirm"), false);
                }
                else if (cs.m_bResult == (byte)MessageId.MessageMiracleGoldNotEnough)
                {
                    UIMsgCenter.Notify(Localization.GetString("generic_lack_gold_confirm"), false);
                }
                else if (cs.m_bResult == (byte)MessageId.MessageMiracleMaterialNotEnough)
                {
                    UIMsgCenter.Notify(Localization.GetString("generic_lack_item_confirm"), false);
                }

                // The crystal notice depends on gain, which is computed from the reply's merit
                // whatever the result code.
                if (_upgradeState == 1 && gain != 0)
                {
                    UIMsgCenter.Notify(string.Format(Localization.GetString("miracle_wing_upgrade_bycrystal"), _wingData.upgradeGoldNum), false);
                }

                if (_changeEvent != null)
                    _changeEvent(MiracleChangeReason.WingUpgrade);
            }

            // Cleared for every reply, so a new upgrade can be sent even when the reply named
            // another wing.
            _upgradeState = 0;
        }
        #endregion
    }
}
