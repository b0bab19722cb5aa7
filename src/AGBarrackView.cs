/*
 * Fills a paged barrack grid with the roles the shared Barrack reports as available here, and
 * keeps it in sync while its UI block is open. Awake publishes the instance through a static
 * field, and Start caches the Barrack and a delegate to RefreshView. Opening the block clears any
 * selected cell, refreshes and subscribes to the barrack change event. Closing unsubscribes,
 * removes a teaching marker, closes the buddy info and may free memory. RefreshView only asks
 * WaitForDown to check downloads; the grid itself is rebuilt in _RefreshView, which is reached
 * through OnCharacterReady.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Assets.GameLogic.GameModules.BuddyModule;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.TeachingModule;


public class AGBarrackView : MonoBehaviour
{

    public CellPages BarrackPages;

    public ScrollPageController PageController;

    public UICheckbox AllBuddy;
    public UICheckbox GreenBuddy;
    public UICheckbox BlueBuddy;
    public UICheckbox PurpleBuddy;
    public UICheckbox GoldenBuddy;

    public BuddyInfo BuddyInfo;

    private Barrack _barrack;

    public BuddyWaitForDownload WaitForDown;

    public GameObject TavernBtn;
    private Barrack.BarrackChange _barrackEvent;

    public static AGBarrackView Instance;
    void Awake()
    {
        Instance = this;
    }



    void Start()
    {
        _barrack = BuddyManager.Instance.Barrack;
        // Kept in a field so OnUIToggle and OnDestroy add and remove the same delegate instance.
        _barrackEvent = RefreshView;
    }

    public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            if (BarrackCell.Selected != null)
            {
                BarrackCell.Selected.Select(false);
            }
            RefreshView();
            _barrack.BarrackChangeEvent += _barrackEvent;

        }
        else
        {
            _barrack.BarrackChangeEvent -= _barrackEvent;
            // Only during the buddy advance prompt is a Teaching(Clone) child removed, and only
            // one whose direct parent is btn_Close.
            if (TeachingManager.Instance.Prompt == PromptType._buddyAdvance)
            {
                Transform btnTrs = gameObject.GetChildRecursively("btn_Close");
                if (btnTrs != null)
                {
                    Transform teach = btnTrs.Find("Teaching(Clone)");
                    if (teach != null && teach.parent == btnTrs)
                    {
                        GameObject.Destroy(teach.gameObject);
                    }
                }
            }
            BuddyInfo.OnCloseView();//资源问题
            // Unused assets are unloaded only on low-memory devices or after a low-memory warning.
            if (WelnoRio.LowMemWaring || WelnoRio.LowMemDevice)
            {
                WelnoRio.UnloadUnuseAndGC();
            }

        }
    }

    void OnDestroy()
    {
        _barrack.BarrackChangeEvent -= _barrackEvent;
        Instance = null;
    }

    public void RefreshView()
    {
        WaitForDown.CheckDownload(gameObject);

    }

    void _RefreshView()
    {
        if (_barrack == null) return;
        // The available set is reset before it is read, so the list reflects the barrack's current
        // state.
        _barrack.ResetAGAvailableRole();
        List<BarrackRole> roles = _barrack.GetAGCanRoles();




        // Sizes the pages to the role count before filling them. For example, with 7 roles, cells
        // 0 to 6 get roles and the second loop resets cells 7 up to MaxCellCount to empty.
        BarrackPages.SetCellCount(roles.Count);
        PageController.ResetPageCount(BarrackPages.PageCount);

        int i = 0;
        foreach (BarrackRole r in roles)
        {
            BarrackCell cell = BarrackPages.GetCell(i) as BarrackCell;
            if (cell)
            {
                cell.Reset(r);
            }
            i++;
        }

        for (; i < BarrackPages.MaxCellCount(); ++i)
        {

            BarrackCell cell = BarrackPages.GetCell(i) as BarrackCell;
            if (cell)
            {
                cell.Reset(null);
            }
        }

        BuddyInfo.RefreshBuddyInfo();
    }

    void OnCharacterReady()
    {
        _RefreshView();
    }


    public bool Opened()
    {
        UIBlock block = this.GetComponent<UIBlock>();
        return block.Opened;
    }
}
