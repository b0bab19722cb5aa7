/*
 * Drives the shop panel. It switches between the shop picked by CharacterManager.IsButtonA and the
 * repurchase list, passes sale lists from ShopModule to ShopList, and shows a countdown mask while
 * shop type 1 is closed. ShopModule.CurrentShopType is set before each list or status request, and
 * the handlers read it back: 0 and 1 come from SwitchTwoShop, 6 from SwitchRepurchase. Each
 * confirmation box records its purpose in CurrentHint, and OnMsgBoxResult acts on that.
 */
using Assets.Core;
using Assets.GameLogic;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.ChatModule;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.ShopModule;
using Assets.GameLogic.GameModules.VIPModule;
using System.Collections.Generic;
using UnityEngine;

public class ShopView : MonoBehaviour
{
    /// <summary>
    /// Chooses which prompt SwitchHint shows and which action OnMsgBoxResult takes on YES.
    /// </summary>
    public enum HintType
    {
        RefreshMystical = 1,
        GoldNotEnough = 2,
        BuyConsume=3,
    }

    public static ShopView Instance;
    /// <summary>
    /// Used only in the refresh prompt text. Whether the player has enough gold is decided by
    /// ShopModule.CheckRefreshGold.
    /// </summary>
    public const int GoldRefreshCost = 50;

    public GameObject Mask;
	public GameObject ShopBtn;
	public GameObject RepurchaseBtn;
	
	private UISprite _repurchaseBtnBG;
	private UISprite _shopBtnBG;
	
	/// <summary>
	/// True while the countdown mask is shown; Update advances the countdown only in that state.
	/// </summary>
	private bool _isMask;
	
	private bool _isGoldEnough;

    public HintType CurrentHint { get; set; }

    public ShopList List;
    public ShopInfo Info;
	
	public  UISlicedSprite  flashBG;
	
	/// <summary>
	/// Seconds left on the countdown. ShowMask loads it from ShopModule.GetOpenTime, and ShowTime
	/// lowers it each frame.
	/// </summary>
	private float _time;
	
	/// <summary>
	/// Copies CharacterManager.IsButtonA in SwitchTwoShop. False means shop type 1, where the mask,
	/// countdown and gold refresh apply.
	/// </summary>
	private bool _isShopUI=true;
	
	/// <summary>
	/// The object whose purchase is being confirmed. SwitchHint sets it, and a YES answer to
	/// BuyConsume reads it.
	/// </summary>
	private PackObject _object;

    private Dictionary<int, PackObject> _infoDict = new Dictionary<int,PackObject>();

    /// <summary>
    /// Lets other code turn the refresh confirmation on or off; OnMsgBoxResult also changes it.
    /// </summary>
    public bool Hint
    {
        set { _isHint = value; }
    }

    private bool _isHint = true;

    void Awake()
    {
        Instance = this;
    }

	public void OnUIToggle(UIBlock ui)
    {
		if (ui.Opened)
        {
			// Both handlers are removed on close so a closed panel no longer reacts to list or
			// status events.
			ShopModule.Instance.refreshShopSaleListEventHandler += RefreshView;
			ShopModule.Instance.refreshShopStatusEventHandler += RefreshMask;
            
			SwitchTwoShop ();
		}
        else
        {
			ShopModule.Instance.refreshShopSaleListEventHandler -= RefreshView;
			ShopModule.Instance.refreshShopStatusEventHandler -= RefreshMask;
		}
	}

	public void RefreshView(Commodity[] comms)
    {
		List.InitialList(comms);
	}
	
	/// <summary>
	/// Runs on every status event. It redraws the mask, then enables the refresh button only if the
	/// open state is nonzero, the shop type is 1 and the VIP level's refreshBlackShop is nonzero.
	/// </summary>
	public void RefreshMask(int shopId)
    {
        ShowMask();

		if(ShopModule.Instance.GetOpenState()!=0 && ShopModule.Instance.CurrentShopType == 1)
        {   
            if(VIPManager.Instance.CurrentVipInfo.BasData.refreshBlackShop!=0)
            {
			    Info.EnableRefrshBtn(true);
            }
            else
            {
                Info.EnableRefrshBtn(false);
            }
		}
        else
        {
			Info.EnableRefrshBtn(false);
		}
	}
	
	public bool Opened()
    {
		UIBlock uiBlock = this.GetComponent<UIBlock>();
		
		return uiBlock.Opened;
	}
	
	/// <summary>
	/// True only for a positive sellPrice; a price of 0 returns false.
	/// </summary>
	public bool CanSale(PackObject objt)
    {
		if(objt.Data.sellPrice>0)
		{
			return true;
		}
        else
		{
		    return false;
		}
	}

	void Start()
    {
		// Caches the button sprites here, and RefreshBtn depends on them.
		InitialBtn();
	}
	
	void InitialBtn()
    {
		_repurchaseBtnBG = RepurchaseBtn.GetComponentInChildren<UISprite>();
		_shopBtnBG = ShopBtn.GetComponentInChildren<UISprite>();
	}
	
	public void SwitchTwoShop()
    {
        _isShopUI = CharacterManager.Instance.IsButtonA;

		// If IsButtonA is true, the shop type becomes 0 and the mask is hidden. Otherwise the type
		// becomes 1 and a status request goes out, whose reply reaches RefreshMask.
		if (_isShopUI)
        {
            ShopModule.Instance.CurrentShopType = 0;
			Mask.SetActiveRecursively(false);
		} 
        else
        {
            ShopModule.Instance.CurrentShopType = 1;
            SendStateRequest();
		}

		// The buttons and info are updated before RequestList, whose reply arrives through
		// RefreshView.
		RefreshBtn(true);
        RefreshInfo(_isShopUI);
        ShopModule.Instance.RequestList();
	}
	
