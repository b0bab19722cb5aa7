/*
 * Turns a click on a daily-goal entry into a game action. Each public handler opens the UI block
 * named at construction, asks the activity manager to enter a fixed activity, checks the player's
 * gang, or walks the player to a main-city unit. Activity handlers look up a fixed activity ID and
 * enter it only when it is open. Otherwise they fall back to OpenActivityUI, which will not open
 * the UI while another timed activity is running. Unit handlers close the daily-goal and bible
 * blocks, path to the unit, and hook the camera's move-end event, which then removes itself.
 */
using System.Collections.Generic;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.Data;
using Assets.GameLogic;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.MainCityModule;
using Assets.GameLogic.GameModules.Worldmap;
using Assets.GameLogic.GameModules.BenefitModule;
using Assets.GameLogic.GameModules.QuestModule;
using Assets.GameLogic.GameModules.ActivityModule;
using Assets.GameLogic.GameModules.CharacterModule;
using CProto;
using UnityEngine;

public class ClickFunction
{
    /// <summary>
    /// Name of the UI block that OpenUI shows. A null or empty name makes OpenUI do nothing.
    /// </summary>
    private string _uiName = null;
    private bool _eliteDungeon = false;

    public ClickFunction(string uiName)
    {
        _uiName = uiName;
    }

    public void OpenUI()
    {
        if (!string.IsNullOrEmpty(_uiName))
        {
            MainUI.Instance.ShowUIBlock(_uiName, true);
        }
    }
    public void OnSolomonTreasure()
    {
        OpenActivityUI();
    }

    public void OnFireBoss()
    {
        // Activity 2 is entered directly when it is open. When it is closed, the click goes
        // through OpenActivityUI instead.
        int actID = 2;
        STActivityInfo info = Module<ActivityManager>.Instance.LookupActInfo(actID);
        if (info.bOpen)
        {
            Module<ActivityManager>.Instance.RequestEnterActivity((uint)actID);
        }
        else
        {
            OpenActivityUI();
        }
    }

    public void OnCrystalWar()
    {
        int actID1 = 3; // 水晶战（平）
        int actID2 = 5; // 水晶战（困）
        STActivityInfo info1 = Module<ActivityManager>.Instance.LookupActInfo(actID1);
        STActivityInfo info2 = Module<ActivityManager>.Instance.LookupActInfo(actID2);
        // The normal variant (3) is tried before the hard one (5), so it wins when both are open.
        // Only when neither is open does the click fall back to the activity UI.
        if (info1.bOpen)
        {
            Module<ActivityManager>.Instance.RequestEnterActivity((uint)actID1);
        }
        else if (info2.bOpen)
        {
            Module<ActivityManager>.Instance.RequestEnterActivity((uint)actID2);
        }
        else
        {
            OpenActivityUI();
        }
    }

    public void OnBadBoss()
    {
        int actID = 4;
        STActivityInfo info = Module<ActivityManager>.Instance.LookupActInfo(actID);
        if (info.bOpen)
        {
            Module<ActivityManager>.Instance.RequestEnterActivity((uint)actID);
        }
        else
        {
            OpenActivityUI();
        }
    }

    public void OnAGBoss()
    {
        uint gangId = Module<CharacterManager>.Instance.MasterPlayer().GetAttribute(CONSTANT.LIFEATT_GANG_ID);
        // A gang ID of 0 is treated as having no gang, so a localized notice is shown instead of
        // opening the UI.
        if (gangId == 0)
        {
            UIMsgCenter.Notify(Localization.GetString("activity_nogang"), false);
        }
        else
        {
            OpenUI();
        }
    }

    public void OnAGBattle()
    {
        // A new AGBattle receives the PVP map info through the world-map event. The subscription
        // is made before the request is sent, so the handler is in place for the reply.
        Module<WorldmapModule>.Instance.refreshPVPMapInfoEvent += new Assets.GameLogic.GameModules.Worldmap.WorldmapModule.RefreshPVPMapInfoEventHandler(new AGBattle().RefreshData);
        Player me = Module<CharacterManager>.Instance.MasterPlayer();
        Module<WorldmapModule>.Instance.RequestPVPMapInfo(me.GetAttribute(CONSTANT.LIFEATT_GANG_ID));
    }

    public void OnAutoBattle()
    {
        GoToUnit(6);
    }

    public void OnEliteDungeon()
    {
        GoToUnit(6);
        _eliteDungeon = true;
    }

    public void OnBulletinBoard()
    {
        GoToUnit(5);
    }

    public void OnBuySP()
    {
        MasterInfoView.Instance.AddSP();
    }

    /// <summary>
    /// Message-box callback. Only a YES answer calls BenefitModule.BuySP with 1.
    /// </summary>
    private void EnsureUseMoney(UIMsgBox.Result result)
    {
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            Module<BenefitModule>.Instance.BuySP(1);
        }
    }

    /// <summary>
    /// Message-box callback. Only a YES answer toggles the Recharge block.
    /// </summary>
    private void EnchargeMoney(UIMsgBox.Result result)
    {
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            MainUI.Instance.ToggleUIBlock("Recharge");
        }
    }

    /// <summary>
    /// Blocks the activity UI while a timed activity runs. An entry counts when it is open, not
    /// all-day, past its sign-up state, and shown in the main UI (dontShowInMainUI == 0). A single
    /// match is enough to show the warning instead of opening the UI.
    /// </summary>
    private void OpenActivityUI()
    {
        List<STActivityInfo> infoList = Module<ActivityManager>.Instance.GetActInfo();
        bool another_is_open = false;
        for (int i = 0; i < infoList.Count; ++i)
        {
            if (infoList[i].bOpen && !infoList[i].bAllDay && (infoList[i].nStartState != (int)ActStartState.STATE_SIGNUP) && (infoList[i].dontShowInMainUI == 0))
            {
                another_is_open = true; 
            }
        }

        if (another_is_open)
        {
            UIMsgCenter.Notify(Localization.GetString("activity_warning_close"), false);
        }
        else
        {
            OpenUI();
        }
    }

    /// <summary>
    /// Hides the two overlay blocks, then selects and paths to the unit, but only if the main-city
    /// input controller exists. The camera move-end handler is subscribed either way.
    /// </summary>
    private void GoToUnit(int unitID)
    {
        MainUI.Instance.ShowUIBlock("DailyGoalUI", false);
        MainUI.Instance.ShowUIBlock("BibleUI", false);
        InteractiveUnit unit = Module<MainCityModule>.Instance.InteractiveUnitMgr.GetUnit(unitID);
        if (MainCityInputController.Instance != null)
            MainCityInputController.Instance.SelectAndGotoITAUnit(unit);
        // 功能点击，进入寻路状态
        CameraController.Instance.CameraMoveEndEvent += new CameraController.CameraMoveEnd(OnUnitInteractived);
    }

    /// <summary>
    /// Removing a new delegate built from the same method and target unsubscribes the existing one.
    /// As a result, each GoToUnit subscription fires once.
    /// </summary>
    private void OnUnitInteractived()
    {
        CameraController.Instance.CameraMoveEndEvent -= new CameraController.CameraMoveEnd(OnUnitInteractived);
    }
}
