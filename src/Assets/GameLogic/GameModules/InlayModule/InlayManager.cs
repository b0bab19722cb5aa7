/*
 * Handles the client side of equipment refining, gem socket unlocking, gem placement, gem
 * upgrading and gem fragment counts. Public request methods build protocol messages and send them
 * on the main connection. The server replies arrive at handlers registered in the constructor,
 * which decode them, show notifications, update cached state and refresh InlayUI or raise
 * OnPieceCntChangeEvent. Refine, unlock, place, upgrade and combine each use a bool gate: the
 * request method clears it before sending and the matching reply handler sets it again, so only
 * one request of each kind waits for a reply. Refine table rows are loaded once in the
 * constructor, and Dispose removes the seven registered handlers.
 */
using CProto;
using UnityEngine;

/// <summary>
/// Inlay manager.
///
/// <para>宝石镶嵌管理类</para>
/// </summary>

using System;
using System.Collections.Generic;
using Assets.Core;
using Assets.Core.DataManager;
using Assets.Core.Network;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.BuddyModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.ItemBagModule;
using Assets.GameLogic.GameModules.MessageModule;
using Assets.GameLogic.GameModules.PackModule;

namespace Assets.GameLogic.GameModules.InlayModule
{
	public class InlayManager : IDisposable
	{
		/// <summary>
		/// Instances come from Module&lt;InlayManager&gt;.Instance, because the constructor below
		/// has no access modifier and is therefore private.
		/// </summary>
		public static InlayManager Instance { get { return Assets.Core.Module<InlayManager>.Instance; } }
		#region Private member

		/// <summary>
		/// Refine process.
		/// </summary>
		private float	_refineProcess;
		
		/// <summary>
		/// Left time to refine.
		/// </summary>
		private float	_leftTime;

		/// <summary>
		/// Refine data manager.
		/// </summary>
		private DataManager<RefineData> _refineData = new DataManager<RefineData>();

        /// <summary>
        /// Each gate is true while no request of its kind awaits a reply. If a reply never arrives,
        /// the gate stays false and later calls of that request method send nothing.
        /// </summary>
        bool _canRefine;
        bool _canPlace;
        bool _canUnlock;
		
		/// <summary>
		/// These two gates start true through their initializers, while the three above are set
		/// true in the constructor.
		/// </summary>
		bool _canRequestUpgradePiece = true;
		bool _canRequestUpgradeDiam = true;
		
		/// <summary>
		/// Fragment counts per colour stay zero until the first OnRequestPieceCnt reply, and each
		/// reply replaces all six together.
		/// </summary>
		private int _greenPiece;
		private int _bluePiece;
		private int _purplePiece;
		private int _goldPiece;
		private int _orangePiece;
		private int _redPiece;

		#endregion
		
		#region Public properties
		/// <summary>
		/// A fraction computed in OnRoleMosaic from the server's perfect count and cycle.
		/// </summary>
		public float RefineProcess
		{
			get
			{
				return _refineProcess;
			}
		}
		
		/// <summary>
		/// An absolute point on the Time.realtimeSinceStartup clock, not a remaining duration, so
		/// readers subtract the current realtimeSinceStartup to get seconds left.
		/// </summary>
		public float LeftTime
		{
			get
			{
				return _leftTime;
			}
		}
		#endregion

        InlayManager()
        {
            // Each handler registered here must also be unregistered in Dispose, or the connection
            // keeps calling into a disposed manager.
            GameOnlineManager.MainConnection.RegisterMsg((int)COMMANDS.EQUIPREFINESC, OnEquipRefine); 
			//播种胚芽/擦亮镜片同步
			GameOnlineManager.MainConnection.RegisterMsg((int)COMMANDS.ROLE_MOSAICSC, OnRoleMosaic);
			//镶嵌空位数变化同步
			GameOnlineManager.MainConnection.RegisterMsg((int)COMMANDS.MOSAIC_AVAILSC, OnMosaicAvail);
			//镶嵌位置宝石镶嵌结果通知
			GameOnlineManager.MainConnection.RegisterMsg((int)COMMANDS.MOSAIC_PLACESC, OnMosaicPlace);
			//宝石高级替换结果通知
			GameOnlineManager.MainConnection.RegisterMsg((int)COMMANDS.MOSAIC_UPGRADESTONESC, OnMosaicUpgradeStone);
			//请求获取宝石碎片
			GameOnlineManager.MainConnection.RegisterMsg((int)COMMANDS.ROB_GEM_CNTSC, OnRequestPieceCnt);
			//组合宝石碎片
			GameOnlineManager.MainConnection.RegisterMsg((int)COMMANDS.ROB_GEM_COMBINESC, OnCombineDiamondPiece);

			// Rows loaded here back GetDataKeyByItemID, GetItemKeyList, GetRefineDataByKey and
			// GetRefineData.
			_refineData.Load("Data/RefineData");
			
			_canRefine = true;
			_canPlace = true;
			_canUnlock = true;
        }

