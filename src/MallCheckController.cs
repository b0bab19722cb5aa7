/*
 * Highlights one of four check tabs by swapping the sprite names on their backgrounds. SwitchCheck
 * gives the tab for states 1 to 3 the highlighted sprite and the other tabs the normal one. The
 * fourth background gets the disabled sprite in every handled case.
 */
using UnityEngine;

public class MallCheckController : MonoBehaviour 
{
    public UISlicedSprite Check1Bg;
    public UISlicedSprite Check2Bg;
    public UISlicedSprite Check3Bg;
    public UISlicedSprite Check4Bg;



    public void SwitchCheck(int state)
    {
        // Any state outside 1 to 4 leaves all four sprites as they were. State 4 highlights
        // nothing: SwitchCheck(4) shows tabs 1 to 3 as normal and tab 4 as disabled.
        switch(state)
        { 
            case 1:
            {
                Check1Bg.spriteName = "autobattle_timehl";
                Check2Bg.spriteName = "autobattle_timenormal";
                Check3Bg.spriteName = "autobattle_timenormal";
                Check4Bg.spriteName = "tactics_itemdisable";
                break;
            }

            case 2:
            {
                Check1Bg.spriteName = "autobattle_timenormal";
                Check2Bg.spriteName = "autobattle_timehl";
                Check3Bg.spriteName = "autobattle_timenormal";
                Check4Bg.spriteName = "tactics_itemdisable";
                break;
            }

            case 3:
            {
                Check1Bg.spriteName = "autobattle_timenormal";
                Check2Bg.spriteName = "autobattle_timenormal";
                Check3Bg.spriteName = "autobattle_timehl";
                Check4Bg.spriteName = "tactics_itemdisable";
                break;
            }

            case 4:
            {
                Check1Bg.spriteName = "autobattle_timenormal";
                Check2Bg.spriteName = "autobattle_timenormal";
                Check3Bg.spriteName = "autobattle_timenormal";
                Check4Bg.spriteName = "tactics_itemdisable";
                break;
            }
        }
    }
}
