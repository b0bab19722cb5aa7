/*
 * Decides where a world-map PVP entry leads, based on the master player's group ID attribute.
 * RefreshData first unhooks itself from the world map's PVP map refresh event. If the ID is
 * nonzero, it sends a group list request and opens the world map in PVP mode: always for states 0
 * and 2, and in state 1 only when some PVP map names the group as challenger or owner. Otherwise a
 * message box appears, and its answer opens either the group UI or the TransitionAGUI block.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.Core;
using CProto;
using Assets.GameLogic.GameModules.Worldmap;
using Assets.GameLogic.GameModules.ArmyGroupModule;

public class AGBattle
{

    private Player _master;
    private uint _agID;

    private bool CheckAG()
    {
        _master = CharacterManager.Instance.MasterPlayer();
        // CheckAG caches _master and _agID here, and CheckChallenge later compares map data
        // against _agID, so CheckAG must run first. An ID of 0 counts as having no group.
        _agID = _master.GetAttribute(CONSTANT.LIFEATT_GANG_ID);
        return _agID > 0 ? true : false;
    }

    private void StateResponse()
    {
        Module<ArmyGroupManager>.Instance.SendListRequest();
        // Any state value other than 0, 1 or 2 opens nothing, but the list request has already
        // been sent.
        switch (Module<WorldmapModule>.Instance.CurrentPVPState)
        {
            case 0:
            case 2:
                Module<WorldmapModule>.Instance.InPVP = true;
                MainUI.Instance.ToggleUIBlock("WorldMap");
                break;
            case 1:
                if (CheckChallenge())
                {
                    Module<WorldmapModule>.Instance.InPVP = true;
                    MainUI.Instance.ToggleUIBlock("WorldMap");
                }
                else
                {
                    UIMsgCenter.MsgBox(Localization.GetString("armygroup_challenge_false"), UIMsgBox.ButtonType.OK,
                            new UIMsgBox.OnMsgBoxResult(EnsureClose));
                }
                break;
        }
    }

    private bool CheckChallenge()
    {
        bool occ = false;
        if (Module<WorldmapModule>.Instance.PvpMapInfos.Count > 0)
        {
            foreach (PVPMapInfo info in Module<WorldmapModule>.Instance.PvpMapInfos)
            {
                // The group qualifies as soon as one map lists it as either challenger or owner.
                // An empty map list yields false.
                if (info.MapData.m_dwChallengeGangID == _agID || info.MapData.m_dwOwnerGangID == _agID)
                {
                    occ = true;
                    return occ;
                }
            }
        }
        return occ;
    }
    #region  提示进入帮派UI
    private void EnsureOpenAG(UIMsgBox.Result result)
    {
        // A YES answer opens the group UI; any other answer shows TransitionAGUI instead.
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            MainUI.Instance.ToggleUIBlock("ArmyGroupUI");
        }
        else
        {
            //打开转换UI
            MainUI.Instance.ShowUIBlock("TransitionAGUI", false);
        }
    }

    private void EnsureClose(UIMsgBox.Result result)
    {
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            //打开转换UI
            MainUI.Instance.ShowUIBlock("TransitionAGUI", false);
        }
    }
    #endregion

    public void RefreshData()
    {
        // The handler is removed before anything else, so each subscription runs it at most once.
        Module<WorldmapModule>.Instance.refreshPVPMapInfoEvent -= RefreshData;
        if (CheckAG())
        {
            StateResponse();
        }
        else
        {
            UIMsgCenter.MsgBox(Localization.GetString("armygroup_open_false"), UIMsgBox.ButtonType.YESNO,
                               new UIMsgBox.OnMsgBoxResult(EnsureOpenAG));
        }
    }


}
