/*
 * Ties the piece panel and the stone-upgrade panel to game events while the block is open. On open
 * it subscribes both refresh methods, requests piece counts and refreshes both once; on close it
 * unsubscribes them.
 */
using UnityEngine;
using Assets.Core;
using CProto;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.InlayModule;
using Assets.GameLogic.GameModules.ItemBagModule;

public class DiamondUpgradeUI : MonoBehaviour
{
    public PieceComPanel PiecePanel;
    public DiamUpPanel DiamPanel;

	void Start () {
        
	}
	
	void OnDestroy()
    {
	}


    void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            InlayManager.Instance.OnPieceCntChangeEvent += PiecePanel.RefreshView;
            ItemBag.Instance.Container.ContainerChangeEvent += DiamPanel.ResetTable;
            InlayManager.Instance.RequestDiamondPieceCnt();
            PiecePanel.RefreshView();
            DiamPanel.ResetTable();
        }
        else
        {
			// Unsubscribing is skipped for any manager whose instance is null; opening does no
			// such check.
			if(InlayManager.Instance != null)
			{
            	InlayManager.Instance.OnPieceCntChangeEvent -= PiecePanel.RefreshView;
			}
			if(ItemBag.Instance != null)
			{
            	ItemBag.Instance.Container.ContainerChangeEvent -= DiamPanel.ResetTable;
			}
        }
    }
	

	void Update () {
	
	}
}
