/*
 * Mirrors the player's tattoo bag, held in a PackObjManager container, and sends bag-related
 * requests over the main connection. Requests such as EnlargePack, MoveItem, TattooOn and
 * TattooOff only send packets; the local container changes when the server answers.
 * OnFullBagChange rebuilds the bag from a full snapshot, and OnPackEnlarge grows it. The
 * constructor registers both handlers, and Dispose removes them. TattooModule takes this instance
 * through Module<TattooBagModule>.Instance and disposes it together with itself.
 */
using System;

using Assets.GameLogic;
using Assets.GameLogic.GameModules.PackModule;
using Assets.Core.Network;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.Core.DataManager;
using Assets.Core;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.BuddyModule;
using Assets.GameLogic.Data;



namespace Assets.GameLogic.GameModules.TattooModule
{
	public class TattooBagModule : IDisposable
    {

		/// <summary>
		/// Slot count the constructor applies before the server's full-bag message arrives;
		/// OnFullBagChange then resizes the bag to the server's size.
		/// </summary>
		public static int InitBagCapacity = 5;

        public static int MaxBagCapacity = 20;

		/// <summary>
		/// Removes the two handlers registered in the constructor, but only while MainConnection
		/// converts to true; otherwise nothing is unregistered.
		/// </summary>
		public void Dispose()
		{
            if (GameOnlineManager.MainConnection)
            {
                GameOnlineManager.MainConnection.UnregisterMsg(14002, this.OnFullBagChange);
                GameOnlineManager.MainConnection.UnregisterMsg(14006, this.OnPackEnlarge);
            }
		}
		
		
		/// <summary>
		/// Private, so the shared instance is reached through
		/// Module&lt;TattooBagModule&gt;.Instance. Until message 14002 arrives, the bag shows
		/// InitBagCapacity (5) empty slots.
		/// </summary>
		private TattooBagModule()
        {
            BagContainer = Module<PackObjManager>.Instance.GetContainer((byte)4, 0u, true);
            GameOnlineManager.MainConnection.RegisterMsg(14002, this.OnFullBagChange);
            GameOnlineManager.MainConnection.RegisterMsg(14006, this.OnPackEnlarge);

            BagContainer.Reset(InitBagCapacity);
        } 
		
		public PackObjContainer BagContainer { get; set; }
		
		
		/// <summary>
		/// 返回背包是否满了
		/// </summary>
		/// <returns><c>true</c> if this instance is bag full; otherwise, <c>false</c>.</returns>
		public bool IsBagFull()
		{
			return BagContainer.GetEmptyCount() == 0;
		}
		
		//背包是否为空
		public bool IsBagEmpty()
		{
			 return BagContainer.GetObjectCount() == 0;
			
		}
		
		//背包扩展
		public void EnlargePack(int capacity)
		{
			CProto.CMD_ROLE_TATTOOBAGEXTENDCS msg = new CProto.CMD_ROLE_TATTOOBAGEXTENDCS();
			
			msg.Cmd = 14006;
			// The capacity is sent as a single byte, so it must lie between 0 and 255. The local
			// bag grows only when OnPackEnlarge receives the reply.
			msg.m_bPackNum = (byte)capacity;
			
			GameOnlineManager.MainConnection.SendMsg(msg);
			
		}
		
		/// <summary>
        /// 移动两个背包中的物品
        /// </summary>
        /// <param name="srcPos"></param>
        /// <param name="desPos"></param>
		public void MoveItem(byte srcPos, byte desPos)
		{
			AudioManager.Instance.PlayEffect("E2");
			CProto.CMD_PACKOBJ_MOVECS  msg = new CProto.CMD_PACKOBJ_MOVECS();
			
			// Every move uses command 14007, and the container type tells the kinds of move apart.
			// MoveItem always sends the master player's role ID.
			msg.m_bContainerType = 68;
			
			msg.m_dwWearRoleID = Module<CharacterManager>.Instance.MasterPlayer().RoleDynamicInfo.m_dwRoleID;
			
			msg.m_bSrcPos = srcPos;
			msg.m_bDesPos = desPos;
			msg.Cmd = 14007;
			
			GameOnlineManager.MainConnection.SendMsg(msg);
		}
		
		/// <summary>
        /// 魂装上人
        /// </summary>
        /// <param name="bagPos">原有魂的位置</param>
        /// <param name="wearPos">放在人身上的位置</param>
        /// <param name="roleID">角色id</param>
		public void TattooOn(int bagPos, int wearPos, uint roleID)
		{
			AudioManager.Instance.PlayEffect("E3");
			CProto.CMD_PACKOBJ_MOVECS msg = new CProto.CMD_PACKOBJ_MOVECS();
			
			msg.m_bContainerType = 67;
			msg.m_dwWearRoleID = roleID;
			msg.m_bSrcPos = (byte)bagPos;
			msg.m_bDesPos = (byte)wearPos;
			msg.Cmd = 14007;
			
			GameOnlineManager.MainConnection.SendMsg(msg);
		}
        /// <summary>
        /// 魂卸下
        /// </summary>
        /// <param name="bagPos">放的位置</param>
        /// <param name="wearPos">要卸下的魂的位置</param>
        /// <param name="roleID">角色id</param>
		public void TattooOff(int bagPos, int wearPos, uint roleID)
		{
			// A negative bagPos asks for the first free bag slot. For example, if slots 0 to 2 are
			// filled and slot 3 is empty, the tattoo goes to slot 3. If GetEmptyPos also returns a
			// negative value, a warning is shown and no message is sent.
			if (bagPos < 0)
			{
				bagPos = BagContainer.GetEmptyPos();
				if (bagPos < 0)
				{
					UIMsgCenter.Warning(Localization.GetString("bag_full"));
					return;
				}
			}

			AudioManager.Instance.PlayEffect("E3");
			CProto.CMD_PACKOBJ_MOVECS msg = new CProto.CMD_PACKOBJ_MOVECS();
			
			msg.m_bContainerType = 52;
			msg.m_dwWearRoleID = roleID;
			// The direction is the reverse of TattooOn: the source is the worn slot and the
			// destination is the bag slot.
			msg.m_bSrcPos = (byte)wearPos;
			msg.m_bDesPos = (byte)bagPos;
			msg.Cmd = 14007;
			
			GameOnlineManager.MainConnection.SendMsg(msg);
		}
		
		private void OnFullBagChange(ref byte[] data, int msgLen)
		{
            UnityEngine.Debug.Log("OnFullBagChange");
			CProto.CMD_ROLE_TATTOOBAGSC msg = new CProto.CMD_ROLE_TATTOOBAGSC();
			
			msg.Decode(ref data, 0, msgLen);
			// The bag is resized to the server's size first and then filled from the server array,
			// so the objects are placed into a container of the size the server reports.
			BagContainer.Reset(msg.m_stData.m_bBagSize);
			BagContainer.SetObjects(msg.m_stData.m_Bag, msg.m_stData.m_Bag_arraylen);
		}
		
		public void OnPackEnlarge(ref byte[] data, int msgLen)
		{
			CProto.CMD_ROLE_TATTOOBAGEXTENDSC msg = new CProto.CMD_ROLE_TATTOOBAGEXTENDSC();
			msg.Decode(ref data, 0, msgLen);
			
			// The new count comes from the server reply, not from the value passed to EnlargePack,
			// and the same number appears in the notification.
			BagContainer.Enlarge(msg.m_bPackNum);
			
			UIMsgCenter.Notify(string.Format(Localization.GetString("bag_enlarged"), msg.m_bPackNum), false);
		}
    }
}
