/*
 * Drives a shop panel with two tabs, the mystical shop and the repurchase list, on top of the
 * ShopModule singleton. Opening the panel subscribes RefreshView to the module's sale-list event
 * and selects the mystical tab, which sets the module's shop type and asks it for a list;
 * commodity arrays raised by that event are passed to the ShopList. The gold refresh and
 * consumable purchases go through a confirmation message box whose answer comes back to
 * OnMsgBoxResult. For that reason SwitchHint must record CurrentHint and the target object before
 * the box is shown.
 */
using System.Collections.Generic;

using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.ShopModule;
using Assets.Core;
using UnityEngine;
using CProto;

public class CrystalShopView : MonoBehaviour
{
    /// <summary>
    /// Gold price of a manual refresh; it is only substituted into the refresh prompt text here.
    /// </summary>
    public const int GoldRefreshCost = 50;
    public static CrystalShopView Instance;
    public GameObject ShopBtn;
    public GameObject RepurchaseBtn;
    /// <summary>
    /// Found by InitialBtn during Start; RefreshBtn writes to them, so it must not run before
    /// Start.
    /// </summary>
    private UISprite _repurchaseBtnBG;
    private UISprite _shopBtnBG;
    /// <summary>
    /// Result of the most recent gold check made in OnGoldRefresh.
    /// </summary>
    private bool _isGoldEnough = false;
	
	public ShopList List;
    public ShopInfo Info;
	public UISlicedSprite flashBG;
	
	private float _time = 0f;

    private Dictionary<int, PackObject> _infoDict = new Dictionary<int, PackObject>();
    public enum HintType
    {
        RefreshMystical = 1,//神秘呼叫
        GoldNotEnough = 2,//金币不足
        BuyConsume = 3,//消耗物品
    }
    /// <summary>
    /// SwitchHint sets this and OnMsgBoxResult reads it to choose what a YES answer does.
    /// </summary>
    public HintType CurrentHint
    {
        get;
        set;
    }

