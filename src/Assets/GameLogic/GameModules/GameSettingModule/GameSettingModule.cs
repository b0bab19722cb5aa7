/*
 * Keeps the client's settings: effect and music switches and a video quality level stored in
 * PlayerPrefs, per-feature confirm-hint flags, and gift-item hint overrides keyed by cost. The
 * constructor registers five server-message handlers and loads the prefs. Dispose unregisters the
 * same handlers and saves, so the two calls bracket the module's life on the main connection. The
 * module also sends role deletion, phone registration, phone auth code and gift code requests.
 * Before sending the auth code or gift code, it snapshots eight player attributes. On a success
 * reply it reads them again and shows a tip for each one that rose.
 */
using Assets.Core;
using Assets.Core.DataManager;
using Assets.Core.Helper;
using Assets.Core.Network;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using CProto;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Assets.GameLogic.GameModules.GameSettingModule
{
    public class GameSettingModule : IDisposable
    {
        /// <summary>
        /// Resolves through Module&lt;GameSettingModule&gt;, so callers share the one instance that
        /// module holder keeps.
        /// </summary>
        public static GameSettingModule Instance { get { return Assets.Core.Module<GameSettingModule>.Instance; } }
        private bool _effect;
        private bool _music;
        private bool _regPhone;

        /// <summary>
        /// All confirm-hint flags start true. LoadFromPrefs then sets ConsumeHint = true, which
        /// writes many of them again, so these initial values matter mostly for the flags that
        /// setter does not touch.
        /// </summary>
        private bool _inlayHint = true;
        private bool _practiceHint = true;
        private bool _tacticeHint = true;
        private bool _tacticeCoolHint = true;
        private bool _forgeHint = true;
        private bool _forgeCoolHint =true;
        private bool _reviveConsumeHint = true;
        private bool _wingStrengthenConsumeHint = true;
        private bool _wingUpgradeConsumeHint = true;
        private bool _worldMapHint = true;
        private bool _eliteHint = true;
        private bool _assembleHint = true;
        private bool _shopHint = true;
        private bool _bagHint = true;
        private bool _tattooBagHint = true;
        private bool _consumeHint = true;
        private bool _addSP = true;

        /// <summary>
        /// Overrides keyed by gift-item cost. They are consulted only while _totalGiftItemHint is
        /// true, and they live only in memory because SaveToPrefs does not write them.
        /// </summary>
        protected Dictionary<int,bool> _GiftItemHint=new Dictionary<int,bool>();
        protected bool _totalGiftItemHint = true;

        /// <summary>
        /// Six slots filled by OnOpenFunction from the PLAYER_INITDATA reply. Slots the reply does
        /// not cover keep their previous values.
        /// </summary>
        private int[] _openFunction = new int[6];
        /// <summary>
        /// Attribute snapshot taken by GetMasterAttribute. Its index order (SP, clover, buddy
        /// token, gold, copper, contribution, exp, soulforce) must match the cases in
        /// CheckChangeAttribute.
        /// </summary>
        private List<int> _attributeList = new List<int>();

        public delegate void RefreshPhoneHandler();
        public event RefreshPhoneHandler refreshPhoneHandler;

        public delegate void RefreshCodeHandler();
        public event RefreshCodeHandler refreshCodeHandler;

        public delegate void ChangeEffectHandler(int level);
        public event ChangeEffectHandler ChangeEffectHandlerEvent;

        /// <summary>
        /// Registers the handlers before loading prefs. Constructing the module therefore also
        /// applies the mute state and quality level, through the Effect/Music setters and
        /// LoadFromPrefs.
        /// </summary>
        public GameSettingModule()
        {
            GameOnlineManager.MainConnection.RegisterMsg((ushort)SERVER_CMD.PLAYER_REMOVEROLE, OnDelRole);
            GameOnlineManager.MainConnection.RegisterMsg((ushort)SERVER_CMD.REG_PHONE, OnRegPhone);
            GameOnlineManager.MainConnection.RegisterMsg((ushort)SERVER_CMD.REG_PHONE_AUTH, OnRegCode);
            GameOnlineManager.MainConnection.RegisterMsg((ushort)SERVER_CMD.REG_GIFT_CODE, OnRegGiftCode);
            GameOnlineManager.MainConnection.RegisterMsg((ushort)SERVER_CMD.PLAYER_INITDATA, OnOpenFunction); 
            LoadFromPrefs();
        }

        /// <summary>
        /// The global switch gates everything: when _totalGiftItemHint is false the answer is false
        /// for every cost. Otherwise a stored override for this cost wins, and a cost with no entry
        /// gives true. For example, with the total switch on and cost 50 set to false, cost 50
        /// returns false and cost 30 returns true.
        /// </summary>
        public bool GetGiftItemHint(int nGiftItemCost)
        {
            bool bHint=_totalGiftItemHint;
            if (bHint)
            {
                bool thishint=true;
                if (_GiftItemHint.TryGetValue(nGiftItemCost, out thishint))
                {
                    bHint=thishint;
                }
            }
            return bHint;
        }

        /// <summary>
        /// Adds or overwrites the override for this cost; a repeated call keeps only the last
        /// value.
        /// </summary>
        public void SetGiftItemHint(int nGiftItemCost, bool bHint)
        {
            _GiftItemHint[nGiftItemCost] = bHint;
        }

        public bool InlayHint
        {
            set
            {
                _inlayHint = value;
            }
            get
            {
                return _inlayHint;
            }
        }

        public bool PracticeHint
        {
            set
            {
                _practiceHint = value;
            }
            get
            {
                return _practiceHint;
            }
        }

        public bool TacticeHint
        {
            set
            {
                _tacticeHint = value;
            }
            get
            {
                return _tacticeHint;
            }
        }

        public bool TacticeCooLHint
        {
            set
            {
                _tacticeCoolHint = value;
            }
            get
            {
                return _tacticeCoolHint;
            }
        }

        public bool ForgeHint
        {
            set
            {
                _forgeHint = value;
            }
            get
            {
                return _forgeHint;
            }
        }

        public bool ForgeCoolHint
        {
            set
            {
                _forgeCoolHint = value;
            }
            get
            {
                return _forgeCoolHint;
            }
        }

        public bool ReviveConsumeHint
        {
            set
            {
                _reviveConsumeHint = value;
            }
            get
            {
                return _reviveConsumeHint;
            }
        }

        public bool WingStrengthenConsumeHint
        {
            set
            {
                _wingStrengthenConsumeHint = value;
            }
            get
            {
                return _wingStrengthenConsumeHint;
            }
        }

        public bool WingUpgradeConsumeHint
        {
            set
            {
                _wingUpgradeConsumeHint = value;
            }
            get
            {
                return _wingUpgradeConsumeHint;
            }
        }

        public bool WorldMapHint
        {
            set
            {
                _worldMapHint = value;
            }
            get
            {
                return _worldMapHint;
            }
        }

        public bool EliteHint
        {
            set
            {
                _eliteHint = value;
            }
            get
            {
                return _eliteHint;
            }
        }

        public bool AssembleHint
        {
            set
            {
                _assembleHint = value;
            }
            get
            {
                return _assembleHint;
            }
        }

        public bool ShopHint
        {
            set
            {
                _shopHint = value;
            }
            get
            {
                return _shopHint;
            }
        }

        public bool BagHint
        {
            set
            {
                _bagHint = value;
            }
            get
            {
                return _bagHint;
            }
        }

        public bool TattooBagHint
        {
            set
            {
                _tattooBagHint = value;
            }
            get
            {
                return _tattooBagHint;
            }
        }

        public bool AddSPHint
        {
            set
            {
                _addSP = value;
            }
            get
            {
                return _addSP;
            }
        }

        /// <summary>
        /// Setting this writes the value into many of the individual flags, including the total
        /// gift-item switch, but not into ReviveConsumeHint, the two wing hints or the per-cost
        /// gift overrides. Reading it returns only _consumeHint, not a combination of the other
        /// flags.
        /// </summary>
        public bool ConsumeHint
        {
            set
            {
                _practiceHint = value;
                _tacticeHint = value;
                _worldMapHint = value;
                _eliteHint = value;
                _assembleHint = value;
                _shopHint = value;
                _bagHint = value;
                _tattooBagHint = value;
                _consumeHint = value;
                _tacticeCoolHint = value;
                _forgeCoolHint = true;
                _forgeHint = true;
                _addSP = value;
                _totalGiftItemHint = value;
                _inlayHint = true;
            }
            get
            {
                return _consumeHint;
            }
        }

        /// <summary>
        /// Setting the flag also mutes or unmutes sound effects at once (false mutes), so assigning
        /// it has an audible side effect.
        /// </summary>
        public bool Effect
        {
            get
            {
                return _effect;
            }
            set
            {
                _effect = value;
                AudioManager.Instance.MuteEffect(!_effect);
            }
        }

        /// <summary>
        /// Like Effect: false mutes the music through AudioManager immediately.
        /// </summary>
        public bool Music
        {
            get
            {
                return _music;
            }
            set
            {
                _music = value;
                AudioManager.Instance.MuteMusic(!_music);
            }
        }

        public bool RegPhone
        {
            get
            {
                return _regPhone;
            }
            set
            {
                _regPhone = value;
            }
        }

        /// <summary>
        /// OnOpenFunction writes by index into whatever array is set here. An array shorter than
        /// six would make that write throw for a reply with more entries.
        /// </summary>
        public int[] OpenFunction
        {
            get
            {
                return _openFunction;
            }
            set
            {
                _openFunction = value;
            }
        }


        /// <summary>
        /// Quality level index passed to QualitySettings. In prefs, -1 means no level has been
        /// chosen yet.
        /// </summary>
        public int VideoValue
        {
            get;
            set;
        }

        /// <summary>
        /// Unregisters the handlers that the constructor registered, then persists effect, music
        /// and video.
        /// </summary>
        public void Dispose()
        {
            GameOnlineManager.MainConnection.UnregisterMsg((ushort)SERVER_CMD.PLAYER_REMOVEROLE, OnDelRole);
            GameOnlineManager.MainConnection.UnregisterMsg((ushort)SERVER_CMD.REG_PHONE, OnRegPhone);
            GameOnlineManager.MainConnection.UnregisterMsg((ushort)SERVER_CMD.REG_PHONE_AUTH, OnRegCode);
            GameOnlineManager.MainConnection.UnregisterMsg((ushort)SERVER_CMD.REG_GIFT_CODE, OnRegGiftCode);
            GameOnlineManager.MainConnection.UnregisterMsg((ushort)SERVER_CMD.PLAYER_INITDATA, OnOpenFunction); 
            SaveToPrefs();
        }

        public void LoadFromPrefs()
        {
            // Resets the confirm-hint flags on every load, because only effect, music and video
            // are stored in prefs.
            ConsumeHint = true;
            // A missing key defaults to 1, so a first run starts with effects and music on. Any
            // stored value above 0 counts as on.
            Effect = PlayerPrefs.GetInt("setting_on_effect", 1) > 0 ? true : false;
            Music = PlayerPrefs.GetInt("setting_on_music", 1) > 0 ? true : false;
			VideoValue = PlayerPrefs.GetInt("setting_on_video", -1);

            if(SystemInfo.systemMemorySize < 800)
            {
                WelnoRio.LowMemDevice = true;
            }

            WelnoRio.LowMemDevice = false;
            // A default is chosen only when no level was stored. For example, a device reporting
            // 512 MB with no saved value gets level 0, while one reporting 2048 MB gets level 1. A
            // stored level is kept on any device.
            if(SystemInfo.systemMemorySize < 1000)
            {
                if(VideoValue == -1)
                {
                    VideoValue = 0;
                }
            }
            else
            {
                if(VideoValue == -1)
                {
                    VideoValue = 1;
                }
            }

            if (VideoValue == -1)
            {
                VideoValue = 1;
            }

            // Applies the chosen level right away, so loading prefs changes the rendering quality.
            QualitySettings.SetQualityLevel(VideoValue);
        }

        public void LoadFromServer()
        {

        }

        /// <summary>
        /// Writes only three keys and calls PlayerPrefs.Save so they reach storage now, not just at
        /// application exit.
        /// </summary>
        public void SaveToPrefs()
        {
            PlayerPrefs.SetInt("setting_on_effect", _effect ? 1 : 0);
            PlayerPrefs.SetInt("setting_on_music", _music ? 1 : 0);
			PlayerPrefs.SetInt("setting_on_video", VideoValue);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// On result 0 the role is gone on the server. The recent-role entry is cleared and saved
        /// before ReturnToLogin, so the login screen does not preselect the deleted role. Other
        /// results do nothing.
        /// </summary>
        private void OnDelRole(ref byte[] data, int msgLen)
        {
            CMD_DELROLESC msg = new CMD_DELROLESC();
            msg.Decode(ref data, 0, msgLen);

            if (msg.m_nResult == 0)
            {
                Module<GameOnlineManager>.Instance.AccountManager.RecentAccount.RecentRole = 0;
                Module<GameOnlineManager>.Instance.AccountManager.Save();
                Module<GameOnlineManager>.Instance.ReturnToLogin();
            }
        }

        /// <summary>
        /// Maps result codes to notices: 0 is success and raises refreshPhoneHandler, 1 gets its
        /// own notice, and any other code shows the failure notice.
        /// </summary>
        private void OnRegPhone(ref byte[] data, int msgLen)
        {
            CMD_REG_PHONESC msg = new CMD_REG_PHONESC();
            msg.Decode(ref data, 0, msgLen);
            if (msg.m_nResult == 0)
            {
                UIMsgCenter.Notify(Localization.GetString("setting_phonesuccess"), false);

                FirePhoneEventHandler();
            }
			else if(msg.m_nResult == 1)
			{
				UIMsgCenter.Notify(Localization.GetString("setting_reged"), false); 
			}
            else
            {
                UIMsgCenter.Notify(Localization.GetString("setting_phonefault"), false); 
            }
        }

        /// <summary>
        /// Clears first so repeated calls do not append a second snapshot. Values are read as
        /// floats and truncated to int.
        /// </summary>
        private void GetMasterAttribute()
        {
            _attributeList.Clear();
            Player master = Module<CharacterManager>.Instance.MasterPlayer();
            int sp = (int)master.GetAttribute(CONSTANT.LIFEATT_SP);
            _attributeList.Add(sp);
            int clover = (int)master.GetAttribute(CONSTANT.LIFEATT_CLOVER);
            _attributeList.Add(clover);
            int token = (int)master.GetAttribute(CONSTANT.LIFEATT_BUDDYTOKEN);
            _attributeList.Add(token);
            int gold = (int)master.GetAttribute(CONSTANT.LIFEATT_GOLD);
            _attributeList.Add(gold);
            int copper = (int)master.GetAttribute(CONSTANT.LIFEATT_COPPER);
            _attributeList.Add(copper);
            int contribution = (int)master.GetAttribute(CONSTANT.LIFEATT_CONTRIBUTION);
            _attributeList.Add(contribution);
            int exp = (int)master.GetAttribute(CONSTANT.LIFEATT_EXP);
            _attributeList.Add(exp);
            int soulforce = (int)master.GetAttribute(CONSTANT.LIFEATT_SOULFORCE);
            _attributeList.Add(soulforce);
        }

        /// <summary>
        /// Runs one comparison per snapshot entry. If no snapshot was taken, the list is empty and
        /// nothing is checked.
        /// </summary>
        private void CheckMasterAttribute()
        {
            for (int i = 0, count = _attributeList.Count; i < count; i++)
            {
                CheckChangeAttribute(i);
            }
        }

        /// <summary>
        /// Compares the current value with the snapshot at the same index and reports only
        /// increases. For example, gold 100 in the snapshot and 150 now gives a delta of 50,
        /// formatted into the attribute-change text with the crystal label. A drop or no change
        /// shows nothing.
        /// </summary>
        private void CheckChangeAttribute(int index)
        {
            Player master = Module<CharacterManager>.Instance.MasterPlayer();
            switch (index)
            {
                case 0:
                    int sp = (int)master.GetAttribute(CONSTANT.LIFEATT_SP);
                    if (sp > _attributeList[index])
                    {
                        int spDelta = sp - _attributeList[index];
                        string spTips = string.Format(Localization.GetString("setting_attributechange"),spDelta,Localization.GetString("tips_strength"));
                        HintTips(spTips);
                    }
                    break;
                case 1:
                    int clover = (int)master.GetAttribute(CONSTANT.LIFEATT_CLOVER);
                    if (clover > _attributeList[index])
                    {
                        int cloverDelta = clover - _attributeList[index];
                        string cloverTips = string.Format(Localization.GetString("setting_attributechange"), cloverDelta, Localization.GetString("tips_4leaf_grass"));
                        HintTips(cloverTips);
                    }
                    break;
                case 2:
                    int token = (int)master.GetAttribute(CONSTANT.LIFEATT_BUDDYTOKEN);
                    if (token > _attributeList[index])
                    {
                        int tokenDelta = token - _attributeList[index];
                        string tokenTips = string.Format(Localization.GetString("setting_attributechange"), tokenDelta, Localization.GetString("tips_tiket"));
                        HintTips(tokenTips);
                    }
                    break;
                case 3:
                    int gold = (int)master.GetAttribute(CONSTANT.LIFEATT_GOLD);
                    if (gold > _attributeList[index])
                    {
                        int goldDelta = gold - _attributeList[index];
                        string goldTips = string.Format(Localization.GetString("setting_attributechange"), goldDelta, Localization.GetString("tips_crystal"));
                        HintTips(goldTips);
                    }
                    break;
                case 4:
                    int copper = (int)master.GetAttribute(CONSTANT.LIFEATT_COPPER);
                    if (copper > _attributeList[index])
                    {
                        int copperDelta = copper - _attributeList[index];
                        string copperTips = string.Format(Localization.GetString("setting_attributechange"), copperDelta, Localization.GetString("tips_coin"));
                        HintTips(copperTips);
                    }
                    break;
                case 5:
                    int feats = (int)master.GetAttribute(CONSTANT.LIFEATT_CONTRIBUTION);
                    if (feats > _attributeList[index])
                    {
                        int featsDelta = feats - _attributeList[index];
                        string featsTips = string.Format(Localization.GetString("setting_attributechange"), featsDelta, Localization.GetString("tips_feats"));
                        HintTips(featsTips);
                    }
                    break;
                case 6:
                    int exp = (int)master.GetAttribute(CONSTANT.LIFEATT_EXP);
                    if (exp > _attributeList[index])
                    {
                        int expDelta = exp - _attributeList[index];
                        string expTips = string.Format(Localization.GetString("setting_attributechange"), expDelta,  Localization.GetString("tips_exp"));
                        HintTips(expTips);
                    }
                    break;
                case 7:
                    int forceSoul = (int)master.GetAttribute(CONSTANT.LIFEATT_SOULFORCE);
                    if (forceSoul > _attributeList[index])
                    {
                        int forceSoulDelta = forceSoul - _attributeList[index];
                        string forceSoulTips = string.Format(Localization.GetString("setting_attributechange"), forceSoulDelta, Localization.GetString("tips_soulforce"));
                        HintTips(forceSoulTips);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// If the settings view is not open, the tip is dropped rather than queued.
        /// </summary>
        private void HintTips(string tips)
        {
            if (GameSettingView.Instance != null)
            {
                GameSettingView.Instance.HintTips(tips);
            }
        }

        /// <summary>
        /// On success the listeners run first, then the attribute gains are shown against the
        /// snapshot SendCode took. The phone is then marked registered and the prefs are saved.
        /// Result 2 reports a full bag, 1 reports an already-used code, and anything else reports a
        /// failed code.
        /// </summary>
        private void OnRegCode(ref byte[] data, int msgLen)
        {
            CMD_REG_PHONE_AUTHSC msg = new CMD_REG_PHONE_AUTHSC();
            msg.Decode(ref data, 0, msgLen);
            if (msg.m_nResult == 0)
            {
                FireCodeEventHandler();
                CheckMasterAttribute();
                _regPhone = true;
                SaveToPrefs();
            }
            else if (msg.m_nResult == 2)
            {
                UIMsgCenter.Notify(Localization.GetString("bag_full"), false); 
            }
			else if(msg.m_nResult == 1)
			{
				UIMsgCenter.Notify(Localization.GetString("setting_regcodeed"), false); 
			}
            else
            {
                UIMsgCenter.Notify(Localization.GetString("setting_codefault"), false);
            }
        }

        /// <summary>
        /// Success shows the attribute gains against the snapshot SendGiftCode took, then the
        /// success notice. Result 2 means a full bag, 1 an already-used code and 101 a bad code.
        /// Any other result shows nothing.
        /// </summary>
        private void OnRegGiftCode(ref byte[] data, int msgLen)
        {
            CMD_REG_GIFT_CODESC msg = new CMD_REG_GIFT_CODESC();
            msg.Decode(ref data, 0, msgLen);
            if (msg.m_nResult == 0)
            {
                CheckMasterAttribute();
                UIMsgCenter.Notify(Localization.GetString("setting_giftcodesuccess"), false);
            }
            else if (msg.m_nResult == 2)
            {
                UIMsgCenter.Notify(Localization.GetString("bag_full"), false);
            }
            else if (msg.m_nResult == 1)
            {
                UIMsgCenter.Notify(Localization.GetString("setting_giftcodeed"), false);
            }
            else if (msg.m_nResult == 101)
            {
                UIMsgCenter.Notify(Localization.GetString("setting_codefault"), false);
            }

        }

        /// <summary>
        /// Null check avoids invoking an event with no subscribers. The same pattern is used by the
        /// two fire methods below.
        /// </summary>
        private void FirePhoneEventHandler()
        {
            if (refreshPhoneHandler != null)
            {
                refreshPhoneHandler();
            }
        }

        private void FireCodeEventHandler()
        {
            if (refreshCodeHandler != null)
            {
                refreshCodeHandler();
            }
        }

        /// <summary>
        /// Public so other code can raise the effect-level change. It does nothing when nobody has
        /// subscribed.
        /// </summary>
        public void FireChangeEffectHandlerEvent(int level)
        {
            if (ChangeEffectHandlerEvent != null)
            {
                ChangeEffectHandlerEvent(level);
            }
        }


        /// <summary>
        /// Uses the current master player's role id. The reply is handled by OnDelRole.
        /// </summary>
        public void DelRole()
        {
            CMD_DELROLECS msg = new CMD_DELROLECS();
            msg.m_RoleID = Module<CharacterManager>.Instance.MasterPlayer().GetRoleID();
            msg.Cmd = (ushort)SERVER_CMD.PLAYER_REMOVEROLE;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }

        /// <summary>
        /// Unlike the code requests, this one also tells UIMsgCenter to wait for the REG_PHONE
        /// reply.
        /// </summary>
        public void SendPhone(string str)
        {
            CMD_REG_PHONECS msg = new CMD_REG_PHONECS();
            msg.m_szPhone = ConvertToBytes(str);
            // The length field is a byte, so a UTF-8 encoding longer than 255 bytes would wrap
            // when cast.
            msg.m_szPhone_arraylen = (byte)msg.m_szPhone.Length;
            msg.Cmd = (ushort)SERVER_CMD.REG_PHONE;
            GameOnlineManager.MainConnection.SendMsg(msg);
            UIMsgCenter.WaitForNetMsg((ushort)SERVER_CMD.REG_PHONE);
        }

        /// <summary>
        /// The snapshot must be taken before sending, so that OnRegCode can measure what the server
        /// granted.
        /// </summary>
        public void SendCode(string str)
        {
            GetMasterAttribute();
            CMD_REG_PHONE_AUTHCS msg = new CMD_REG_PHONE_AUTHCS();
            msg.m_szPhoneAuth = ConvertToBytes(str);
            msg.m_szPhoneAuth_arraylen = (byte)msg.m_szPhoneAuth.Length;
            msg.Cmd = (ushort)SERVER_CMD.REG_PHONE_AUTH;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }

        /// <summary>
        /// Same order as SendCode: the snapshot first, so OnRegGiftCode compares against
        /// pre-request values.
        /// </summary>
        public void SendGiftCode(string str)
        {
            GetMasterAttribute();
            CMD_REG_GIFT_CODECS msg = new CMD_REG_GIFT_CODECS();
            msg.m_szGIFTCODE = ConvertToBytes(str);
            msg.m_szGIFTCODE_arraylen = (byte)msg.m_szGIFTCODE.Length;
            msg.Cmd = (ushort)SERVER_CMD.REG_GIFT_CODE;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }


        /// <summary>
        /// Returns an empty array for a null or empty string. The result is UTF-8, so its length can be
        /// greater than str.Length for non-ASCII text.
        /// </summary>
        private byte[] ConvertToBytes(string str)
        {
            byte[] bytes = new byte[0];
            if (!string.IsNullOrEmpty(str))
            {
                bytes = new byte[str.Length];
                bytes = Encoding.UTF8.GetBytes(str);
            }

            return bytes;
        }

        /// <summary>
        /// Copies at most six entries to fit _openFunction. For example, a reply with 8 entries
        /// fills slots 0 to 5 and ignores the rest, and a reply with 3 leaves slots 3 to 5
        /// unchanged.
        /// </summary>
        private void OnOpenFunction(ref byte[] data, int msgLen)
        {
            CMD_GAME_INITSC msg = new CMD_GAME_INITSC();
            msg.Decode(ref data, 0, msgLen);
            short max = msg.m_arrInit_arraylen > 6 ? (short)6 : msg.m_arrInit_arraylen;
            for (short i = 0; i < max; i++)
            {
                _openFunction[i] = msg.m_arrInit[i];
            }
        }
    }

}
