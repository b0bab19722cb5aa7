/*
 * Highlights one of five tab backgrounds by state number, and shows the fourth tab as disabled for
 * anyone who is not the group's master. On each call, SwitchCheck reads the master player's role
 * from ArmyGroupManager, and role type 2 counts as master. This is the same test
 * ArmyGroupUIView.CheckMasterType uses before opening the bag with state 4.
 */
#region Using
using UnityEngine;
using Assets.Core;
using Assets.GameLogic.GameModules.ArmyGroupModule;
using Assets.GameLogic.GameModules.CharacterModule;
using CProto;
#endregion

public class CheckController : MonoBehaviour
{
    public UISlicedSprite Check1Bg;

    public UISlicedSprite Check2Bg;

    public UISlicedSprite Check3Bg;

    public UISlicedSprite Check4Bg;

    public UISlicedSprite Check5Bg;

    public void SwitchCheck(int state)
    {
        bool isMaster = false;
        Player pPlayer = Module<CharacterManager>.Instance.MasterPlayer();
        GangRole data = Module<ArmyGroupManager>.Instance.GetAGRoleData((int)pPlayer.GetRoleDBID());
        // The role record is read without a null check, so the master player must have one
        // whenever this runs.
        if (data.m_dwRoleType == 2)
        {
            isMaster = true;
        }
        // Each case highlights one tab and resets the others. For example, state 4 for a master
        // lights tab 4, but for anyone else tab 4 keeps the disabled sprite and no tab is lit.
        // Other state values change nothing.
        switch (state)
        {
        case 1:
            Check1Bg.spriteName = "autobattle_timehl";
            Check2Bg.spriteName = "autobattle_timenormal";
            Check3Bg.spriteName = "autobattle_timenormal";
            // In every state, tab 4 shows the disabled sprite for non-masters.
            if (isMaster)
            {
                Check4Bg.spriteName = "autobattle_timenormal";
            }
            else
            {
                Check4Bg.spriteName = "tactics_itemdisable";
            }
            Check5Bg.spriteName = "autobattle_timenormal";
            break;
        case 2:
            Check1Bg.spriteName = "autobattle_timenormal";
            Check2Bg.spriteName = "autobattle_timehl";
            Check3Bg.spriteName = "autobattle_timenormal";
            if (isMaster)
            {
                Check4Bg.spriteName = "autobattle_timenormal";
            }
            else
            {
                Check4Bg.spriteName = "tactics_itemdisable";
            }
            Check5Bg.spriteName = "autobattle_timenormal";
            break;
        case 3:
            Check1Bg.spriteName = "autobattle_timenormal";
            Check2Bg.spriteName = "autobattle_timenormal";
            Check3Bg.spriteName = "autobattle_timehl";
            if (isMaster)
            {
                Check4Bg.spriteName = "autobattle_timenormal";
            }
            else
            {
                Check4Bg.spriteName = "tactics_itemdisable";
            }
            Check5Bg.spriteName = "autobattle_timenormal";
            break;
        case 4:
            Check1Bg.spriteName = "autobattle_timenormal";
            Check2Bg.spriteName = "autobattle_timenormal";
            Check3Bg.spriteName = "autobattle_timenormal";
            if (isMaster)
            {
                Check4Bg.spriteName = "autobattle_timehl";
            }
            else
            {
                Check4Bg.spriteName = "tactics_itemdisable";
            }
            Check5Bg.spriteName = "autobattle_timenormal";
            break;
        case 5:
            Check1Bg.spriteName = "autobattle_timenormal";
            Check2Bg.spriteName = "autobattle_timenormal";
            Check3Bg.spriteName = "autobattle_timenormal";
            if (isMaster)
            {
                Check4Bg.spriteName = "autobattle_timenormal";
            }
            else
            {
                Check4Bg.spriteName = "tactics_itemdisable";
            }
            Check5Bg.spriteName = "autobattle_timehl";
            break;
        }
    }
}
