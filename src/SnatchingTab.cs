/*
 * Diamond type tabs for the snatch screen, with single selection held in the static SelectedTab.
 * Selecting a tab deselects the previous one, asks SnatchingManager for competitors of its diamond
 * type, records that type as current, and highlights its background.
 */
using UnityEngine;
using Assets.Core;
using Assets.Core.Helper;

using Assets.GameLogic.GameModules.InlayModule;
using Assets.GameLogic.GameModules.SnatchingModule;

public class SnatchingTab : MonoBehaviour
{
    public static SnatchingTab  SelectedTab;  

    public UISlicedSprite       Backround;
    
    public DiamondType          Diamond    = DiamondType.GreenDiamond;

    void Start()
    {
    }

    void Update()
    {
    }

    public void Select(bool selected)
    {
        if (selected)
        {
            if (null != SelectedTab)
            {
                // Select(false) only swaps the sprite and never touches SelectedTab, so this call
                // cannot recurse.
                SelectedTab.Select(false);
            }
            SelectedTab = this;
            Module<SnatchingManager>.Instance.RequestCompetitorList(Diamond);
            Module<SnatchingManager>.Instance.CurDiamType = Diamond;
            if (null != Backround)
            {
                Backround.spriteName = "autobattle_timehl";
            }
        }
        else
        {
            if (null != Backround)
            {
                Backround.spriteName = "autobattle_timenormal";
            }
        }
    }

    void OnClick()
    {
        Select(true);
    }
}
