/*
 * Runs the guild shop panel. When its UIBlock opens, it subscribes to player-info and shop-list
 * events, switches to the buy tab and shows the master player's two currency counts; when the
 * block closes, it unsubscribes. Each tab sets ShopModule.CurrentShopType and requests a list, and
 * the module answers through refreshShopSaleListEventHandler, which passes the commodities to
 * AGShopList. Purchase prompts go through SwitchHint, which stores the item and hint kind that
 * OnMsgBoxResult later acts on, so SwitchHint must run first.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.ShopModule;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.ArmyGroupModule;
using Assets.GameLogic.GameModules.BuddyModule;
using Assets.GameLogic.GameModules.CharacterModule;

public class AGShopView : MonoBehaviour {

    public const int		GoldRefreshCost = 50;
    /// <summary>
    /// Values start at 1, so RefreshMystical is 1, GoldNotEnough is 2 and BuyConsume is 3.
    /// SwitchHint shows no box for RefreshMystical.
    /// </summary>
    public enum HintType
    {
        RefreshMystical = 1,
        GoldNotEnough,
		BuyConsume,
    }

    public static			AGShopView Instance;

    public GameObject		ShopBtn;
	public GameObject		RepurchaseBtn;
	
	private UISprite		_repurchaseBtnBG;
	private UISprite		_shopBtnBG;
	
	private bool			_isGoldEnough;
	public AGShopList		List;
    public ShopInfo			Info;
    public UISlicedSprite	flashBG;
    public UILabel			CountLabel;
    public UILabel			FeatsCountLabel;
	
	private float			_time;
	private Dictionary<int,PackObject> _infoDict = new Dictionary<int, PackObject>();
	/// <summary>
	/// Item for the pending purchase prompt, written by SwitchHint and read when the player
	/// answers.
	/// </summary>
	private PackObject		_object;
	private bool			_isHint = true;
	
	public HintType			CurrentHint {get; set;}
	
	public bool				Hint {
		set {_isHint = value;}
	}
	
	void Awake () {
		Instance = this;
	}
	
	#region - - - ui toggle handler - - -
	
	public void OnUIToggle(UIBlock ui){
		// Handlers are attached before SwitchShop sends its request so the list it produces
		// reaches RefreshView. Closing detaches both so a hidden panel is not refreshed.
		if (ui.Opened) {
			Module<CharacterManager>.Instance.PlayerInfoChangeEvent += RefreshMoney;
			Module<ShopModule>.Instance.refreshShopSaleListEventHandler += RefreshView;
			SwitchShop();
			
			Player player = Module<CharacterManager>.Instance.MasterPlayer();
			RefreshMoney(player);
		}else{
			Module<CharacterManager>.Instance.PlayerInfoChangeEvent -= RefreshMoney;
			Module<ShopModule>.Instance.refreshShopSaleListEventHandler -= RefreshView;
		}
	}
	
	
	public void RefreshView(Commodity[] comms){
		List.InitialList(comms);
	}
	
	private bool CheckAG(){
		Player player = Module<CharacterManager>.Instance.MasterPlayer();
		// A guild ID attribute above zero means the master player is in a guild; zero or less
		// gives false.
		return (player.GetAttribute(CProto.CONSTANT.LIFEATT_GANG_ID) > 0)?true:false;
	}

	private void EnsureOpenAG(UIMsgBox.Result result){
		if (result.ResultID == UIMsgBox.ResultID.YES) {
			MainUI.Instance.ToggleUIBlock("ArmyGroupUI");
		}
	}

	
	#endregion
	
	public bool Opened(){
		UIBlock ui = GetComponent<UIBlock>();
		return ui.Opened;
	}
	
	#region - - - sold - - -
	
	public bool CanSale(PackObject objt){
		// Only a positive sell price counts as sellable; a price of zero or below returns false.
		if(objt.Data.sellPrice > 0){
			return true;
		}
		return false;
	}
	
	#endregion

	void Start () {
		InitialBtn();
	}

    void InitialBtn()
    {
		// Cached so RefreshBtn can restyle the tabs; RefreshBtn needs these set first.
		_repurchaseBtnBG = RepurchaseBtn.GetComponentInChildren<UISprite>();
		_shopBtnBG = ShopBtn.GetComponentInChildren<UISprite>();
    }
	
      
    public void SwitchShop()
    {
       
	  	Module<ShopModule>.Instance.CurrentShopType = 4;
		RefreshBtn(true);
		Module<ShopModule>.Instance.RequestList();
		
    }
    public void SwitchRepurchase()
    {

		Module<ShopModule>.Instance.CurrentShopType = 6;
		RefreshBtn(false);
		Module<ShopModule>.Instance.RequestList();
    }
	
	/// <summary>
	/// True puts autobattle_timehl on the shop tab and autobattle_timenormal on the repurchase tab;
	/// false swaps the two.
	/// </summary>
	public void RefreshBtn(bool para)
	{
		if(para)
		{
			_shopBtnBG.spriteName = "autobattle_timehl";
			_repurchaseBtnBG.spriteName = "autobattle_timenormal";
		}
		else
		{
			_shopBtnBG.spriteName = "autobattle_timenormal";
			_repurchaseBtnBG.spriteName = "autobattle_timehl";
		}
	}
	
	void OnDestroy()
	{
		_infoDict = null;
	}
	
	#region - - - notify - - -
    
	private void OnMsgBoxResult(UIMsgBox.Result result)
	{
		if (result.ResultID == UIMsgBox.ResultID.YES) {
			switch (CurrentHint) {
			case HintType.GoldNotEnough:
				MainUI.Instance.ToggleUIBlock("Recharge");
				break;
			case HintType.BuyConsume:
				// The commodity is looked up from the item stored by SwitchHint, so this case
				// needs SwitchHint to have run with a non-null item.
				Commodity comm = Module<ShopModule>.Instance.GetCommodity(_object);
				Module<ShopModule>.Instance.BuyOperation(comm);
				break;
			default:
				break;
			}
			
			// After a yes, the hint flag takes the inverse of the box's checkbox, so a checked box
			// sets it false; any other answer resets it to true.
			Hint = !result.Checked;
		}
		else{
			Hint = true;
		}
	}
	
	public void SwitchHint(HintType type, PackObject objt)
	{
		_object = objt;
		switch (type) {
		case HintType.GoldNotEnough:
			CurrentHint = HintType.GoldNotEnough;
			UIMsgCenter.MsgBox (
				Localization.instance.Get ("consume_notifynomoney"),
				UIMsgBox.ButtonType.YESNO,
				gameObject, 
				null,
				null, 
				null, 
				null
				);
			break;
		case HintType.BuyConsume:
			CurrentHint = HintType.BuyConsume;
			// The item's buy price is formatted into the prompt text, so objt must be non-null for
			// this hint.
			UIMsgCenter.MsgBox (
				string.Format(Localization.instance.Get ("shop_refreshnotify"), _object.Data.buyPrice),
				UIMsgBox.ButtonType.YESNO,
				gameObject, 
				null,
				null, 
				null, 
				null
				);
			break;
		default:
			break;
		}
	}
	
	#endregion
	
	
    public void FlashBG(bool flash)
    {
        if (flash)
        {
            flashBG.spriteName = "bg_page2";
        }
        else
        {
            flashBG.spriteName = "bg_page1";
        }
       
    }
	
	void OnAGBarrack(){
		Module<BuddyManager>.Instance.IsAG = true;
		MainUI.Instance.ToggleUIBlock("BarrackUI");
	}
	
	private void RefreshMoney(Player player){
		// The argument is not used; the master player is fetched again, so both labels show the
		// master player's dadi and feats counts through ShortenNumberString whichever player
		// raised the event.
		Player localPlayer = Assets.Core.Module<Assets.GameLogic.GameModules.CharacterModule.CharacterManager>.Instance.MasterPlayer ();
               CountLabel.text = (Assets.Core.Helper.WelnoRio.ShortenNumberString(localPlayer.GetAttribute(CProto.CONSTANT.LIFEATT_DADI)));
               FeatsCountLabel.text = (Assets.Core.Helper.WelnoRio.ShortenNumberString(localPlayer.GetAttribute(CProto.CONSTANT.LIFEATT_FEATS)));
	}
	
}