        public delegate void OnPieceCntChangeDelegate();

        /// <summary>
        /// Raised by FirePieceCntChangeEvent after every piece count reply, once all six counts
        /// have been replaced.
        /// </summary>
        public event OnPieceCntChangeDelegate OnPieceCntChangeEvent;

        public void Dispose()
        {
			GameOnlineManager.MainConnection.UnregisterMsg((int)COMMANDS.EQUIPREFINESC, OnEquipRefine);
			GameOnlineManager.MainConnection.UnregisterMsg((int)COMMANDS.ROLE_MOSAICSC, OnRoleMosaic);
			GameOnlineManager.MainConnection.UnregisterMsg((int)COMMANDS.MOSAIC_AVAILSC, OnMosaicAvail);
			GameOnlineManager.MainConnection.UnregisterMsg((int)COMMANDS.MOSAIC_PLACESC, OnMosaicPlace);
			GameOnlineManager.MainConnection.UnregisterMsg((int)COMMANDS.MOSAIC_UPGRADESTONESC, OnMosaicUpgradeStone);
			GameOnlineManager.MainConnection.UnregisterMsg((int)COMMANDS.ROB_GEM_CNTSC, OnRequestPieceCnt);
			GameOnlineManager.MainConnection.UnregisterMsg((int)COMMANDS.ROB_GEM_COMBINESC, OnCombineDiamondPiece);
        }
		
		/// <summary>
		/// Hints the new diamond.
		/// </summary>
		/// <param name="obj">Object.</param>
		public void HintNewDiamond(PackObject obj)
		{
            // Objects that are not ItemObj, or whose data type is not SOC, are ignored without any
            // message.
            ItemObj item = obj as ItemObj;

            if (item != null && item.Data.type == (int)Type.SOC)
            {
                Module<MessageModule.MessageModule>.Instance.OnClient((int)RegisterType.NEWDIAMOND);
            }
		}

        void OnEquipRefine(ref byte[] data, int msgLen)
        {
			// The gate reopens before decoding, so a failed or unexpected reply still allows the
			// next EquipRefine call.
			_canRefine = true;
			
            CMD_EQUIP_REFINESC msg = new CMD_EQUIP_REFINESC();
            msg.Decode(ref data, 0, msgLen);

            // Result 2 shows a localized notice and result 1 a raw warning; any other result,
            // including 0, shows nothing.
            if (msg.m_bResult == 2)
            {
				UIMsgCenter.Notify(Localization.GetString("inlay_refine_error"), false);
            }
			else if (msg.m_bResult == 1)
            {
				UIMsgCenter.Warning("EquipRefine Exception");
            }
        }

        void OnRoleMosaic(ref byte[] data, int msgLen)
        {
            CMD_ROLE_MOSAICSC msg = new CMD_ROLE_MOSAICSC();
            msg.Decode(ref data, 0, msgLen);

            // The float cast keeps the division from truncating. For example, perfect count 6,
            // init value 10, cycle 2 and step 5 give 6 / (10 + 2 × 5) = 0.3.
            _refineProcess = (float) msg.m_cPerfectCnt / (GameDefines.CSConfig.refineInitVal + (float)msg.m_cPerfectCycle * GameDefines.CSConfig.refineStep);

            // The server sends seconds remaining; adding realtimeSinceStartup turns them into a
            // deadline that stays valid however late the UI reads it.
            _leftTime = msg.m_dwPerfectLeftTime + Time.realtimeSinceStartup;

            // When the UI is closed, the values stay in the fields for RefineProcess and LeftTime
            // to report later.
            if(InlayUI.Instance != null)
            {
                InlayUI.Instance.RefreshProcessBar(_refineProcess, _leftTime);
            }
        }

