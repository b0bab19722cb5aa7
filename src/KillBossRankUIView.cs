/*
 * Shows a world-boss settlement once. The static SettleInfo is consumed the first time the UI
 * opens, which fills the top five rows, the player's own row and the final-kill line, and is then
 * cleared so reopening does not repeat it. RefreshList pads unused top rows with placeholders.
 * OnWarpCity leaves for the main city unless already there, then closes this UI.
 */
using UnityEngine;
using CProto;
using System.Collections.Generic;
using System.Text;
using Assets.GameLogic.GameModules.Worldmap;
using Assets.Core;
using Assets.GameLogic.GameModules.CharacterModule;

public class KillBossRankUIView : MonoBehaviour {
	public UILabel FinalKillLabel;
	
	public KillBossRankItem SelfItem;

	public KillBossRankItem[] Top5 = new KillBossRankItem[5];
	public List<KillBossInfo> Infos = new List<KillBossInfo>();
	private KillBossInfo _selfInfo = null;
	private byte _bossType;
	public static WorldBossDungeonRefresh SettleInfo = null;
	
	public void OnUIToggle(UIBlock ui)
	{
		if(ui.Opened && SettleInfo != null)
		{
			UIMsgCenter.HideModuleState();
			CreateInfo();
			RefreshFinalKill();
			// Cleared only after both refreshes, since RefreshFinalKill also reads it.
			SettleInfo = null;
		}
	}
	
	private void CreateInfo()
	{
		Infos.Clear();
		if(SettleInfo != null)
		{			
			_bossType = SettleInfo.m_cBossType;
			for(int i = 0; i < Top5.Length; i++)
			{
				// A place is filled only when the player array reaches that index and holds a
				// record; rewards come from the settlement at the same index.
				if(SettleInfo.m_players != null 
					&& SettleInfo.m_players.Length > i
					&& SettleInfo.m_players[i] != null)
				{
					string _name = ConvertToString(SettleInfo.m_players[i].m_szName);
					int _coin = (int)SettleInfo.m_settlement[i].m_dwGoldCoin;
					int _crysral = (int)SettleInfo.m_settlement[i].m_dwMineCoin;
					KillBossInfo _info = new KillBossInfo(_name, i + 1, _coin, _crysral);
					Infos.Add(_info);
				}				
			}
			
			string _selfName = Assets.Core.Module<CharacterManager>.Instance.MasterPlayer().name;
			int money = (int)SettleInfo.m_mySettlement.m_dwGoldCoin;
			int crystal = (int)SettleInfo.m_mySettlement.m_dwMineCoin;
			int rank = SettleInfo.m_wMyRank;

			// The player's own entry uses the master player's name with the rank and rewards from
			// the personal settlement.
			_selfInfo = new KillBossInfo(_selfName, rank, money, crystal);
	 	}

		RefreshList();
		RefreshSelfItem();
	}
	
	private void RefreshList()
	{
		for(int i = 0; i < Infos.Count; i++)
		{
			if(Top5[i] != null && Infos[i] != null)
			{
				Top5[i].SetItemType(_bossType);
				Top5[i].ResetItem(Infos[i]);
			}
		}
		// Places past the filled count still get the boss type, then dashes; e.g. three results
		// leave places 4 and 5 as placeholders.
		for(int i = Infos.Count; i < Top5.Length; i++)
		{
			Top5[i].SetItemType(_bossType);
			Top5[i].InitialItem();
		}
	}
	
	private void RefreshFinalKill()
	{
		if(SettleInfo != null)
		{
			// Other boss types name the final striker; type 104 names the first listed player in
			// the high-score text, or an empty name when the list is empty.
			if(_bossType != 104)
			{
				string killName = ConvertToString(SettleInfo.m_szFinalStrike);
				FinalKillLabel.text = string.Format(Localization.GetString("dungeon_pvp_worldboss_finalstrike_n"),killName);

			}else
			{
				string killName = string.Empty;
				if(SettleInfo.m_players.Length > 0)
					killName = ConvertToString(SettleInfo.m_players[0].m_szName);
				
				FinalKillLabel.text = string.Format(Localization.GetString("dungeon_pvp_gangboss_highscore_n"),killName);
			}
		}
	}
	
	private void RefreshSelfItem()
	{
		if(_selfInfo != null)
		{
			SelfItem.SetItemType(_bossType);
			SelfItem.ResetItem(_selfInfo);
		}
	}
	
	private void OnWarpCity()
	{
		UIMsgCenter.HideModuleState();
		string strSate = StateManager.Instance.CurrentStateName;
		if(strSate != "InMainCityState")		
		{
			Assets.Core.Module<WorldmapModule>.Instance.WarpMainCity();
		}
		MainUI.Instance.ToggleUIBlock("KillBossRankUI");		
	}
	
	public string ConvertToString(byte[] bytes)
	{
		string str = null;
		if(bytes != null)
		{
			str = Encoding.UTF8.GetString(bytes);
		}	
		
		return str;
	}
}
