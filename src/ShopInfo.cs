/*
 * Fills the shop's side panel for either tab. The shop tab hides the gold refresh button and the
 * mystical tab shows it; both set their two localized description lines.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.ShopModule;
using Assets.Core;

public class ShopInfo : MonoBehaviour {
    
    public GameObject GoldRefreshBtn;
    public UILabel Describe1;
    public UILabel Describe2;

	// Use this for initialization
	void Start () {
	
	}

    public void Reset(bool isShop)
    {
        if (isShop)
        {
            GoldRefreshBtn.SetActiveRecursively(false);
            Describe1.text = Localization.GetString("shop_shopdescribe1");
            Describe2.text = Localization.GetString("shop_shopdescribe2");
        }
        else
        {
            GoldRefreshBtn.SetActiveRecursively(true);
            // Only the mystical branch re-enables Describe2; the shop branch leaves its enabled
            // state unchanged.
            Describe2.enabled = true;
            Describe1.text = Localization.GetString("shop_mysticaldescribe1");
            Describe2.text = Localization.GetString("shop_mysticaldescribe2");
        }
    }

    public void EnableRefrshBtn( bool para)
    {
        GoldRefreshBtn.SetActiveRecursively(para);
    }
	// Update is called once per frame
	void Update () {
	
	}
}
