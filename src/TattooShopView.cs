/*
 * Tattoo shop screen. On opening it subscribes RefreshView to ShopModule's sale-list event, sets
 * the shop type to 2 and requests the list, and the list fills TattooList. On closing it
 * unsubscribes so the hidden view stops receiving lists. DoBuy asks for confirmation with the
 * price, and a YES answer sends BuyOperation for the static SelectedItem. RefreshInfo, ShowResult
 * and the YES branch all expect SelectedItem to be set.
 */
using UnityEngine;
using Assets.Core;
using Assets.GameLogic.GameModules.ShopModule;

public class TattooShopView : MonoBehaviour {

    /// <summary>
    /// RefreshMystical is 1, so GoldNotEnough is 2 and BuyConsume is 3.
    /// </summary>
    public enum HintType { RefreshMystical = 1, GoldNotEnough , BuyConsume}//刷新，购买
    public TattooShopList TattooList;
    public TattooShopInfo TattooInfo;
    public HintType CurrentHint { get; set; }
    bool _isGoldEnough;

    //View Static
    public static TattooShopView Instance;
    public static TattooShopItem SelectedItem;

    private string _normalName = "icon_frame1";
    private string _hlName = "icon_frame2";

    void Awake()
    {
        Instance = this;
    }

    public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            //initial the view
            Module<ShopModule>.Instance.refreshShopSaleListEventHandler += RefreshView;
            // The handler is attached and the type set before RequestList, so the list that comes
            // back reaches RefreshView for this shop type.
            Module<ShopModule>.Instance.CurrentShopType = 2;
            Module<ShopModule>.Instance.RequestList();
        }
        else
        {
            //the view disappeared
            Module<ShopModule>.Instance.refreshShopSaleListEventHandler -= RefreshView;
        }
    }

    public void RefreshView(Commodity[] comms)
    {
        TattooList.InitialList(comms);
    }
    public void RefreshInfo()
    {
        TattooInfo.RefreshTattooInfo(SelectedItem.objt.item);
    }

    public bool Opened()
    {
        UIBlock uiBlock = GetComponent<UIBlock>();
        return uiBlock.Opened;
    }
    public void DoBuy()
    {
        // With nothing selected, no prompt is shown.
        if (SelectedItem == null) return;

        // The message box is given this object, whose OnMsgBoxResult turns a YES into the
        // purchase.
        UIMsgCenter.MsgBox(string.Format(Localization.instance.Get("tattoo_notifymoney"), SelectedItem.objt.item.Data.buyPrice), UIMsgBox.ButtonType.YESNO, this.gameObject);
    }
    void OnDestroy()
    {
    }

  public  void ShowResult()
    {
        UIMsgCenter.Notify(string.Format(Localization.instance.Get("tattoo_notifyresult"), SelectedItem.objt.item.Data.name), false);
    }
  void OnMsgBoxResult(UIMsgBox.Result result)
  {
      if (result.ResultID == UIMsgBox.ResultID.YES)
      {
          Module<ShopModule>.Instance.BuyOperation(SelectedItem.objt);
      }
  }
}
