/*
 * Fills one row of the battle info list from a player record and the rank it is given, writing
 * name, kills, facility damage, contribution and provisions as label text.
 */
using UnityEngine;
using Assets.Core.Helper;
using CProto;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.Core;

public class AGBattleInfoItem : MonoBehaviour {
	public UILabel Rank;
	public UILabel Name;
	public UILabel food;
	public UILabel KillCount;
	public UILabel DestroyDefend;
	public UILabel Feats;
	public UISprite ArmyRank;
	

	public void ResetItem(BattleFieldDungeonPlayer info , int rank)
	{
		this.Rank.text		     = rank.ToString();
		this.Name.text 	     =  WelnoRio.ConvertToString(info.m_szName);
		
		this.KillCount.text        = info.m_wKill.ToString();
		this.DestroyDefend.text    = info.m_dwFacilityDamage.ToString();
		this.Feats.text            = info.m_dwContribution.ToString();
		// The sprite is picked by rank number, e.g. rank 3 uses armyrank_3; the next line then
		// sets its size to a fixed 39 by 44.
		this.ArmyRank.spriteName   = "armyrank_"+info.m_bRank.ToString();
		this.food.text             = info.m_dwProvision.ToString();
		
		ArmyRank.transform.localScale = new Vector3(39, 44, 1);
	}
}
