using UnityEngine;
using CProto;
using Assets.Core;
using Assets.Core.Network;
using Assets.GameLogic.GameModules.ArenaModule;
using Assets.GameLogic.GameModules.GameOnlineModule;

/// <summary>
/// The arena screen ("ArenaUI"): on open it asks for the player's arena info and fills the rank
/// labels and the record list; a rank-list row challenges its player unless the cooldown runs.
/// IsArenaPK marks that the fight now running is its ranking PK.
/// </summary>
public class ArenaUI : MonoBehaviour
{
	public static ArenaUI Instance;

	public bool IsArenaPK { get; set; }

	public UILabel RankLabel;
	public UILabel WinLabel;
	public UILabel CountLabel;
	public RecordList recordList;

	void Awake()
	{
		Instance = this;
	}

	void OnDestroy()
	{
		Instance = null;
	}

	public bool Opened()
	{
		UIBlock block = GetComponent<UIBlock>();
		return block.Opened;
	}

	void OnUIToggle(UIBlock ui)
	{
		if (ui.Opened)
		{
			GameOnlineManager.MainConnection.RegisterMsg((ushort)ARENA_MSG.MSG_GETMYARENA_INFO_SC, new PkgMsgEventHandler(OnMyArenaInfo));
			CMD_GETMYARENA_INFOCS req = new CMD_GETMYARENA_INFOCS();
			req.Cmd = (ushort)ARENA_MSG.MSG_GETMYARENA_INFO_CS;
			req.m_RequestArenaInfo = 1;
			GameOnlineManager.MainConnection.SendMsg(req);
		}
		else
		{
			GameOnlineManager.MainConnection.UnregisterMsg((ushort)ARENA_MSG.MSG_GETMYARENA_INFO_SC, new PkgMsgEventHandler(OnMyArenaInfo));
		}
	}

	void OnMyArenaInfo(ref byte[] data, int msgLen)
	{
		CMD_GETMYARENA_INFOSC info = new CMD_GETMYARENA_INFOSC();
		info.Decode(ref data, 0, msgLen);
		RankLabel.text = info.m_stArenaInfo.m_wRank.ToString();
		WinLabel.text = info.m_stArenaInfo.m_wContinueWin.ToString();
		CountLabel.text = info.m_stArenaInfo.m_bLeftCount.ToString();
		recordList.updateRecord(info);
	}

	/// <summary>
	/// A challenge during the cooldown ArenaManager keeps is refused with a notice.
	/// </summary>
	public void Challenge(uint roleID)
	{
		if (Time.realtimeSinceStartup < Module<ArenaManager>.Instance.coolTime)
		{
			UIMsgCenter.Notify(Localization.GetString("arena_cooling"), false);
			return;
		}
		IsArenaPK = true;
		CMD_DO_ARENA_PKCS req = new CMD_DO_ARENA_PKCS();
		req.Cmd = (ushort)ARENA_MSG.MSG_DO_ARENA_PK_CS;
		req.m_RoleID = roleID;
		GameOnlineManager.MainConnection.SendMsg(req);
	}
}
