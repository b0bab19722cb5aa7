/*
 * Shows the master player's copper, gold, soul force and soul coin, redrawing whenever the player
 * info change event fires. Each label is checked for null, so a prefab can wire only the ones it
 * needs. Start subscribes after the first draw, and OnDestroy unsubscribes once and clears the
 * delegate.
 */
using UnityEngine;
using CProto;
using Assets.Core;
using Assets.GameLogic.GameModules.BattleFormation;
using Assets.GameLogic.GameModules.BuddyModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.MessageModule;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.TacticsModule;
using Assets.GameLogic.GameModules.VIPModule;
using Assets.GameLogic.GameModules.ArenaModule;
using Assets.GameLogic.GameModules.DailyGoalModule;
using Assets.Core.Helper;


public class MoneySoulForceInfo : MonoBehaviour
{	
	public UILabel Coin;
	public UILabel Diamond;
	public UILabel SoulForce;
	public UILabel SoulCoin;
	
	/// <summary>
	/// Kept so OnDestroy can remove the same delegate instance that Start added.
	/// </summary>
	private Assets.GameLogic.GameModules.CharacterModule.CharacterManager.PlayerInfoChange _playerInfoChange;

    void Start()
    {
        RefreshView();
        // -- player info changed event
        _playerInfoChange = new CharacterManager.PlayerInfoChange(OnPlayerInfoChange);
        Module<CharacterManager>.Instance.PlayerInfoChangeEvent += _playerInfoChange;
	}
	
	private void OnDestroy()
	{
		if (_playerInfoChange != null)
		{
			Module<CharacterManager>.Instance.PlayerInfoChangeEvent -= _playerInfoChange;
			_playerInfoChange = null;
		}
	}
	
	private void RefreshView()
	{
		var master = Module<CharacterManager>.Instance.MasterPlayer();
    	// With no master player, the labels are left unchanged.
    	if (!master)
		{
			return;
		}
        
        if (Coin != null)
        {
            uint copper = master.GetAttribute(CONSTANT.LIFEATT_COPPER);
            Coin.text = WelnoRio.ShortenNumberString(copper);
        }

        if (Diamond != null)
        {
            uint gold = master.GetAttribute(CONSTANT.LIFEATT_GOLD);
            Diamond.text = WelnoRio.ShortenNumberString(gold);
        }

        if (SoulForce != null)
        {
            uint soulforce = master.GetAttribute(CONSTANT.LIFEATT_SOULFORCE);
            SoulForce.text = WelnoRio.ShortenNumberString(soulforce);
        }

        if (SoulCoin != null)
        {
            uint soulcoin = master.GetAttribute(CONSTANT.LIFEATT_SOULCOIN);
            SoulCoin.text = WelnoRio.ShortenNumberString(soulcoin);
        }
	}
	
	// The player's info has changed
	private void OnPlayerInfoChange(Player player)
	{
		RefreshView();
	}
}
