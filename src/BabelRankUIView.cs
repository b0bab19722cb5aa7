/*
 * Shows the tower ranking while its UI block is open. Opening requests the ranking from
 * BabelManager and subscribes to its rank event; the handler fills the list, then the player's own
 * row from SelfInfo and SelfRank. Closing removes the handler.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Core.Helper;
using Assets.Core;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.BabelModule;
using CProto;

public class BabelRankUIView : MonoBehaviour
{
    public BabelRankList List;
    public BabelRankTheme SelfItem;
    // Use this for initialization
	void Start()
	{
	
	}

    public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
			Module<BabelManager>.Instance.RequestRank();
            Module<BabelManager>.Instance.refreshBabelRankEvent += new BabelManager.RefreshBabelRankEventHandler( RefreshInfo);  
        }
        else
        {
            // A freshly built delegate still detaches the handler added on open, since delegates
            // compare equal by target and method.
            Module<BabelManager>.Instance.refreshBabelRankEvent -= new BabelManager.RefreshBabelRankEventHandler(RefreshInfo);
        }
    }
    void RefreshInfo(TowerRank[] ranks)
    {
        RefreshList(ranks); 
        RefreshSelf();
    }

    void RefreshList(TowerRank[] ranks)
    {
        List.InitialList(ranks);
    }

    void RefreshSelf()
    {
        SelfItem.ResetItem(Module<BabelManager>.Instance.SelfInfo, Module<BabelManager>.Instance.SelfRank);
    }
}
