/*
 * Drives the snatch screen. When its UIBlock opens, OnUIToggle subscribes RefreshCompetitorList
 * and RefreshInfo to SnatchingManager events and hides the main UI buttons and chat. It then
 * reselects the tab for the current diamond type, fills the competitor list, record list and
 * counters from the manager's cached data, and announces a pending fight result. On close it
 * unsubscribes the two handlers, so event refreshes reach the screen only while it is open. Update
 * keeps CachedCollider enabled only while a scene is loading.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using Assets.Core;
using Assets.Core.Helper;

using Assets.GameLogic.GameModules.SnatchingModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.InlayModule;
using CProto;

public class SnatchingUI : MonoBehaviour
{
    public UILabel                  SnatchingTimes;
    public UILabel                  SnatchedTimes;
    public UILabel                  Tip;

    public SnatchingCompetitorList  CompetitorList;
    public SnatchingRecordList      RecordList;
    public BoxCollider              CachedCollider;

    public SnatchingTab[]           Tabs;

    void Start()
    {
        // Enabled at start; the next Update switches it off unless a scene is loading.
        CachedCollider.enabled = true;
    }

    void Update()
    {
        // The enabled checks make each branch write only when the state actually changes.
        if (SceneLoading.Instance.IsLoading() && (!this.CachedCollider.enabled))
        {
            this.CachedCollider.enabled = true;
        }
        if ((!SceneLoading.Instance.IsLoading()) && (this.CachedCollider.enabled))
        {
            this.CachedCollider.enabled = false;
        }
    }

    private void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            // These subscriptions are paired with the removals in the close branch.
            Module<SnatchingManager>.Instance.OnRefreshCompetitorListEvent  += RefreshCompetitorList;
            Module<SnatchingManager>.Instance.OnRefreshSnatchingInfoEvent   += RefreshInfo;
            base.GetComponent<UIBlock>().KeepInStack  = false;

            MainUI.Instance.ButtonController.ShowButtons(false);
            MainUI.Instance.ButtonController.ShowChatTable(false);


            // All tabs are reset first so that only the tab matching CurDiamType ends up
            // highlighted; its Select(true) also requests a fresh competitor list. If no tab
            // matches, none is selected and no request is sent from here.
            ClearTabState();
            DiamondType diamondType = Module<SnatchingManager>.Instance.CurDiamType;
            if (null != Tabs)
            {
                foreach (SnatchingTab tab in Tabs)
                {
                    if (tab.Diamond == diamondType)
                    {
                        tab.Select(true);
                        break;
                    }
                }
            }


            // These fill the view from data the manager already holds; a newer competitor list
            // arrives later through the subscribed event.
            RefreshCompetitorList();
            RefreshRecordList();
            RefreshInfo();


            bool hasFightResult             = Module<SnatchingManager>.Instance.ShowFightResult;
            if (hasFightResult)
            {
                CMD_ROB_FIGHT_RESULTSC result = Module<SnatchingManager>.Instance.FightResult;
                // An m_dwWin of 1 is treated as a win and any other value as a loss.
                int win                 = (int)result.m_dwWin;
                int type                = (int)result.m_dwGemType;
                int cnt                 = (int)result.m_dwRobCnt;
                string s                = string.Empty;
                if (1 == win)
                {
                    if (0 == cnt)
                        s = Localization.GetString("snatch_fight_winnopiece");
                    else
                    {
                        // For a win with pieces, one flying icon per piece is sent to the forge
                        // target, so a cnt of 3 queues three icons.
                        s                   = string.Format(Localization.GetString("snatch_fight_win"), cnt, Module<InlayManager>.Instance.GetDiamondName(type + 2));
                        for (int i = 0; i < cnt; i ++)
                        {
                            IconFlyin.Instance.AddIcon(Module<InlayManager>.Instance.GetPieceIcon((DiamondType)type + 1), IconFlyin.FlyTarget.forge, false);
                        }
                    }
                }
                else
                {
                    s                   = Localization.GetString("snatch_fight_lose");
                }
                UIMsgCenter.Notify(s, false);
            }
        }
        else
        {
            Module<SnatchingManager>.Instance.OnRefreshCompetitorListEvent -= RefreshCompetitorList;
            Module<SnatchingManager>.Instance.OnRefreshSnatchingInfoEvent -= RefreshInfo;
        }
    }

    private void ClearTabState()
    {
        for (int i = 0; i < Tabs.Length; i ++)
        {
            SnatchingTab tab = Tabs[i];
            tab.Select(false);
        }
    }

    private void OnRefreshClick()
    {
        // Re-requests competitors for the type last set by a tab, without changing which tab is
        // selected.
        DiamondType type            = Module<SnatchingManager>.Instance.CurDiamType;
        Module<SnatchingManager>.Instance.RequestCompetitorList(type);
    }

    private void RefreshInfo()
    {
        uint   totalCanSnatchedTimes          = Module<SnatchingManager>.Instance.MaxSnatchingTimes;
        uint   snatchedTimes                  = Module<SnatchingManager>.Instance.SnatchedTimes;
        uint   recoverTime                    = Module<SnatchingManager>.Instance.RecoverTime;


        // Counts read as snatched over maximum, for example 2/5.
        string snatchedText         = string.Format(Localization.GetString("snatch_attackTimes"), snatchedTimes + "/" + totalCanSnatchedTimes);
        SnatchingTimes.text         = snatchedText;

        string tipText              = string.Format(Localization.GetString("snatch_tip"), totalCanSnatchedTimes);
        Tip.text                    = tipText;


        // The snatched-times label is hidden on every refresh.
        SnatchedTimes.enabled       = false;
    }

    private void RefreshRecordList()
    {
        List<SnatchingRecordInfo> recordList = Module<SnatchingManager>.Instance.RecordInfoList;
        RecordList.ResetRecordList(recordList);
    }

    private void RefreshCompetitorList()
    {
        List<SnatchingCompetitorInfo> infoList = Module<SnatchingManager>.Instance.CompetitorInfoList;
        CompetitorList.ResetList(infoList);        
    }
}
