/*
 * Drives the tower screen. Opening the UI block hides the name, win and revive panels, requests
 * tower info and subscribes RefreshBabel to the manager's refresh event; RefreshBabel and
 * RefreshTopBabel store the info and pass the manager's BabelState to InitialBabel, which shows
 * the win, normal, lose or finished layout. Each layout refreshes the header, the floor list and,
 * where monster data exists, the boss panel. Fights, auto battles, resets and revives go to
 * BabelManager as requests, and RequestFight saves the current info as OldInfo so the win layout
 * can show the floor that was fought.
 */
using UnityEngine;
using Assets.Core.Helper;
using Assets.Core;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.BabelModule;
using CProto;
using Assets.GameLogic.GameModules.ItemBagModule;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.Worldmap;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.MessageModule;
using Assets.GameLogic.GameModules.VIPModule;

public class BabelUIView : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; later instances leave it unchanged, and other panels
    /// reach this view through it.
    /// </summary>
    public static BabelUIView Instance;
    public BabelFloorList FloorList;
    public BabelBossPanel BossPanel;
    public UILabel MyRecordLabel;
    public UILabel ReviveLabel;
    public UILabel NameLabel;
    public UILabel FreeLabel;
    public UILabel PaidLabel;
    public UILabel WinOldNameLabel;
    public UILabel WinNewNameLabel;
    public UIDisableButton DisBtn;
    public UIDisableButton DisAutoBtn;
    public GameObject RevivePanelObj;
    public GameObject WinPanelObj;
    public BabelRevivePanel RevivePanel;
    public BabelWinPanel WinPanel;
    public GameObject[] Hearts = new GameObject[3];
    public string battleScene = "BattleScene-jingjichang";
    public GameObject EffectPrefab;
    public GameObject NameObj;
    public GameObject WinNameObj;
    public TweenPosition NameAnimation;
    public BoxCollider AutoBtn;
    public BoxCollider ResetBtn;
    public UISprite NameBG;
    public UILabel ReviveTime;
    /// <summary>
    /// Cell that got the last particle effect, kept so FinishAnimation can find the effect under
    /// it.
    /// </summary>
    private GameObject _temp;
    
    private BabelInfo _currentInfo;
    /// <summary>
    /// Info from before the last fight, taken from BabelManager.OldInfo in OnWin and used for the
    /// old floor name.
    /// </summary>
    private BabelInfo _oldInfo;
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }
    public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            NameObj.SetActiveRecursively(false);
            WinNameObj.SetActiveRecursively(false);
            RevivePanelObj.SetActiveRecursively(false);
            WinPanelObj.SetActiveRecursively(false);
            RevivePanelObj.SetActiveRecursively(false);
            WinPanelObj.SetActiveRecursively(false);

            // KeepInStack is false while the tower screen shows; LoadFight and OpenRankUI set it
            // to true before leaving.
            BabelUIView.Instance.GetComponent<UIBlock>().KeepInStack = false;
            Module<BabelManager>.Instance.RequestInfo();
            Module<BabelManager>.Instance.refreshBabelEvent += new BabelManager.RefreshBabelEventHandler(RefreshBabel);
        }
        else
        {
            // Closing resets the manager to normal, so a later RefreshBabel starts from the normal
            // layout rather than a win or loss.
            Module<BabelManager>.Instance.BabelState = BabelManager.BABEL_NORMAL;
            Module<BabelManager>.Instance.refreshBabelEvent -= new BabelManager.RefreshBabelEventHandler(RefreshBabel);
        }   
    }

    void InitialBabel( int state )
    {
        Module<MessageModule>.Instance.MessageMgr.Instant = true;
        switch(state)
        {
            case BabelManager.BABEL_WIN:
                {
                    // Every state turns both battle buttons off first; RefreshPanel turns them on
                    // again only when its disBtn argument is false.
                    DisBtn.EnableButton(false);
                    DisAutoBtn.EnableButton(false);
                    EnableRevivePanel(false);
                    WinPanelObj.SetActiveRecursively(true);
                    // Puts the name tween back at the origin before the win layout appears.
                    NameAnimation.transform.localPosition = new Vector3(0,0,0);
                    OnWin();
                }
                break;
            case BabelManager.BABEL_NORMAL:
                {
                    DisBtn.EnableButton(false);
                    DisAutoBtn.EnableButton(false);
                    EnableRevivePanel(false);
                    WinPanelObj.SetActiveRecursively(false);
                    OnNormal();
                }
                break;
            case BabelManager.BABEL_LOSE:
                {
                    DisBtn.EnableButton(false);
                    DisAutoBtn.EnableButton(false);
                    // Showing the revive panel also turns off the auto and reset colliders, see
                    // EnableRevivePanel.
                    EnableRevivePanel(true);
                    WinPanelObj.SetActiveRecursively(false);
                    BossPanel.DestroyBoss();
                    OnLose();
                }
                break;
            case BabelManager.BABEL_OVER:
                {
                    DisBtn.EnableButton(false);
                    DisAutoBtn.EnableButton(false);
                    EnableRevivePanel(false);
                    WinPanelObj.SetActiveRecursively(false);
                    BossPanel.DestroyBoss();
                    OnOver();
                }
                break;
        }
    }

    public void RefreshBabel(BabelInfo info)
    {
        _currentInfo = info;
        // A dead player forces the lose state whatever the manager held, so the revive panel
        // shows.
        if (_currentInfo.isDead)
        {
            Module<BabelManager>.Instance.BabelState = BabelManager.BABEL_LOSE;
        }
        InitialBabel(Module<BabelManager>.Instance.BabelState);
    }

    public void RefreshTopBabel(BabelInfo info)
    {
        _currentInfo = info;
        // Forces the finished state, whose layout keeps both battle buttons off and destroys the
        // boss.
        Module<BabelManager>.Instance.BabelState = BabelManager.BABEL_OVER;
        InitialBabel(Module<BabelManager>.Instance.BabelState);
    }

    void OnWin( )
    {
        // Without OldInfo, which RequestFight sets, the win layout fills nothing and only the win
        // panel appears.
        if (Module<BabelManager>.Instance.OldInfo != null)
        {
            _oldInfo = Module<BabelManager>.Instance.OldInfo;
            // Buttons stay off while the win panel is up, and the floor list shows the floor that
            // was fought, from _oldInfo.
            RefreshPanel(true, false);
            WinPanel.RefreshPanel(_oldInfo);
            FloorList.RefreshView(_oldInfo);
            BabelUIView.Instance.BossPanel.DestroyBoss();
        }
    }
    /// <summary>
    /// Run when the win panel closes: hides it, turns the buttons back on unless dead, and plays
    /// the old-to-new floor name change.
    /// </summary>
    public void RereshCurrent()
    {
        WinPanelObj.SetActiveRecursively(false);
        if (_currentInfo != null)
        {
            RefreshPanel(_currentInfo.isDead, true);
        }
    }

    void RefreshNewFloor()
    {
        FloorList.RefreshView(_currentInfo);
        PlayParticle();
        MonsterGroupData data = Module<BabelManager>.Instance.GetMonsterData(_currentInfo.MonsterIndex);
        if (data != null)
        {
            BossPanel.RefreshPanel(data.resPath);
        }
    }

    void PlayParticle()
    {
        // Fires only on the first tower of a five-tower block after the first block: tower 6 gives
        // id 0 and number 1 and plays; tower 1 gives number 0 and tower 7 gives id 1, so neither
        // plays.
        int id = (_currentInfo.TowerIndex - 1) % 5;
        int number = (_currentInfo.TowerIndex - 1) / 5;
        if (id == 0 && number > 0)
        {
            OnParticle(BabelUIView.Instance.FloorList.CurrentCell.gameObject);
        }
    }

    void OnParticle(GameObject obj)
    {
        _temp = obj;
        GameObject newEffect = NGUITools.AddChild(_temp, EffectPrefab);
        newEffect.transform.localPosition = new Vector3(-20, 0, 0);
        TweenRotation tt = newEffect.GetComponent<TweenRotation>();
        // When the tween ends it calls FinishAnimation on this object by name.
        tt.eventReceiver = gameObject;
        tt.callWhenFinished = "FinishAnimation";
    }

    void FinishAnimation()
    {
        // Removes the effect child by name from the cell stored in _temp.
        GameObject.DestroyImmediate(_temp.transform.FindChild("saota_001").gameObject);
    }

    void OnLose()
    {
        // disBtn follows isDead, so a dead player gets both battle buttons off.
        RefreshPanel(_currentInfo.isDead, false);
        RevivePanel.RefreshPanel(_currentInfo);
        FloorList.RefreshView(_currentInfo);
        MonsterGroupData data = Module<BabelManager>.Instance.GetMonsterData(_currentInfo.MonsterIndex);
    }

    void OnNormal()
    {
        RefreshPanel(_currentInfo.isDead, false);
        FloorList.RefreshView(_currentInfo);
        MonsterGroupData data = Module<BabelManager>.Instance.GetMonsterData(_currentInfo.MonsterIndex);
        if(data != null)
        {
            BossPanel.RefreshPanel(data.resPath);
        }
    }

    void OnOver()
    {
        RefreshPanel(true, false);
        FloorList.RefreshView(_currentInfo);
    }


    void RequestFight()
    {
        if (_currentInfo != null)
        {
            // Stored before the request so OnWin can later show the floor fought next to the new
            // one.
            Module<BabelManager>.Instance.OldInfo = _currentInfo;
            Module<BabelManager>.Instance.RequestFightInfo(_currentInfo.TowerIndex, _currentInfo.MonsterIndex);
        }
    }

    public void LoadFight()
    {
        // KeepInStack true keeps this UI block when the battle state is pushed.
        BabelUIView.Instance.GetComponent<UIBlock>().KeepInStack = true;
        Module<WorldmapModule>.Instance.BattleScene = battleScene;
        StateManager.Instance.PushState("BattleState");
    }

    void OpenRankUI()
    {
        BabelUIView.Instance.GetComponent<UIBlock>().KeepInStack = true;
        MainUI.Instance.ToggleUIBlock("BabelRankUI");
    }
    //RefreshInfo
    void RefreshInfo(bool isWin)
    {
        MyRecordLabel.text = string.Format(Localization.GetString("babel_myrecord"), _currentInfo.BestRecord);
        if( isWin)
        {
            WinOldNameLabel.text = string.Format(Localization.GetString("babel_floor"), _oldInfo.TowerIndex);
            WinNewNameLabel.text = string.Format(Localization.GetString("babel_floor"), _currentInfo.TowerIndex);
            NameObj.SetActiveRecursively(false);
            WinNameObj.SetActiveRecursively(true);
            NameAnimation.Reset();
            NameAnimation.Play(true);
        }
        else
        {
            NameLabel.text = string.Format( Localization.GetString( "babel_floor" ), _currentInfo.TowerIndex );
            NameObj.SetActiveRecursively(true);
            WinNameObj.SetActiveRecursively(false);
        }
        for (int i = 0; i < Hearts.Length; ++i)
        {
            // Heart i shows while i is below ReviveTimes: 2 revives show hearts 0 and 1 and hide
            // heart 2.
            if (i < _currentInfo.ReviveTimes )
            {
                Hearts[i].SetActiveRecursively(true);
            }
            else
            {
                Hearts[i].SetActiveRecursively(false);
            }
            // The revive timer label shows only when no revives are left.
            if (_currentInfo.ReviveTimes == 0)
            {
                ReviveTime.enabled = true;
            }
            else
            {
                ReviveTime.enabled = false;
            }
        }
    }

    void RefreshDeadInfo(bool disBtn)
    {
        // A true disBtn disables both the normal and the auto battle button.
        DisBtn.EnableButton(!disBtn);
        DisAutoBtn.EnableButton(!disBtn);
    }
    void RefreshPanel(bool disBtn, bool isWin)
    {
        RefreshDeadInfo(disBtn);
        RefreshInfo(isWin);
    }

   void AutoBattleBabel()
   {
       // Auto battle needs the tower's block of five to be within the full blocks of BestRecord:
       // BestRecord 12 gives 2, so tower 10 (block 2) may start while tower 11 (block 3) gets the
       // refusal notice.
       int counts = _currentInfo.BestRecord / 5;
       int number = (_currentInfo.TowerIndex - 1) / 5 + 1;
       if (number > counts)
       {
           UIMsgCenter.Notify(Localization.GetString("babel_autofalse"), false);
       }
       else
       {
           Module<BabelManager>.Instance.BabelState = BabelManager.BABEL_NORMAL;
           Module<BabelManager>.Instance.RequestAutoInfo(_currentInfo.TowerIndex);
       }
   }
   void ResetBabel( )
   {
       // Holding the item with ID 100 sends the reset at once, with no gold prompt.
       ItemObj data = Module<ItemBag>.Instance.GetItemByID(100);
       if(data != null )
       {
           Module<BabelManager>.Instance.BabelState = BabelManager.BABEL_NORMAL;
           RevivePanelObj.SetActiveRecursively(false);
           Module<BabelManager>.Instance.RequestReSet();
       }
       else
       {
           // Gold cost rises by 400 per earlier reset: ResetTimes 0 costs 100, 1 costs 500, 2
           // costs 900.
           int counts = (_currentInfo.ResetTimes + 1) * 400 - 300;
           if(JudgGold(counts))
           {
               UIMsgCenter.MsgBox(string.Format(Localization.GetString("babel_payreset"), counts), UIMsgBox.ButtonType.YESNO, new UIMsgBox.OnMsgBoxResult(EnsureReset), null);
           }
           else
           {
               UIMsgCenter.MsgBox(Localization.GetString("consume_notifynomoney"), UIMsgBox.ButtonType.YESNO, new UIMsgBox.OnMsgBoxResult(EnsureRecharge), null);
           }
       }
   }
   /// <summary>
   /// Same check as BabelRevivePanel.JudgGold but against the given cost.
   /// </summary>
   bool JudgGold( int useGold)
   {
       bool isEnough = false;
       Player player = Module<CharacterManager>.Instance.MasterPlayer();
       int data = (int)player.GetAttribute(CONSTANT.LIFEATT_GOLD);
       if (data >=  useGold)
       {
           isEnough = true;
       }
       return isEnough;
   }

   void EnsureReset(UIMsgBox.Result result)
   {
       if (result.ResultID == UIMsgBox.ResultID.YES)
       {
           Module<BabelManager>.Instance.BabelState = BabelManager.BABEL_NORMAL;
           RevivePanelObj.SetActiveRecursively(false);
           Module<BabelManager>.Instance.RequestReSet();
       }
   }

   void EnsureRecharge(UIMsgBox.Result result)
   {
       if (result.ResultID == UIMsgBox.ResultID.YES)
       {
           MainUI.Instance.ToggleUIBlock("Recharge");
       }
   }
    public void EnableRevivePanel( bool isEnable)
    {
        // With the colliders off the auto and reset buttons ignore clicks while the revive panel
        // shows, and respond again once it hides.
        AutoBtn.enabled = isEnable == false;
        ResetBtn.enabled = isEnable == false;
        RevivePanelObj.SetActiveRecursively(isEnable);
    }

    void RefreshBossShow(bool isBoss)
    {
        // A false argument leaves the name background sprite unchanged.
        if (isBoss)
        {
            NameBG.spriteName = "NameBG";
        }
    }
    public bool Opened()
    {
        UIBlock block = GetComponent<UIBlock>();
        return block.Opened;
    }
}
