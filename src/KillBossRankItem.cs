/*
 * Shows one row of the boss kill ranking. SetItemType picks which reward icons, labels, tips and
 * damage label are visible. ResetItem then writes the rank, the name and the shortened coin and
 * crystal amounts, and InitialItem shows dashes for empty places.
 */
using UnityEngine;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.Worldmap;

public class KillBossRankItem : MonoBehaviour
{
	public UILabel Ranking;
	public UILabel Name;
	public UILabel Reward1;
	public UILabel Reward2;
	public UISprite uiSprite1;
	public UISprite uiSprite2;

	public UITipObject tipCoin;
	public UITipObject tipCrystal;
	
	public UILabel HurtLabel;
	
	public void SetItemType(byte bossType)
	{
		// Type 104 shows both reward icons and labels with the coin tip; any other type shows only
		// the first label and keeps the second icon on.
		if(bossType == 104)
		{
			uiSprite1.spriteName = "blazon";
			uiSprite2.spriteName = "icn_money";
			uiSprite1.enabled = true;
			uiSprite2.enabled = true;
			Reward1.enabled = true;
			Reward2.enabled = true;
			tipCoin.Tips = "armygroup_dadi";
			tipCrystal.enabled = false;
			HurtLabel.enabled = false;
		}
		else
		{
			HurtLabel.enabled = true;
			uiSprite1.spriteName = "icn_money";
			uiSprite2.spriteName = "item0003";
			uiSprite1.enabled = false;
			uiSprite2.enabled = true;
			Reward1.enabled = true;
			Reward2.enabled = false;
			tipCoin.enabled = false;
			tipCrystal.enabled = false;			
		}
	}

	public void ResetItem(KillBossInfo info)
	{
		Ranking.text = info.Ranking.ToString();
		Name.text = info.Name;
		Reward1.text = WelnoRio.ShortenNumberString((uint)info.Coin);
		// The second icon shows only for a nonzero crystal amount, overriding SetItemType, so
		// SetItemType has to run first.
		if(info.Crystal != 0)
			uiSprite2.enabled = true;
		else
			uiSprite2.enabled = false;
		Reward2.text = WelnoRio.ShortenNumberString((uint)info.Crystal);
	}

	public void InitialItem()
	{
		Ranking.text = "-";
		Name.text = "-";
		Reward1.text = string.Empty;
		Reward2.text = string.Empty;
	}
}