        void OnMosaicAvail(ref byte[] data, int msgLen)
        {
			// The gate reopens first, so the early returns below do not leave unlocking blocked.
			_canUnlock = true;
			
			CMD_MOSAIC_AVAILSC msg = new CMD_MOSAIC_AVAILSC();
            msg.Decode(ref data, 0, msgLen);

            // Result 0 reports failure and stops. Any other value goes on to the lookup, but the
            // slot array is resized only for result 1.
            switch (msg.m_cResult)
            {
                case 0:
				UIMsgCenter.Notify(Localization.GetString("inlay_unlock_error"), false);
                    return;
                case 1:
                    break;
            }

            EquipObj obj = null;

            // Container type 1 means the bag; any other type means the worn container of the
            // master player or of a buddy matched by role ID. EquipRefine and MosaicAvail send 2
            // for worn gear and 1 otherwise.
            if (msg.m_bConType == 1)
            {
                obj = ItemBag.Instance.Container.GetObject(msg.m_bConPos) as EquipObj;
            }
            else
            {
				Player buddyOrSelf = CharacterManager.Instance.MasterPlayer();
				// The master player is tried first; the buddy team is searched only when the role
				// ID differs.
				if (buddyOrSelf.RoleDynamicInfo.m_dwRoleID != msg.m_dwObjectID)
				{
				    buddyOrSelf = BuddyManager.Instance.BuddyTeam.GetBuddyByRoleID(msg.m_dwObjectID);
				    if (!buddyOrSelf)
				    {
				        Debug.LogError("Equip avail, receive data error.");
				        return;
				    }
				}
				
				if (buddyOrSelf)
                {
					obj = buddyOrSelf.WearContainer.GetObject(msg.m_bConPos) as EquipObj;
                }
            }

            if (obj == null)
			{
			    Debug.LogError("Equip avail, receive data error.");
			    return;
			}

            if (msg.m_cResult == 1)
            {
                // The length field and the array are kept equal, because MosaicLock sizes its lock
                // array from the length field.
                obj.m_stMosaicItems_arraylen = msg.m_availCount;

                MosaicItemObj[] mosaicItems = obj.m_stMosaicItems;

                // Existing slots are kept by index and extra slots are filled with new empty
                // objects. For example, 2 old slots and an avail count of 4 keep slots 0–1 and add
                // new ones at 2–3; a smaller count drops the trailing slots.
                obj.m_stMosaicItems = new MosaicItemObj[msg.m_availCount];

                for (int i = 0; i < msg.m_availCount; ++i)
                {
                    if (i < mosaicItems.Length)
                    {
                        obj.m_stMosaicItems[i] = mosaicItems[i];
                    }
                    else
                    {
                        obj.m_stMosaicItems[i] = new MosaicItemObj();
                    }
                }
			
			    if(InlayUI.Instance != null)
			    {
				    InlayUI.Instance.RefreshView();
			    }
            }
        }
		
        void OnMosaicPlace(ref byte[] data, int msgLen)
        {
			// The gate reopens whatever the result; only result 0 shows a warning, and success
			// shows nothing here.
			_canPlace = true;
			
            CMD_MOSAIC_PLACESC msg = new CMD_MOSAIC_PLACESC();
            msg.Decode(ref data, 0, msgLen);

            if(msg.m_cResult == 0)
            {
				UIMsgCenter.Warning("MosaicPlace Exception");
			}
        }
		
        void OnMosaicExchangeStone(ref byte[] data, int msgLen)
        {
            CMD_MOSAIC_EXCHANGESTONESC msg = new CMD_MOSAIC_EXCHANGESTONESC();
            msg.Decode(ref data, 0, msgLen);
        }
		
        void OnMosaicUpgradeStone(ref byte[] data, int msgLen)
        {
			_canRequestUpgradeDiam = true;
			
            CMD_MOSAIC_UPGRADESTONESC msg = new CMD_MOSAIC_UPGRADESTONESC();
            msg.Decode(ref data, 0, msgLen);
			
			// Result 0 is success, 1 not enough material, 2 no room; other values show nothing.
			if(msg.m_cResult == 0)
			{
				UIMsgCenter.Notify(Localization.GetString("inlay_assemblesuc"), false);
			}
			else if(msg.m_cResult == 1)
			{
				UIMsgCenter.Warning(Localization.GetString("inlay_assemblenoenough"));
			}
			else if(msg.m_cResult == 2)
			{
				UIMsgCenter.Warning(Localization.GetString("inlay_assemblenoroom"));
			}
        }		
		
