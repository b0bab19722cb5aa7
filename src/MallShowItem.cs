/*
 * Displays one mall offer and handles its purchase. Reset fills the name, description, quota, hot
 * marker, rebate and price labels from a MallItem, then builds a pack object for the icon cell. A
 * click asks for confirmation. On yes, it registers this view as the manager's current item and
 * then asks the manager to buy. Update drives the discount countdown. When the countdown ends,
 * Update clears the discount flag on the item, redraws the price and hot marker, and tells the
 * manager.
 */
using UnityEngine;
using CProto;
using System.Text;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.MallModule;

public class MallShowItem : MonoBehaviour 
{
    public UILabel NameLabel;

    public UILabel DecLabel;

    public UILabel CountDownLabel;

    public UILabel CountLabel;

    public UILabel RebateLabel;

    public UILabel OriginPrice;

    public UILabel RealPriceLabel;

    public GameObject DiscountObjt;

    public GameObject HotObjt;

    public UILabel DiscountLabel;

    /// <summary>
    /// Update subtracts Time.realtimeSinceStartup from this value, so it works as the realtime
    /// second at which the discount ends, not as a remaining duration.
    /// </summary>
    float _leftSecond;

    float _lastUIUpdateTime;

    public MallCell Cell;

    MallItem _item;

    public MallItem MItem
    {
        get { return _item; }
    }

    public void Reset(MallItem item)
    {
        // A null item leaves the view and the stored item unchanged.
        if(item == null)
        {
            return;
        }

        _item = item;
        NameLabel.text = "[D1D1D1]" + WelnoRio.ConvertToString(item.m_szItemName);
        DecLabel.text = "[DAC073]" + WelnoRio.ConvertToString(item.m_szItemDesc);

        // _leftSecond is written only when a discount time exists. Otherwise the countdown label
        // is cleared, and Update skips this item.
        if(item.m_dwDiscountTime > 0)
        {
            _leftSecond = item.m_dwDiscountTime;
        }
            
        else
        {
            CountDownLabel.text = string.Empty;
        }

        QuotaBuy();

        SetHot();

        // A zero reward clears the rebate line. Any other value is formatted into the localized
        // cash text.
        if(_item.m_dwReward == 0)
        {
            RebateLabel.text = string.Empty;
        }
        else
        {
            RebateLabel.text = "[DA8B01]" + string.Format(Localization.GetString("mall_getcash"), _item.m_dwReward);
        }


        // Type 5 skips DiscountShow, so its real price is never reduced and the discount badge
        // stays hidden.
        if(item.m_dwType != 5)
        {
			DiscountShow();
		}
		else
		{ 
            //原价是以代金卷结算
			OriginPrice.text = "[E05C1D]" + string.Format(Localization.GetString("mall_buycash"), _item.m_dwDaiJinJuan); 
            //现价是以游戏币或钻石结算
            SwitchMoneyType(RealPriceLabel, _item.m_dwBasicValue);
            DiscountObjt.SetActiveRecursively(false);
		}

        // The cell gets a pack object created from the item id as a property-type item, so the
        // cell's icon and quality colour come from that item's data.
        PackObject obj = Assets.Core.Module<PackObjManager>.Instance.CreatePackObj((short)_item.m_dwItemId, (byte)ItemType.Property);

        Cell.Reset(obj);
    }

