/*
 * Fills one ranking row with the player name, the tower record through the localized
 * babel_rankrecord format, the rank number and an army-rank icon whose sprite name is armyrank_
 * followed by the role's army rank.
 */
using UnityEngine;
using Assets.Core.Helper;
using Assets.Core;
using Assets.GameLogic.GameModules;
using CProto;

public class BabelRankTheme : MonoBehaviour
{
    public UISprite ArmyRankIcon;
    public UILabel RankLabel;
    public UILabel NameLabel;
    public UILabel RecordLabel;

    public void ResetItem(TowerRank info, int index)
    {
        // A null entry returns before any label changes, so the row keeps its previous text.
        if (info == null)
        {   return; }

        NameLabel.text = WelnoRio.ConvertToString(info.m_szName);
        RecordLabel.text = string.Format(Localization.GetString("babel_rankrecord"), info.m_dwTower);
        RankLabel.text = index.ToString();
        ArmyRankIcon.spriteName = "armyrank_" + info.m_RoleArmyRank;
    }
	
	// Update is called once per frame
	void Update()
	{
	
	}
}
