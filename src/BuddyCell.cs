/*
 * Fills one barrack roster cell from a `BarrackRole`, or blanks it when given null. The role's
 * state picks what is shown. A role not yet recruited shows a price, or, when the player's rank is
 * too low, the rank required to recruit it. Other roles show either the in-barrack badge or the
 * in-team badge.
 */
using UnityEngine;

using Assets.GameLogic;
using Assets.GameLogic.GameModules.BuddyModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.Core;
using Assets.GameLogic.Data;

public class BuddyCell : MonoBehaviour {
	
	public UISprite QualityBG;
	public UISlicedSprite HightLight;
	
	public UILabel Name;
	public UISprite Icon;
	
	public GameObject PriceRoot;
	public UILabel Price;
	
	public UISprite InBarrack;
	public UISprite InTeam;
    public UISprite PriceIcon;
    public BarrackView Barrack;

    public UILabel unlockRank;   //军衔

    BarrackRole _role;


    /// <summary>
    /// The role is stored before any checks, so a null role is also remembered.
    /// </summary>
    public void Reset(BarrackRole role)
    {
        _role = role;

        if (role != null)
        {
            // Role types start at 1, while the colour lookup used here takes index 0 for the empty
            // cell, hence the minus one.
            QualityBG.color = GameDefines.QualityBGColor(role.BaseParam.roleType - 1);
            Icon.spriteName = CharacterManager.GetCharacterIcon(role.BaseParam.iconID);
            Name.text = role.BaseParam.shortName;     
            // Hidden by default so that the requirement text appears only for a locked,
            // unrecruited role.
            unlockRank.enabled = false;
            if (role.State == BarrackRole.RoleState.NotRecruited)
            {
                InTeam.enabled = false;
                InBarrack.enabled = false;
                                 
                PriceRoot.SetActiveRecursively(true);
                Price.text = role.BaseParam.recruitPrice.ToString();
                                 
                
                if (Module<BuddyManager>.Instance.IsAG == true)
                {
                    PriceIcon.spriteName = "blazon";
                
                }
                else
                {
                    PriceIcon.spriteName = "callup";
                }

                Player player = Assets.Core.Module<Assets.GameLogic.GameModules.CharacterModule.CharacterManager>.Instance.MasterPlayer();
                if (player != null)
                {
                    int nRank = (int)player.GetAttribute(CProto.CONSTANT.LIFEATT_ARMY_RANK);
                    // A rank lower than the role's `recruitArmyRank` swaps the price for a
                    // localized requirement naming that rank; if the rank is missing from the
                    // table, the label is still enabled but keeps its old text.
                    if (nRank < role.BaseParam.recruitArmyRank)
                    {
                        PriceRoot.SetActiveRecursively(false);
                        unlockRank.enabled = true;
                        //招募需要军阶
                        ArmyRankData curRankData = ArmyRankDataManager.Instance.GetData((short)role.BaseParam.recruitArmyRank);
                        if (curRankData != null)
                        {
                            unlockRank.text = string.Format(Localization.GetString("barrack_armyrank"), curRankData.rankName);
                            unlockRank.enabled = true;
                        }
                        
                    }
                }
                

                
            }
            else if (role.State == BarrackRole.RoleState.InBarrack)
            {
                PriceRoot.SetActiveRecursively(false);
                InBarrack.enabled = true;
                InTeam.enabled = false;
            }
            else
            {
                PriceRoot.SetActiveRecursively(false);
                InBarrack.enabled = false;
                InTeam.enabled = true;
            }
        }
        else
        {
            // Empty slot: quality colour 0, with no price, badges or highlight; name and icon keep
            // their previous values.
            QualityBG.color = GameDefines.QualityBGColor(0);
            PriceRoot.SetActiveRecursively(false);
            InBarrack.enabled = false;
            InTeam.enabled = false;
            HightLight.enabled = false; 
        }
    }
}
