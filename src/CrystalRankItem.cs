/*
 * Shows one crystal-dungeon ranking row. The record overload decodes the UTF-8 name bytes and
 * forwards to the string overload, while a null record blanks all four labels.
 */
using UnityEngine;
using CProto;
using System.Text;


public class CrystalRankItem : MonoBehaviour {
	public UILabel name;
	public UILabel rank;
	public UILabel minecoin;
	public UILabel streak;
	
	public void Refresh(ushort playerRank, CrystalDungeonPlayer data)
	{
		if(null != data) {
			string playerName = Encoding.UTF8.GetString(data.m_szName);
			Refresh(playerName, playerRank, data.m_dwMineCoin, data.m_wStreak);
		} else {
			name.text 		= null;
			rank.text 		= null;
			minecoin.text 	= null;
			streak.text 	= null;
		}
	}
	
	public void Refresh(string playerName, ushort playerRank, uint playerMinecoin, ushort playerStreak)
	{
		name.text 		= playerName;
		rank.text 		= playerRank.ToString();
		minecoin.text 	= playerMinecoin.ToString();
		streak.text 	= playerStreak.ToString();
	}
}
