/*
 * Checks whether shop 4 is open before opening it. On open it requests status for shop 4. On the
 * reply it either opens AGShopUI or shows a closed notice and toggles its own block.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.ShopModule;
using Assets.Core;

public class TransitionShopUIView:MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}

    public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            ShopModule.Instance.refreshShopStatusEventHandler += RefreshState;
            ShopModule.Instance.RequestStatus(4);
        }
        else
        {
            ShopModule.Instance.refreshShopStatusEventHandler -= RefreshState;
        }

    }

    public void RefreshState(int shopId)
    {
        // Opens AGShopUI only if the open state is 0 and the event is for shop 4. Any other shop
        // id goes to the closed branch.
        if (ShopModule.Instance.GetOpenState() == 0 && shopId == 4)
        {
            MainUI.Instance.ToggleUIBlock("AGShopUI");
        }
        else
        {
            UIMsgCenter.Notify(Localization.GetString("shop_agshopclose"), false);

            MainUI.Instance.ToggleUIBlock("TransitionShopUI");
        }
    }


	
}
