/*
 * Shows one fight record line: a win or loss sprite, a matching background, and localized text
 * with the opponent name.
 */
using UnityEngine;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.SnatchingModule;
using Assets.GameLogic.GameModules.InlayModule;

public class SnatchingRecord : MonoBehaviour
{
    public UISprite WinOrLost;
    public UISprite Background;
    public UILabel  Content;
    
    void Start()
    {
    }

    void Update()
    {
    }

    public void SetRecord(SnatchingRecordInfo info)
    {
        if (info.Win)
        {
            WinOrLost.spriteName   = "win";
            Background.spriteName  = "rank_theme";

            // On a win the text names the piece count and the diamond name looked up with
            // PieceType + 2; when PieceCnt is 0 the no-piece message is shown instead, though both
            // strings are formatted.
            string snatchText        = string.Format(Localization.GetString("snatch_record_win"), info.Name, info.PieceCnt, Module<InlayManager>.Instance.GetDiamondName(info.PieceType + 2));
            string notSnatchText     = string.Format(Localization.GetString("snatch_record_winnopiece"),info.Name);
            Content.text            = 0 == info.PieceCnt ? notSnatchText : snatchText;
        }
        else
        {
            // Losses always use the no-piece text, whatever PieceCnt holds.
            WinOrLost.spriteName  = "lost";
            Background.spriteName = "rank_deep";
            Content.text          = string.Format(Localization.GetString("snatch_record_losenopiece"),info.Name);
        }
    }
}