    /// <summary>
    /// Limit flag 0 clears the quota label, flag 1 shows a personal quota and flag 2 shows a total
    /// quota. For flags 1 and 2, the label is first set from the item's own counts. The first
    /// LimitItems entry with the same mall id and item id then overwrites it. Any other flag leaves
    /// the label unchanged.
    /// </summary>
    void QuotaBuy()
    {
        switch(_item.m_dwLimitFlag)
        { 
            case 0:
                CountLabel.text = string.Empty;
                break;
            case 1:
                CountLabel.text = "[DA8B01]" + string.Format(Localization.GetString("mall_personquota"),_item.m_dwLeftCnt , _item.m_dwPesonLimit);
                for(int i = 0; i < Assets.Core.Module<MallManager>.Instance.LimitItems.Count; i ++)
                {
                    if(Assets.Core.Module<MallManager>.Instance.LimitItems[i].m_dwMallId == _item.m_dwMallId
                        && Assets.Core.Module<MallManager>.Instance.LimitItems[i].m_dwItemId == _item.m_dwItemId)
                    {
                        CountLabel.text = "[DA8B01]" + string.Format(Localization.GetString("mall_personquota"), Assets.Core.Module<MallManager>.Instance.LimitItems[i].m_dwLeftCnt, 
                                                                                                                    Assets.Core.Module<MallManager>.Instance.LimitItems[i].m_dwPesonLimit);
                        return;
                    }
                }
                break;
            case 2:
                CountLabel.text = "[DA8B01]" + string.Format(Localization.GetString("mall_allquota"), _item.m_dwLeftCnt, _item.m_dwTotalLimit);
                for(int i = 0; i < Assets.Core.Module<MallManager>.Instance.LimitItems.Count; i ++)
                {
                    if(Assets.Core.Module<MallManager>.Instance.LimitItems[i].m_dwMallId == _item.m_dwMallId
                        && Assets.Core.Module<MallManager>.Instance.LimitItems[i].m_dwItemId == _item.m_dwItemId)
                    {
                        CountLabel.text = "[DA8B01]" + string.Format(Localization.GetString("mall_allquota"), Assets.Core.Module<MallManager>.Instance.LimitItems[i].m_dwLeftCnt,
                                                                                                                    Assets.Core.Module<MallManager>.Instance.LimitItems[i].m_dwTotalLimit);
                        return;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Any non-zero discount flag shows the hot marker. The same flag also selects the discounted
    /// branch in DiscountShow.
    /// </summary>
    void SetHot()
    {
        if(_item.m_dwDiscountFlag != 0)
        {
            HotObjt.SetActiveRecursively(true);
        }
        else
        {
            HotObjt.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Money type 0 formats the price as coin and 1 as diamond. Any other type leaves the label's
    /// previous text.
    /// </summary>
    void SwitchMoneyType(UILabel label, int price)
    {
        switch(_item.m_dwMoneyType)
        { 
            case 0:
                label.text = "[48DD22]" + string.Format(Localization.GetString("mall_coin"), price);
                break;
            case 1:
                label.text = "[48DD22]" + string.Format(Localization.GetString("mall_diamond"), price);
                break;
        }
    }

    /// <summary>
    /// The discounted price is the basic value times m_dwDiscount, divided by 10 in integer
    /// arithmetic. For example, 95 with discount 8 gives 760 / 10 = 76, and any remainder is
    /// dropped.
    /// </summary>
    void DiscountShow()
    {
        if(_item.m_dwDiscountFlag == 0)
        {
            OriginPrice.text = string.Empty;
            SwitchMoneyType(RealPriceLabel, _item.m_dwBasicValue);
            DiscountObjt.SetActiveRecursively(false);
        }
        else
        {
            OriginPrice.text = "[E05C1D]" + string.Format(Localization.GetString("mall_originprice"), _item.m_dwBasicValue);
            SwitchMoneyType(RealPriceLabel, _item.m_dwBasicValue*_item.m_dwDiscount/10);
            DiscountObjt.SetActiveRecursively(true); 
            DiscountLabel.text = "[FFFF00]" + string.Format(Localization.GetString("mall_discount"), _item.m_dwDiscount);
        }
    }

    /// <summary>
    /// The UI event system calls this on click. It opens a yes/no box naming the item, and
    /// EnsureBuy receives the answer.
    /// </summary>
    void OnClick()
    {
        UIMsgCenter.MsgBox(string.Format(Localization.GetString("mall_buy"), WelnoRio.ConvertToString(_item.m_szItemName)), UIMsgBox.ButtonType.YESNO, EnsureBuy);
    }

    void EnsureBuy(UIMsgBox.Result result)
    {
        // CurrentItem is set before BuyMall, so it already points at this view when the buy
        // request is made. Any answer other than yes does nothing.
        if(result.ResultID == UIMsgBox.ResultID.YES)
        {
            Assets.Core.Module<MallManager>.Instance.CurrentItem = this;
            Assets.Core.Module<MallManager>.Instance.BuyMall(_item);
        }
    }

    /// <summary>
    /// Redraws from the stored item. Before the first Reset there is no item, and nothing happens.
    /// </summary>
    public void RefreshItem()
    {
        if(_item != null)
            Reset(_item);
    }

    /// <summary>
    /// Runs every frame while the item has a discount time. m_dwDiscountTime is not cleared on
    /// expiry, so after the end passes the expired branch runs again on each later frame.
    /// </summary>
    void Update()
    {
        if(_item != null && _item.m_dwDiscountTime > 0)
        {
            // The remaining time is truncated to whole seconds before DayTime2String formats it.
            if(_leftSecond - Time.realtimeSinceStartup > 0)
                CountDownLabel.text = "[DA8B01]" + string.Format(Localization.GetString("mall_coountdown"), WelnoRio.DayTime2String((int)(_leftSecond - Time.realtimeSinceStartup)));
            else
            {
                CountDownLabel.text = string.Empty;
                _item.m_dwDiscountFlag = 0;
                DiscountShow();
                SetHot();
                Assets.Core.Module<MallManager>.Instance.CheckAllDisCount(_item);
            }

        }
    }
}
