/*
 * Backs the revive dialog shown after a lost tower fight. RefreshPanel stores the BabelInfo and
 * shows the tower in the tip; OnRevive revives for free while ReviveTimes is above zero, otherwise
 * asks the player to pay, or to recharge when gold is short. Both revive paths reset the manager's
 * state to normal, hide this panel through BabelUIView and send the revival request.
 */
using UnityEngine;
using Assets.Core.Helper;
using Assets.Core;
using Assets.GameLogic.GameModules;
using CProto;
using Assets.GameLogic.GameModules.BabelModule;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.CharacterModule;

public class BabelRevivePanel : MonoBehaviour
{

    public UILabel DecLabel;
    /// <summary>
    /// Set by RefreshPanel before OnRevive runs, which reads ReviveTimes from it.
    /// </summary>
    public BabelInfo _info;

    public void RefreshPanel(BabelInfo info)
    {
        DecLabel.text = string.Format(Localization.GetString("babel_revivietip"), info.TowerIndex); 
        _info = info;
    }

    void OnRevive()
    {
        if (_info.ReviveTimes > 0)
        {
            Module<BabelManager>.Instance.BabelState = BabelManager.BABEL_NORMAL;
            BabelUIView.Instance.EnableRevivePanel(false);
            Module<BabelManager>.Instance.RequestRevivalInfo();
        }
        else
        {
            // With no free revives left, the paid path needs at least 5 gold, as checked by
            // JudgGold.
            if (JudgGold())
            {
                UIMsgCenter.MsgBox(Localization.GetString("babel_payrevive"), UIMsgBox.ButtonType.YESNO, new UIMsgBox.OnMsgBoxResult(EnsureRevive), null);
            }
            else
            {
                UIMsgCenter.MsgBox(Localization.GetString("consume_notifynomoney"), UIMsgBox.ButtonType.YESNO, new UIMsgBox.OnMsgBoxResult(EnsureRecharge), null);
            }
        }
        
    }
    bool JudgGold( )
    {
        bool isEnough = false;
        Player player = Module<CharacterManager>.Instance.MasterPlayer();
        // Gold comes from the master player's LIFEATT_GOLD attribute, cast to int before the
        // comparison.
        int data = (int)player.GetAttribute(CONSTANT.LIFEATT_GOLD);
        if (data >= 5)
        {
            isEnough = true;
        }
        return isEnough;
    }

    void EnsureRevive(UIMsgBox.Result result)
    {
        // Only a YES answer revives; any other result leaves the panel open.
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            Module<BabelManager>.Instance.BabelState = BabelManager.BABEL_NORMAL;
            BabelUIView.Instance.EnableRevivePanel(false);
            Module<BabelManager>.Instance.RequestRevivalInfo();
        }
    }

    void EnsureRecharge(UIMsgBox.Result result)
    {
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            // A YES opens the Recharge UI block; the revive panel stays as it is.
            MainUI.Instance.ToggleUIBlock("Recharge");
        }
    }
}
