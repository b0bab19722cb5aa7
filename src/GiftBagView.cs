/*
 * Links the gift bag panel to GiftBagModule. While the panel is open, each refresh event rebuilds
 * the GiftBagList.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.GameLogic.GameModules.GiftBagModule;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.Data;
using Assets.Core;

public class GiftBagView : MonoBehaviour
{
    public GiftBagList List;

    public GiftBagItemInfo Reward {
        get;
        set;
    }

    // Use this for initialization
    void Start()
    {

    }

    public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            // The handler is subscribed before the event fires, so that first event reaches
            // RefreshList. It is removed on close so a hidden panel stops rebuilding.
            GiftBagModule.Instance.refreshGiftBagEventHandler += this.RefreshList;

            GiftBagModule.Instance.FireRefreshGiftBagEvent();

            SendDataRequest();
        }
        else
        {
            GiftBagModule.Instance.refreshGiftBagEventHandler -= this.RefreshList;
        }
    }

    private void RefreshList(List<GiftBagItemInfo> list)
    {
        List.InitialList(list);
    }

    void SendDataRequest()
    {
    }


}