	public void SwitchRepurchase()
    {
        ShopModule.Instance.CurrentShopType = 6;
		ShowMask();
		
		RefreshBtn(false);
        RefreshInfo(true);
        ShopModule.Instance.RequestList();
	}
	
	/// <summary>
	/// True highlights the shop button; false highlights the repurchase button.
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
	
    void ShowMask()
    {
        var ntype = ShopModule.Instance.GetOpenState();
        // The mask is hidden in the button-A shop, when the open state is 0, or in repurchase
        // mode. Otherwise the countdown restarts from GetOpenTime and flashBG is hidden.
        if(_isShopUI || ShopModule.Instance.GetOpenState() == 0||ShopModule.Instance.CurrentShopType==6)
		{
			_isMask=false;
			if(flashBG!=null)
			{
				flashBG.enabled=true;	
			}
		}
		else
		{
			_time= ShopModule.Instance.GetOpenTime();
			if(flashBG!=null)
			{
				flashBG.enabled=false;
			}
			_isMask=true;
		}
		
		Mask.SetActiveRecursively(_isMask);
	}
	
	private void ShowTime()
	{
		// When the countdown reaches zero, a status request is sent and the time is held at 0.
		_time -= Time.deltaTime;
		
		if(_time <= 0)
		{
			SendStateRequest();
			_time = 0;
		}
		
		
		// Whole seconds are split into hours, minutes and seconds: 3725.4 gives 01:02:05.
		int hour = (int)_time / 3600;
        int minutes = ((int)_time % 3600) / 60;
		int seconds = (int)_time % 60;
		
		string nt = string.Format("{0:D2}:{1:D2}:{2:D2}", hour, minutes, seconds);
		
		// Finds the label by the name TimeLabel on every call.
		UILabel _labelNt = GameObject.Find("TimeLabel").GetComponent<UILabel>();
		
		_labelNt.text = nt;
	}
	
	private void Update()
	{
		if(!_isShopUI)
		{
			if(_isMask)
			{
				ShowTime();
			}
		}
	}
	
	private void RefreshInfo(bool para)
    {
		Info.Reset(para);
	}
	
	
	public void OnGoldRefresh()
    {
        // Does nothing in the button-A shop. With enough gold it asks for confirmation, or
        // refreshes directly if _isHint is off. Without enough gold it shows the prompt that
        // offers Recharge.
        if (!_isShopUI)
        {
            _isGoldEnough = ShopModule.Instance.CheckRefreshGold();

            if (_isGoldEnough)
            {
                if (_isHint)
                {
                    SwitchHint(HintType.RefreshMystical, null);
                }
                else
                {
                    SendRefreshRequest();
                }
            }
            else
            {
                SwitchHint(HintType.GoldNotEnough, null);
            }
        }
	}
	
	void OnMsgBoxResult(UIMsgBox.Result result)
    {
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            switch (CurrentHint)
            {
                case HintType.RefreshMystical:
                    SendRefreshRequest();
                    break;
				
				case HintType.GoldNotEnough:
					MainUI.Instance.ToggleUIBlock("Recharge");
					break;

                case HintType.BuyConsume:
                    Commodity item = ShopModule.Instance.GetCommodity(_object);
                    ShopModule.Instance.BuyOperation(item);
                    break;

                default:
                    break;
            }

            // After YES, a ticked checkbox turns later refresh confirmations off. Any other answer
            // turns them back on.
            _isHint = !result.Checked;
        }
        else
        {
            _isHint = true;
        }
	}

	
	/// <summary>
	/// Status requests and manual refresh requests both use shop id 1.
	/// </summary>
	private void SendStateRequest()
    {
        ShopModule.Instance.RequestStatus(1);
	}
	
	private void SendRefreshRequest()
    {
        ShopModule.Instance.RequestManualRefresh(1);
	}


    /// <summary>
    /// CurrentHint is set before the box opens, because OnMsgBoxResult reads it to decide what YES
    /// does. Only the refresh prompt has a checkbox.
    /// </summary>
    public void SwitchHint(HintType type, PackObject objt)
    {
        _object = objt;
        switch (type)
        {
            case HintType.RefreshMystical:
                CurrentHint = HintType.RefreshMystical;
				UIMsgCenter.MsgBox(string.Format(Localization.instance.Get("shop_refreshnotify"), GoldRefreshCost), 
					UIMsgBox.ButtonType.YESNO_CHECK, this.gameObject);
                break;
				
			case HintType.GoldNotEnough:
                CurrentHint = HintType.GoldNotEnough;
				UIMsgCenter.MsgBox(Localization.instance.Get("consume_notifynomoney"), UIMsgBox.ButtonType.YESNO, this.gameObject);
				break;

            case HintType.BuyConsume:
                CurrentHint = HintType.BuyConsume;
				// BuyConsume needs a non-null objt, whose buyPrice goes into the text.
				UIMsgCenter.MsgBox(string.Format(Localization.instance.Get("shop_refreshnotify"), _object.Data.buyPrice), 
					UIMsgBox.ButtonType.YESNO, this.gameObject);
                break;

            default:
                break;
        }
    }
	
	/// <summary>
	/// Switches flashBG between two page sprites.
	/// </summary>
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