		void OnRequestPieceCnt(ref byte[] data, int msgLen)
		{
			CMD_ROB_GEM_CNTSC msg = new CMD_ROB_GEM_CNTSC();
			msg.Decode(ref data, 0, msgLen);
			
			_greenPiece = msg.m_dwGreenGemCnt;
			_bluePiece = msg.m_dwBlueGemCnt;
			_purplePiece = msg.m_dwPurpleGemCnt;
			_goldPiece = msg.m_dwGoldGemCnt;
			_orangePiece = msg.m_dwOrangeGemCnt;
			_redPiece = msg.m_dwRedGemCnt;
			
			// Subscribers are notified only after all six fields are updated, so they never read a
			// half-updated set.
			FirePieceCntChangeEvent();
		}
		
		void OnCombineDiamondPiece(ref byte[] data, int msgLen)
		{
			_canRequestUpgradePiece = true;
			
			CMD_ROB_GEM_COMBINESC msg = new CMD_ROB_GEM_COMBINESC();
			msg.Decode(ref data, 0, msgLen);
			
			if(msg.m_dwResult == 0)
			{
				UIMsgCenter.Notify(Localization.GetString("inlay_com_suc"), false);
			}
			else if(msg.m_dwResult == 1)
			{
				UIMsgCenter.Warning(Localization.GetString("inlay_com_fail"));
			}
		}
		
        /// <summary>
        /// If a refine reply is still pending, the call does nothing and gives the caller no
        /// signal.
        /// </summary>
        public void EquipRefine(uint roleID, bool isRole, EquipObj obj, bool useStone)
        {
			if(_canRefine)
			{
				_canRefine = false;
				
	            CMD_EQUIP_REFINECS msg = new CMD_EQUIP_REFINECS();
	            msg.m_dwObjectID = roleID;
	            msg.m_bConType = (byte)(isRole ? 2 : 1);
	            msg.m_bConPos = obj.Pos;
				msg.m_bUseRefineStone = (byte)(useStone ? 1 : 0);
	            msg.Cmd = (int)COMMANDS.EQUIPREFINECS;
	            GameOnlineManager.MainConnection.SendMsg(msg);
			}
        }

        public void MosaicLock(uint roleID, bool isRole, EquipObj obj)
        {
            CMD_MOSAIC_LOCKCS msg = new CMD_MOSAIC_LOCKCS();

			// The lock array has m_stMosaicItems_arraylen entries, each copied from the matching
			// slot's m_cLock. This call has no gate, so repeated calls each send a message.
			byte[] lockArray = new byte[obj.m_stMosaicItems_arraylen];
			for(int i = 0; i < lockArray.Length; ++i)
			{
				lockArray[i] = obj.m_stMosaicItems[i].m_cLock;
			}
			
            msg.m_lock = lockArray;
            msg.m_lock_arraylen = (short)lockArray.Length;
            msg.m_dwObjectID = roleID;
            msg.m_bConType = (byte)(isRole ? 2 : 1);
            msg.m_bConPos = obj.Pos;
            msg.Cmd = (int)COMMANDS.MOSAICLOCKCS;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }

        /// <summary>
        /// The reply goes to OnMosaicAvail, which reopens the gate and resizes the equipment's slot
        /// array.
        /// </summary>
        public void MosaicAvail(uint roleID, bool isRole, EquipObj obj)
        {
            if(_canUnlock)
			{
				_canUnlock = false;
				
	            CMD_MOSAIC_AVAILCS msg = new CMD_MOSAIC_AVAILCS();

	            msg.m_dwObjectID = roleID;
	            msg.m_bConType = (byte)(isRole ? 2 : 1);
	            msg.m_bConPos = obj.Pos;
	            msg.Cmd = (int)COMMANDS.MOSAIC_AVAILCS;
	            GameOnlineManager.MainConnection.SendMsg(msg);
			}
        }

