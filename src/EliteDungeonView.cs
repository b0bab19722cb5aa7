/*
 * Drives the elite dungeon screen: choosing a chapter, paging between neighbors, resetting,
 * auto-clearing and entering a fight. Opening the screen clears the page container and shows a
 * valid chapter in the middle, while swipes and the previous and next actions bring a neighbor in
 * from the side. SetCurrentChapter is the only place that changes _currentId, and it refreshes the
 * title, neighbor buttons, page bar, and reset and auto buttons from the worldmap module's elite
 * data. The reset flow spans Reset and OnMsgBoxResult, which share _isUseGold to know which dialog
 * was answered.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using Assets.Core;
using Assets.GameLogic.GameModules.Worldmap;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.GameLogic.GameModules.GameSettingModule;

public class EliteDungeonView : MonoBehaviour
{
    /// <summary>
    /// When true, opening the screen still clears the container but does not pick and show a
    /// chapter.
    /// </summary>
    public static bool _DontInit = false;
	public UILabel chapterTilte;
    public EliteDragContainer eliteDragCont;

    public bool _isLoaded = false;

    public GameObject _AutoBtn;

    public GameObject _ResetBtn;

	public GameObject _preBtn;
	public GameObject _nextBtn;

	public PageBar _pageBar;

    private bool _isUseGold = false;

    /// <summary>
    /// Holds -1 until a chapter with monster groups has been shown. RefreshTitle, RefreshPageBar
    /// and SendResetMsg do nothing while it is -1.
    /// </summary>
    private short _currentId = -1;

    protected string _spiritArea = string.Empty;

    /// <summary>
    /// _isLoading blocks further fight selections from the start of a warp until the screen is
    /// opened again. _isLoaded is raised by the scene-loaded handler and consumed in Update.
    /// </summary>
    public bool _isLoading = false;

    /// <summary>
    /// Decides whether a confirmation appears before gold is spent on a reset. Ticking the dialog's
    /// check box turns it off.
    /// </summary>
    private bool _isHint = true;

    IEnumerator OnUIToggle(UIBlock ui)
    {
        if(ui.Opened)
        {
            _isLoading = false;
            
            eliteDragCont.Clear();

            if (!_DontInit)
            {
                // On the first opening _currentId is still -1, so GetValidChapterId chooses the
                // chapter starting from that value.
                short validId = Module<WorldmapModule>.Instance.EliteCopyInst.GetValidChapterId(_currentId);
                SetCurrentChapter(validId, EliteDragContainer.ItemPos.IP_Mid);
            }

            CheckEliteTeaching();
        }
        else
        {
            TeachingManager teaching = Module<TeachingManager>.Instance;
            if (teaching.Prompt == PromptType._elite)
            {
                Module<TeachingManager>.Instance.closeHorizonPrompt(gameObject);
            }

            // Closing frees the stages' models and releases their render textures.
            eliteDragCont.DestroyContainer();
            if(WelnoRio.LowMemWaring || WelnoRio.LowMemDevice)
            {
                WelnoRio.UnloadUnuseAndGC();
            }
        }

        yield return 0;
    }

    private void CheckEliteTeaching()
    {
        TeachingManager teaching = Module<TeachingManager>.Instance;
        if (teaching.Prompt == PromptType._elite)
        {
            Module<TeachingManager>.Instance.showHorizonPrompt(gameObject, -180, showMode._right, 0, ArrowLocation.noSpecify);
            teaching.setHorizonText( Localization.GetString("teach_elite_battle") );
        }
    }

    void Start()
    {
        // The handler is added in Start and removed in OnDestroy, so state changes keep arriving
        // while the screen is closed, and OnEliteStateChange ignores them then.
        Module<WorldmapModule>.Instance.EliteCopyInst.eliteStateChange += OnEliteStateChange;

        _spiritArea = Localization.GetString("elite_spiritarea");        
    }

    void OnDestroy()
    {
        // The module is already gone when the screen goes with its scene (logout, quit).
        if (Module<WorldmapModule>.Instance != null)
            Module<WorldmapModule>.Instance.EliteCopyInst.eliteStateChange -= OnEliteStateChange;
    }

    private void SetCurrentChapter(short curChapterId, EliteDragContainer.ItemPos ePos)
    {
        List<SMonGrpIdAndMapId> idList = Module<WorldmapModule>.Instance.EliteCopyInst.GetMonGrpMapByChapterId(curChapterId);

        // An empty group list leaves _currentId and the shown page unchanged, but the title,
        // buttons and page bar are still refreshed for that unchanged id.
        if(idList.Count > 0)
        {
            _currentId = curChapterId;
            SetBtnState(_AutoBtn, Module<WorldmapModule>.Instance.EliteCopyInst.GetChapterCanSweep(_currentId));
            eliteDragCont.ShowAtPos(idList, ePos);
        }
        RefreshTitle();
        RefreshPreNextBtn();
        RefreshPageBar();
        RefreshResetBtn();
    }

    private void OnEliteStateChange(bool bOnlyChangeSweep)
    {
        UIBlock block = gameObject.GetComponent<UIBlock>();
        // Without a UIBlock the update always goes through; with one, it goes through only while
        // the block is open.
        if (block != null)
        {
            if (!block.Opened)
            {
                return;
            }
        }

        // A sweep-only change just refreshes the auto button. Any other change clears the pages
        // and rebuilds in place from the chapter that GetValidChapterId returns.
        if (bOnlyChangeSweep)
        {
            SetBtnState(_AutoBtn, Module<WorldmapModule>.Instance.EliteCopyInst.GetChapterCanSweep(_currentId));
        }
        else
        {
            eliteDragCont.Clear();

            short validId = Module<WorldmapModule>.Instance.EliteCopyInst.GetValidChapterId(_currentId);
            SetCurrentChapter(validId, EliteDragContainer.ItemPos.IP_Mid);
        }
    }

    private void PreElite()
    {
        short preChapterId = Module<WorldmapModule>.Instance.EliteCopyInst.GetPreChapterId(_currentId);
        // The previous chapter slides in from the left and the next from the right, matching the
        // DragRight and DragLeft handlers below.
        SetCurrentChapter(preChapterId, EliteDragContainer.ItemPos.IP_Left);
    }

    private void NextElite()
    {
        short nextChapterId = Module<WorldmapModule>.Instance.EliteCopyInst.GetNextChapterId(_currentId);
        SetCurrentChapter(nextChapterId, EliteDragContainer.ItemPos.IP_Right);
    }
    private void RefreshTitle()
    {
        if (_currentId != -1)
        {
            EliteChapter chapter = Module<WorldmapModule>.Instance.EliteCopyInst.GetEliteChapterByKey(_currentId);
            if (chapter != null)
            {
                string strChapterId = chapter.chapterId.ToString();
                string strChapterName = Localization.GetString("elitearea_" + strChapterId);
                chapterTilte.text = strChapterName;
            }
        }

    }

    private void RefreshPreNextBtn()
    {
        short preChapterId = Module<WorldmapModule>.Instance.EliteCopyInst.GetPreChapterId(_currentId);
        // A neighbor id of -1 hides the matching button.
        _preBtn.SetActiveRecursively(preChapterId != -1);

        short nextChapterId = Module<WorldmapModule>.Instance.EliteCopyInst.GetNextChapterId(_currentId);
        _nextBtn.SetActiveRecursively(nextChapterId != -1);
    }

    private void RefreshPageBar()
    {
        if (_currentId != -1)
        {
            int nCount = 0;
            // IndexOf returns the chapter's position and, through nCount, the total number of
            // chapters. Both go to the page bar.
            int nIndex = Module<WorldmapModule>.Instance.EliteCopyInst.IndexOf(_currentId, out nCount);
            _pageBar.PageCount = nCount;
            _pageBar.CurrentPage = nIndex;
        }

    }

    private void Reset()
    {
        int goldCnt = (int)Module<CharacterManager>.Instance.MasterPlayer().GetAttribute(CProto.CONSTANT.LIFEATT_GOLD);
        int costCnt = Module<WorldmapModule>.Instance.EliteCopyInst.ResetCost;
        // Example: with a cost of 50 and 40 gold, the not-enough-gold dialog appears. With 60
        // gold, a confirmation appears, or the reset is sent directly once the hint is off.
        if (costCnt <= goldCnt)
        {
            if (_isHint)
            {
                string strTips = string.Format(Localization.instance.Get("elitereset_notifyusemoney"), costCnt);

                UIMsgCenter.MsgBox(strTips, UIMsgBox.ButtonType.YESNO_CHECK, gameObject, null, null, null, null);
                // Setting _isUseGold tells OnMsgBoxResult that the spend confirmation is the
                // dialog being answered.
                _isUseGold = true;
            }
            else
            {
                SendResetMsg();
            }
        }
        else
        {
            string strTips = string.Format(Localization.instance.Get("consume_notifynomoney"), costCnt);
            UIMsgCenter.MsgBox(strTips, UIMsgBox.ButtonType.YESNO, gameObject, null, null, null, null);

            // A YES on this dialog opens the recharge screen instead of resetting.
            _isUseGold = false;
        }
    }

    private void OnMsgBoxResult(UIMsgBox.Result result)
    {
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            if (_isUseGold == true)
            {
                SendResetMsg();
                // A ticked check box on a confirmed spend stops future confirmations.
                _isHint = !result.Checked;
            }
            else
            {
                MainUI.Instance.ShowUIBlock("EliteDungeonUI", false);
                MainUI.Instance.ToggleUIBlock("Recharge");
            }
        }
        else
        {
            if (_isUseGold == true)
            {
                // Declining the spend brings the confirmation back for next time.
                _isHint = true;
            }
        }

        _isUseGold = false;
        // The hint flag is written to the game settings after every answer.
        Module<GameSettingModule>.Instance.EliteHint = _isHint;
    }

    private void SendResetMsg()
    {
        if (_currentId != -1)
        {
            Module<WorldmapModule>.Instance.ResetElite(_currentId);
            // The reset button is disabled at once and stays disabled until SetCurrentChapter
            // refreshes it.
            SetBtnState(_ResetBtn, false);
        }
    }

    private void AutoDoAll()
    {
        // The screen is toggled off first. The teaching prompt is advanced and closed only when
        // the world map view is found and given the chapter.
        MainUI.Instance.ToggleUIBlock("EliteDungeonUI");
        if (_currentId != -1)
        {
            GameObject worldMapObj = GameObject.Find("WorldMap");
            if (worldMapObj != null)
            {
                WorldMapView view = worldMapObj.GetComponent<WorldMapView>();
                if (view != null)
                {
                    view.OnAutoDoElite(_currentId);
                    ExitTeaching();
                    CloseTeaching();
                }
            }
        }
    }

    private void CloseTeaching()
    {
        Module<TeachingManager>.Instance.closeHorizonPrompt(gameObject);
    }

    private void ExitTeaching()
    {
        TeachingManager teaching = Module<TeachingManager>.Instance;
        if (teaching.Prompt == PromptType._elite)
        {
            teaching.UpdatePrompt();
        }
    }

    private void OnClose()
    {
        MainUI.Instance.ToggleUIBlock("EliteDungeonUI");
        if (WorldMapView.Instance != null)
        {
            WorldMapView.Instance.CheckEliteTeaching(true);
        }
    }

    public void DragLeft()
    {
        NextElite();
    }

    public void DragRight()
    {
        PreElite();
    }

    private void OnSelMonGrp(int value)
    {
        int nMapId = value;
        // Ignores empty slots (-1) and further taps while a warp started here is still pending.
        if (nMapId != -1 && !_isLoading)
        {
            uint nSoldiers = Module<CharacterManager>.Instance.MasterPlayer().GetAttribute(CProto.CONSTANT.LIFEATT_SP);
            // Entering a fight needs at least 5 SP. Below that, the lack-of-stamina
            // prompt is shown instead.
            if (nSoldiers < 5)
            {
                UIMsgCenter.ShowLackStrengthPower();
                return;
            }

            UIMsgCenter.WaitForNetMsg(12902, 2.0f, 60.0f);
            _isLoaded = false;
            _isLoading = true;
            Module<WorldmapModule>.Instance.ShowLoading = true;
            Module<WorldmapModule>.Instance.Warp((uint)nMapId, 0, 0, 0);
            // The handler removes itself on the first scene-loaded event after this warp.
            SceneManager.Instance.SceneLoadedEvent += SceneLoadedEventHandler;

            ExitTeaching();
            CloseTeaching();
            Module<WorldmapModule>.Instance.EliteCopyInst.OnClickElite(nMapId, _currentId);
        }
    }

    void Update()
    {
        // The screens are hidden here, in the next Update of this component, rather than inside
        // the scene-loaded handler.
        if (_isLoaded)
        {
            MainUI.Instance.ShowUIBlock("WorldMap", false);
            MainUI.Instance.ShowUIBlock("EliteDungeonUI", false);
            _isLoaded = false;
        }
    }

    private void SceneLoadedEventHandler(string sceneName)
    {
        SceneManager.Instance.SceneLoadedEvent -= SceneLoadedEventHandler;
        _isLoaded = true;

        if (WorldMapView.Instance._currentSelectedMapTile != null)
        {
            WorldMapView.Instance._currentSelectedMapTile.ResetMethod();
        }
    }

    private void RefreshResetBtn()
    {
        SetBtnState(_ResetBtn, Module<WorldmapModule>.Instance.EliteCopyInst.GetChapterCanReset(_currentId));
    }

    private void SetBtnState(GameObject btnObj, bool bEnable)
    {
        if (btnObj != null)
        {
            // Disabling the collider stops clicks. While enabled the button shows a distinct
            // pressed look; while disabled every state shows one flat sprite.
            btnObj.collider.enabled = bEnable;
            UIImageButton btn = btnObj.GetComponent<UIImageButton>();
            if (btn != null)
            {
                if (bEnable)
                {
                    btn.target.spriteName = "btn_common1";
                    btn.normalSprite = "btn_common1";
                    btn.hoverSprite = "btn_common1";
                    btn.pressedSprite = "btn_common2";
                }
                else
                {
                    btn.target.spriteName = "btn_common3";
                    btn.normalSprite = "btn_common3";
                    btn.hoverSprite = "btn_common3";
                    btn.pressedSprite = "btn_common3";
                }
            }
        }
    }
}
