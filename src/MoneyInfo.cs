/*
 * Shows the master player's copper, gold and a third currency whose value, icon and tip depend on
 * which shop view is open. The view redraws when player info changes and when a UI block opens. A
 * rise in gold compared with the last value seen plays sound effect "E21". The -1 starting values
 * mean "not read yet", so the first refresh only records the amounts and plays no sound.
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
using Assets.GameLogic.GameModules.DailyGoalModule;
using Assets.GameLogic.GameModules.ArenaModule;
using Assets.GameLogic.GameModules.BenefitModule;
using Assets.GameLogic.GameModules.GameSettingModule;
using Assets.Core.Helper;

public class MoneyInfo : MonoBehaviour
{	
	public UILabel Coin;
	public UILabel Money;
	
	public UILabel Feats;
	public UISprite FeatsSprite;
	
	public UISprite MoneySprite;
	public UISprite CoinSprite;
	
	public UITipObject Tips;
	
	private Assets.GameLogic.GameModules.CharacterModule.CharacterManager.PlayerInfoChange _playerInfoChange;
	
	public static MoneyInfo Instance;
	
	private uint _oldLevel;
	/// <summary>
	/// -1 marks that no value has been read yet.
	/// </summary>
	private int _copper = -1;
	private int _gold = -1;
	
	private void Awake()
	{
		Instance = this;
	}
	
	private void Start ()
	{			
		RefreshView();
		// -- player info changed event
		_playerInfoChange = new CharacterManager.PlayerInfoChange(OnPlayerInfoChange);
		Module<CharacterManager>.Instance.PlayerInfoChangeEvent += _playerInfoChange;
	}

	public void OnUIToggle(UIBlock ui)
	{
		// Only opening a block causes a redraw; closing one does not.
		if (ui.Opened)
		{		
			RefreshView();
		}
	}
	
	private void OnDestroy()
	{
		// Checked so the unsubscribe runs at most once; the field is cleared afterwards.
		if (_playerInfoChange != null)
		{
			Module<CharacterManager>.Instance.PlayerInfoChangeEvent -= _playerInfoChange;
			_playerInfoChange = null;
		}
	}
	
	public void RefreshView()
	{
		var master = Module<CharacterManager>.Instance.MasterPlayer();
    	if (!master)
		{
			return;
		}
		
		var copper = master.GetAttribute(CONSTANT.LIFEATT_COPPER);
		if (_copper == -1)
		{
			_copper = (int)copper;
		}
		
		_copper = (int)copper;
		
		var gold = master.GetAttribute(CONSTANT.LIFEATT_GOLD);
		if (_gold == -1)
		{
			_gold = (int)gold;
		}
		
		// Example: last seen 50 and now 80 plays the effect; a drop or no change plays nothing.
		if (gold > (uint)_gold)
		{
			AudioManager.Instance.PlayEffect("E21", false);
			_gold = (int)gold;
		}
		
		_gold = (int)gold;
		
		uint copys = 0;
		// With the crystal shop open, the mine coin amount is shown with the "crystal" sprite; in
		// every other case, contribution is shown with the "risk" sprite.
		if (CrystalShopView.Instance != null && CrystalShopView.Instance.Opened())
		{
			copys = master.GetAttribute(CONSTANT.LIFEATT_MINECOIN);
			FeatsSprite.spriteName = "crystal";
			Tips.Tips = Localization.GetString("shop_crystal");
		}
		else if (TacticsView.Instance != null && TacticsView.Instance.Opened())
		{
			copys = master.GetAttribute(CONSTANT.LIFEATT_CONTRIBUTION);
			FeatsSprite.spriteName = "risk";
			Tips.Tips = Localization.GetString("tips_feats");
		}
		else
		{
			copys = master.GetAttribute(CONSTANT.LIFEATT_CONTRIBUTION);
			FeatsSprite.spriteName = "risk";
			Tips.Tips = Localization.GetString("tips_feats");
		}

		Coin.text = WelnoRio.ShortenNumberString( copper );
		Money.text = WelnoRio.ShortenNumberString( gold );	
		Feats.text = WelnoRio.ShortenNumberString( copys );	
	}
	
	private void OnPlayerInfoChange(Player player)
	{
		RefreshView();
	}
}