        /// <summary>
        /// The positions go out unchanged as worn slot, socket index and bag slot; the reply goes
        /// to OnMosaicPlace.
        /// </summary>
        public void MosaicPlace(uint roleID, byte equipPos, byte mosaicPos, byte itemPos)
        {
            if(_canPlace)
			{
				_canPlace = false;
	            CMD_MOSAIC_PLACECS msg = new CMD_MOSAIC_PLACECS();
	            msg.m_dwObjectID = roleID;
	            msg.m_bWearConPos = equipPos;
	            msg.m_bMosaicPos = mosaicPos;
	            msg.m_bBagConPos = itemPos;
	            msg.Cmd = (int)COMMANDS.MOSAIC_PLACECS;
	            GameOnlineManager.MainConnection.SendMsg(msg);
			}
        }
		
		/// <summary>
		/// 宝石低级替换
		/// </summary>
		/// <param name="baseID">Base ID</param>
		/// <param name="isAllToExchange">If set to <c>true</c> is all to exchange.</param>
        public void MosaicExchangeStone(uint baseID, bool isAllToExchange)
        {
	            // This request has no gate, so each call sends a message.
	            CMD_MOSAIC_EXCHANGESTONECS msg = new CMD_MOSAIC_EXCHANGESTONECS();
	            msg.m_dwBaseID = baseID;
	            msg.m_cFullExchange = (byte)(isAllToExchange ? 1 : 0);
	            msg.Cmd = (int)COMMANDS.MOSAIC_EXCHANGESTONECS;
	            GameOnlineManager.MainConnection.SendMsg(msg);			
        }
		
        /// <summary>
        /// 宝石高级替换
        /// </summary>
        /// <param name="baseID"></param>
        public void MosaicUpgradeStone(uint baseID)
        {
			// The reply goes to OnMosaicUpgradeStone, which reopens this gate and shows the
			// result.
			if(_canRequestUpgradeDiam)
			{
				_canRequestUpgradeDiam = false;
				
				CMD_MOSAIC_UPGRADESTONECS msg = new CMD_MOSAIC_UPGRADESTONECS();
				msg.m_dwBaseID = baseID;
				msg.Cmd = (int)COMMANDS.MOSAIC_UPGRADESTONECS;
				GameOnlineManager.MainConnection.SendMsg(msg);
			}
        }
		
		public void RequestDiamondPieceCnt()
		{
			// The reply goes to OnRequestPieceCnt, which replaces all cached fragment counts and
			// raises OnPieceCntChangeEvent.
			CMD_ROB_GEM_CNTCS msg = new CMD_ROB_GEM_CNTCS();
			msg.m_dwRoleID = 0;
			msg.Cmd = (int)COMMANDS.RB_GEM_CNTCS;
			GameOnlineManager.MainConnection.SendMsg(msg);
		}
		
		public void CombineDiamondPiece(DiamondType type)
		{
			if(_canRequestUpgradePiece)
			{
				_canRequestUpgradePiece = false;
				
				CMD_ROB_GEM_COMBINECS msg = new CMD_ROB_GEM_COMBINECS();
				// The enum value is sent minus one; for example, a DiamondType whose value is 3
				// goes out as 2.
				msg.m_dwGemType = (uint)type - 1;
				msg.Cmd = (int)COMMANDS.RB_GEM_COMBINECS;
				GameOnlineManager.MainConnection.SendMsg(msg);
			}
		}
		
		/// <summary>
		/// A linear scan that returns the key of the first row whose ItemID matches, or -1 when
		/// none does. Keys are converted to short because GetData is called with short keys.
		/// </summary>
		public int GetDataKeyByItemID(int itemID)
		{
			List<object> keyList = null;
			_refineData.GetKeyList(ref keyList);
			
			foreach(object key in keyList)
			{
				short realKey = Convert.ToInt16(key);
				RefineData data = _refineData.GetData(realKey) as RefineData;
				
				if(data.ItemID == itemID)
				{
					return data.Key();
				}
			}
			
			return -1;
		}
		
		/// <summary>
		/// Returns every loaded key as a short, in the order GetKeyList gives them.
		/// </summary>
		public List<short> GetItemKeyList()
		{
			var itemList = new List<short>();
			List<object> keyList = null;
			
			_refineData.GetKeyList(ref keyList);
			
			foreach(object key in keyList)
			{
				short realKey = Convert.ToInt16(key);
				
				itemList.Add(realKey);
			}
			
			return itemList;
		}
		
		public RefineData GetRefineDataByKey(short key)
		{
			return _refineData.GetData(key) as RefineData;
		}
		