    /// <summary>
    /// When true, a gold refresh asks for confirmation first; when false, the refresh request is
    /// sent at once.
    /// </summary>
    private bool _isHint = true;
    public bool Hint
    {
        set
        {
            _isHint = value;
        }
    }

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Called as the panel's UIBlock opens or closes. Each open adds one more handler to the
    /// module's event, so every open must be matched by a close, or RefreshView would run several
    /// times per list.
    /// </summary>
    public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            ShopModule.Instance.refreshShopSaleListEventHandler += RefreshView;
            MoneyInfo.Instance.RefreshView();
            SwitchShop();
        }
        else
        {
            ShopModule.Instance.refreshShopSaleListEventHandler -= RefreshView;
        }

    }

    /// <summary>
    /// RefreshView
    /// </summary>
    public void RefreshView(Commodity[] comms)
    {
        List.InitialList(comms);
    }

    public bool Opened()
    {
        // Reads the open state from the UIBlock on this same GameObject.
        UIBlock ui = GetComponent<UIBlock>();
        return ui.Opened;
    }
    /// <summary>
    /// 检查物品是否可以出售
    /// </summary>
    /// <param name="objt"></param>
    /// <returns></returns>
    public bool CanSale(PackObject objt)
    {
        // Only a sell price above zero counts; zero or a negative price means the item cannot be
        // sold.
        if (objt.Data.sellPrice > 0)
        {
            return true;
        }
        return false;
    }

    //Initial
    void Start()
    {
        InitialBtn();
    }

    void InitialBtn()
    {
        // Takes the first UISprite on the button or its children; that is the sprite RefreshBtn
        // swaps.
        _repurchaseBtnBG = RepurchaseBtn.GetComponentInChildren<UISprite>() as UISprite;
        _shopBtnBG = ShopBtn.GetComponentInChildren<UISprite>() as UISprite;
    }

    //Switch shopbton
    /// <summary>
    /// 切换商店按钮
    /// </summary>
    public void SwitchShop()
    {
        // Sets the module's shop type, highlights the shop tab, then asks the module for a list.
        ShopModule.Instance.CurrentShopType = (int)ShopMode.MystiacalShop;
        RefreshBtn(true);
        ShopModule.Instance.RequestList();
    }

    /// <summary>
    /// 切换回购按钮
    /// </summary>
    public void SwitchRepurchase()
    {
        ShopModule.Instance.CurrentShopType = (int)ShopMode.Recollection;
        RefreshBtn(false);
        ShopModule.Instance.RequestList();
    }

    /// <summary>
    /// The gold refresh button: the mystical goods turn over for GoldRefreshCost gold, once confirmed.
    /// </summary>
    public void OnGoldRefresh()
    {
        // Three outcomes: too little gold shows the recharge prompt; enough gold with prompts on
        // shows the refresh confirmation; enough gold with prompts off sends the refresh request
        // directly.
        _isGoldEnough = ShopModule.Instance.CheckRefreshGold();
        if (!_isGoldEnough)
        {
            SwitchHint(HintType.GoldNotEnough, null);
        }
        else if (_isHint)
        {
            SwitchHint(HintType.RefreshMystical, null);
        }
        else
        {
            ShopModule.Instance.RequestManualRefresh((byte)ShopMode.MystiacalShop);
        }
    }

    /// <summary>
    /// True gives the shop tab the first sprite name and the repurchase tab the second; false swaps
    /// the same two names.
    /// </summary>
    public void RefreshBtn(bool para)
    {
        if (para)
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
    private PackObject _object;
    /// <summary>
    /// Message-box callback; the boxes are opened with this gameObject as their target. A YES acts
    /// on CurrentHint: it refreshes the mystical shop, opens the Recharge block, or buys the
    /// commodity for the stored _object.
    /// </summary>
    void OnMsgBoxResult(UIMsgBox.Result result)
    {
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            switch (CurrentHint)
            {
                case HintType.RefreshMystical:
                    ShopModule.Instance.RequestManualRefresh((byte)ShopMode.MystiacalShop);
                    break;
                case HintType.GoldNotEnough:
                    MainUI.Instance.ToggleUIBlock("Recharge");
                    break;
                case HintType.BuyConsume:
                    Commodity commodity = ShopModule.Instance.GetCommodity(_object);
                    ShopModule.Instance.BuyOperation(commodity);
                    break;
                default:
                    break;
            }
            // After any YES, _isHint becomes the inverse of the box's check state. For example,
            // YES with the box ticked sets it false, so the next OnGoldRefresh with enough gold
            // skips the prompt.
            _isHint = !result.Checked;
        }
        else
        {
            // Any other answer turns prompting back on.
            _isHint = true;
        }

    }

    /// <summary>
    /// 转换提示类型
    /// </summary>
    /// <param name="type"></param>
    public void SwitchHint(HintType type, PackObject objt)
    {
        // Needed for the BuyConsume case. The other cases pass null, which replaces any earlier
        // object.
        _object = objt;

        switch (type)
        {
            case HintType.RefreshMystical:
                CurrentHint = HintType.RefreshMystical;
                // Only this prompt uses the button type with a check option, and OnMsgBoxResult
                // reads that check state.
                UIMsgCenter.MsgBox(string.Format(Localization.instance.Get("shop_refreshnotify"), GoldRefreshCost),
                    UIMsgBox.ButtonType.YESNO_CHECK, gameObject, null, null, null, null);
                break;
            case HintType.GoldNotEnough:
                CurrentHint = HintType.GoldNotEnough;
                UIMsgCenter.MsgBox(Localization.instance.Get("consume_notifynomoney"),
                    UIMsgBox.ButtonType.YESNO, gameObject, null, null, null, null);
                break;
            case HintType.BuyConsume:
                CurrentHint = HintType.BuyConsume;
                // This dereferences _object, so BuyConsume needs a non-null PackObject.
                UIMsgCenter.MsgBox(string.Format(Localization.instance.Get("shop_refreshnotify"), _object.Data.buyPrice),
                    UIMsgBox.ButtonType.YESNO, gameObject, null, null, null, null);
                break;
            default:
                break;
        }

    }
	
	
	public void FlashBG(bool flash)
	{
		if(flash)
		{
			flashBG.spriteName = "bg_page2";
		}
		
		else
		{
			flashBG.spriteName = "bg_page1";
		}
	}



}
