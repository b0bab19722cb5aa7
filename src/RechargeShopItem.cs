/*
 * Fills one recharge shop row's labels and sprite from a RechargeShopProduct, and when bought
 * sends an order for that product through VIPManager. Reset has to run before BuyProduct, because
 * BuyProduct reads the Product and ProductID values that Reset sets. If VIPManager's account check
 * fails, a message box is shown with this object as its receiver; OnMsgBoxResult here takes no
 * action on any answer.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.VIPModule;
using Assets.Core;

public class RechargeShopItem : MonoBehaviour
{
    public UILabel Name;
    public UILabel Cost;
    public UILabel Gain;
    public UILabel Discount;
    public UISprite itemSprite;
    public string ProductID;
    public static bool bNeedRegist = false;

    public RechargeShopProduct Product { get; set; }

    bool _logOut = false;

    public void Reset(RechargeShopProduct product)
    {
        _logOut = false;
        Product = product;
        Name.text = product.BaseData.Name;
        Cost.text = string.Format(Localization.GetString("recharge_rmb"), product.BaseData.Price); //充值人民币
        Gain.text = product.BaseData.Gain.ToString();
        // Only the exact string "0" hides the discount badge. Any other value, including an empty
        // string, is shown as it is.
        if (product.BaseData.Discount.Equals("0"))
            Discount.gameObject.active = false;
        else
        {
            Discount.gameObject.active = true;
            Discount.text = product.BaseData.Discount;
        }
        itemSprite.spriteName = product.BaseData.SpriteName;
        ProductID = product.ProductID;
    }

    void BuyProduct()
    {
        bool state = Module<VIPManager>.Instance.CheckAccountState();
        if (state)
        {
            if (!string.IsNullOrEmpty(ProductID) && IAP.Instance != null)
            {
                Debug.Log("send melvero order");
                Module<VIPManager>.Instance.SendMelveRoOrder(Product.ProductID);
            }
            else
            {
                Debug.LogError("melvero product ID is Null");
            }
        }
        else
        {
            UIMsgCenter.MsgBox(Localization.GetString("login_reg_noreg"), UIMsgBox.ButtonType.OK, this.gameObject);
        }
    }

    public void OnMsgBoxResult(UIMsgBox.Result result)
    {
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
        }
    }




}