		/// <summary>
		/// Unlike GetDataKeyByItemID, this scan does not stop at a match, so the last matching row
		/// wins; it returns null when no row matches.
		/// </summary>
		public RefineData GetRefineData(int itemID)
		{
			RefineData result = null;
			List<object> keyList = null;
			
			_refineData.GetKeyList(ref keyList);
			
			foreach(object key in keyList)
			{
				short realKey = Convert.ToInt16(key);
				RefineData data = _refineData.GetData(realKey) as RefineData;
				
				if(data.ItemID == itemID)
				{
					result = data;
				}
			}
			
			return result;
		}
		
		public string GetDiamondName(int key)
		{
			string name = null;
			
			// Keys 2 to 7 map to colour names; any other key leaves name null before the lookup.
			switch(key)
			{
				case 0x02:
					name = "diam_green";
					break;
				case 0x03:
					name = "diam_blue";
					break;
				case 0x04:
					name = "diam_purple";
					break;
				case 0x05:
					name = "diam_gold";
					break;
				case 0x06:
					name = "diam_orange";
					break;
				case 0x07:
					name = "diam_red";
					break;
				default:
					break;
			}
            return Localization.GetString(name);
		}

		public string GetIconByKey(int key, bool hiQuality = true)
		{
			string result = null;
			
			switch(key)
			{
				case 0x02:
					result = "diam_green";
					break;
				case 0x03:
					result = "diam_blue";
					break;
				case 0x04:
					result = "diam_purple";
					break;
				case 0x05:
					result = "diam_gold";
					break;
				case 0x06:
					result = "diam_orange";
					break;
				case 0x07:
					result = "diam_red";
					break;
				default:
					break;
			}
			
			// Unknown keys return null whatever the quality flag. For example, key 3 with
			// hiQuality false gives "diam_blue_sm".
			return (result == null) || hiQuality ? result : result + "_sm";
		}
		
		public string GetPieceIcon(DiamondType type, bool hiQuality = true)
		{
			string result = null;
			
			switch(type)
			{
				case DiamondType.GreenDiamond:
					result = "greenpiece";
					break;
				case DiamondType.BlueDiamond:
					result = "bluepiece";
					break;
				case DiamondType.PurpleDiamond:
					result = "purplepiece";
					break;
				case DiamondType.GoldDiamond:
					result = "goldpiece";
					break;
				case DiamondType.OrangeDiamond:
					result = "orangepiece";
					break;
				case DiamondType.RedDiamond:
					result = "redpiece";
					break;
				default:
					break;
			}
			
			// Same rule as GetIconByKey: an unlisted type returns null, and the low-quality
			// variant adds "_sm".
			return (result == null) || hiQuality ? result : result + "_sm";
		}

		public int DiamondPieceCount(DiamondType type)
		{
			// Unlisted types return 0, as does every type before the first count reply.
			int result = 0;
			
			switch(type)
			{
				case DiamondType.GreenDiamond:
					result = _greenPiece;
					break;
				case DiamondType.BlueDiamond:
					result = _bluePiece;
					break;
				case DiamondType.PurpleDiamond:
					result = _purplePiece;
					break;
				case DiamondType.GoldDiamond:
					result = _goldPiece;
					break;
				case DiamondType.OrangeDiamond:
					result = _orangePiece;
					break;
				case DiamondType.RedDiamond:
					result = _redPiece;
					break;
				default:
					break;
			}
			
			return result;
		}
		
		/// <summary>
		/// buddy or master have some wears could be mosaic,
		/// UI shows or not.
		/// </summary>
		/// <returns></returns>
		public bool CanUIOpen()
		{
			// The master player is checked first. The method returns true as soon as the master or
			// any buddy wears at least one object, and false otherwise.
			Player player = CharacterManager.Instance.MasterPlayer();
			
			if(player.WearContainer.GetObjectCount() > 0)
			{
				return true;
			}
			
			List<Player> buddyList = BuddyManager.Instance.BuddyTeam.GetBuddys();
			
			foreach(Player buddy in buddyList)
			{
				if(buddy.WearContainer.GetObjectCount() > 0)
				{
					return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// 镶嵌碎片数量改变时，通知UI更新
		/// </summary>
		private void FirePieceCntChangeEvent()
		{
			// The null check skips the call when nothing has subscribed.
			if(OnPieceCntChangeEvent != null)
			{
				OnPieceCntChangeEvent();
			}
		}
	}
}
