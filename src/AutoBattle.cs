/*
 * Runs the world map's auto-battle panel through four phases and keeps its labels, buttons and
 * twelve reward cells matched to the phase. AutoBattleOpen fills in the map name, head and bag
 * info, then reapplies the phase that worldMapView already holds. AutoBattleStart stores a
 * deadline and a per-round interval and moves to OnRun. While running, Update asks worldMapView
 * for gains and counts down to the deadline, and AutoBattleStop then moves to OnFinish.
 * AutoBattleFinish clears the gains and returns to OnStart, and Update does nothing until
 * InitialCellObjects has been called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets.GameLogic.GameModules.Worldmap;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.VIPModule;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.Core.Helper;

public class AutoBattle : MonoBehaviour
{
    /// <summary>
    /// Panel phases, applied by ChangeAutoBattleState and recorded on worldMapView.currentState.
    /// Values start at 1, so a field of this type left at its default of 0 matches no phase and
    /// reaches only the default branches.
    /// </summary>
    public enum AutoBattleState
    {
        NoOpen = 1, //未开始
        OnStart,    //选择时间内
        OnRun,      //自动挂机中
        OnFinish,   //挂机结束后选择
    }

    /// <summary>
    /// Number of reward cells. RefreshObjectView fills at most this many, so rewards past the
    /// twelfth are not shown.
    /// </summary>
    private const int _itemCount = 12;

    /// <summary>
    /// Reward slots 0 to 11, filled in order by RefreshObjectView from
    /// WorldmapModule.Instance.GetObjects().
    /// </summary>
    public GainCell[] ItemObjects = new GainCell[_itemCount];

    private string _preName = "IconCell";

    //奖励
    public UILabel coin;
    public UILabel exp;
    public UILabel feats;

    public UILabel mapName;
    public UILabel bagNumber;
    public UISprite head;

    //时间
    public TimeDisplay time;

    //地图界面引用
    public WorldMapView worldMapView;

    //是否正在自动挂机
    public bool IsRuning = false;

    /// <summary>
    /// Map the panel was opened or started for. 0 means no map: AutoBattleOpen then passes a null
    /// scene map, and AutoBattleFinish sets it back to 0.
    /// </summary>
    public int autoBattleMapID = 0;
    /// <summary>
    /// Latest totals from AutoBattleGain. Only money, experience and contribution reach labels;
    /// clover and popularity are only stored.
    /// </summary>
    public int gainMoney = 0;
    public int gainClover = 0;
    public int gainExp = 0;
    public int gainContribution;
    public int gainPopularity;

    //时间计算的总时间戳
    public int costSeconds = 0;

    /// <summary>
    /// Seconds per battle round as passed to AutoBattleStart. UpdateGain caps it at 10 to decide
    /// how often to ask for gains.
    /// </summary>
    public int costTimePerRound = 0;

    /// <summary>
    /// Scaled seconds since the last gain query. It is reset to zero at each query and by
    /// AutoBattleStart.
    /// </summary>
    private float lastUpdateTime = 0.0f;
    /// <summary>
    /// Throttle for the countdown. UpdateTimeUI resets it every half second.
    /// </summary>
    private float lastUIUpdateTime = 0.0f;

    //游戏对象
    public GameObject AutoDoAll;
    //开始按钮
    public GameObject btnStart;
    //加速按钮
    public GameObject btnAccelerate;
    //停止按钮
    public GameObject btnStop;
    //完成按钮
    public GameObject btnFinish;

    //Chapter节头
    public GameObject TopChapter;
    //普通头
    public GameObject TopOther;
    //挂机状态头
    public GameObject TopRun;

    //关闭按钮
    public GameObject btnClose;

    //怪物表
    public GameObject monster;

    //剩余时间
    public int leftSeconds;

    /// <summary>
    /// Gate for Update. It stays false until InitialCellObjects runs, so gain polling and the
    /// countdown stay off even if Start has already set IsRuning to true.
    /// </summary>
    bool _endInitial = false;

    //Vip提示
    public GameObject VipTip;
    //是否是精英副本
    private bool _isEliteCopy;

    /// <summary>
    /// Remaining seconds as last computed by UpdateTimeUI. The value does not change while the
    /// countdown is not ticking.
    /// </summary>
    public int LeftSeconds()
    {
        return leftSeconds;
    }

    /// <summary>
    /// Takes the running flag from WorldmapModule, so a battle already in progress keeps its timer
    /// display; otherwise the display is reset.
    /// </summary>
    void Start()
    {
        //开始的状态初始化
        IsRuning = WorldmapModule.Instance.IsAutoBattle;

        if(IsRuning == false)
        {
            time.ResetTime();
        }

        // Re-checks the elite Start button whenever the elite state changes.
        WorldmapModule.Instance.EliteCopyInst.eliteStateChange += OnEliteStateChange;  
    }


    /// <summary>
    /// Hides all four action buttons and arms Update. ChangeAutoBattleState later shows the buttons
    /// that fit the phase.
    /// </summary>
    public void InitialCellObjects()
    {
        btnStart.SetActiveRecursively(false);
        btnAccelerate.SetActiveRecursively(false);
        btnStop.SetActiveRecursively(false);
        btnFinish.SetActiveRecursively(false);

        _endInitial = true;
    }

    void Update()
    {
        // Polling and countdown both need a running battle and a completed InitialCellObjects
        // call.
        if (IsRuning == true && _endInitial == true)
        {
            UpdateGain();
            UpdateTimeUI();
        }
    }

    //根据时间计时控制，如果到时。则取消挂机，切状态
    void UpdateTimeUI()
    {
        // Refreshes about twice a second at most; frames in between only add their delta time.
        lastUIUpdateTime += Time.deltaTime;
        if (lastUIUpdateTime < 0.5f)
        {
            return;
        }
        lastUIUpdateTime = 0.0f;

        // costSeconds is an absolute deadline on the realtimeSinceStartup clock, so the time left
        // is the difference. For example, a deadline of 700 at realtime 250.3 gives 700 - 250 =
        // 450.
        leftSeconds = costSeconds - (int)Time.realtimeSinceStartup;

        // A value of exactly 0 is shown without stopping; the run ends on the first tick after the
        // deadline has passed. AutoBattleStop clears IsRuning, which stops Update from calling
        // this method.
        if (leftSeconds < 0)
        {
            leftSeconds = 0;
            AutoBattleStop();
        }

        time.RefreshTime(leftSeconds);
    }

    //更新奖励
    void UpdateGain()
    {
        // Uses scaled Time.deltaTime, while the countdown reads unscaled real time.
        lastUpdateTime += Time.deltaTime;

        // The query interval is the round time capped at 10 seconds. A 30-second round is polled
        // every 10 s and a 4-second round every 4 s.
        int costtime = costTimePerRound > 10 ? 10 : costTimePerRound;

        // The cast truncates the elapsed time, so a 4-second interval fires once lastUpdateTime
        // reaches 4.0. An interval of 0 or less never returns here, so the query runs every frame.
        if ((int)lastUpdateTime < costtime)
        {
            return;
        }

        lastUpdateTime = 0.0f;


        worldMapView.AutoBattleQueryGain();
    }
	
    /// <summary>
    /// Prepares the panel for a map. It sets a deadline costTime seconds ahead, refreshes the map
    /// name, head and bag from worldMapView, and reapplies the stored phase.
    /// </summary>
    public void AutoBattleOpen(int mapId, int costTime)
    {
        //右边部分 那地图为例，显示3种状态 活动顶， 准备挂机， 挂机中。。。
        autoBattleMapID = mapId;

        // Deadline on the realtimeSinceStartup clock, truncated to whole seconds. For example,
        // costTime 600 at realtime 100.7 gives 700.
        costSeconds = (int)(costTime+ Time.realtimeSinceStartup);

        //左边图标需要
        worldMapView.RefreshAutoBattleState();

        // Map 0 passes a null map, which leaves the previous map name in place outside elite mode.
        if (mapId != 0)
        {
            RefreshBaseInfo(
                WorldmapModule.Instance.GetSceneMap((uint)autoBattleMapID),
                worldMapView.GetHeadInfo(),
                worldMapView.GetBagInfo());
        }
        else
        {
            RefreshBaseInfo(
                null,
                worldMapView.GetHeadInfo(),
                worldMapView.GetBagInfo());
        }

        // Reapplies worldMapView's stored phase, so reopening the panel restores that phase's
        // buttons and header.
        ChangeAutoBattleState(worldMapView.currentState);

        RefreshObjectView();

        worldMapView.EnableCollider(false);

        // The VIP hint is shown only when the current VIP level is 0 or lower.
        if(VIPManager.Instance.CurrentVipLevel > 0)
        {
            VipTip.SetActiveRecursively(false);
        }
        else
        {
            VipTip.SetActiveRecursively(true);
        }
    }

    /// <summary>
    /// Enters the running phase. It stores the gain-query interval, a fresh deadline and whether
    /// the map is an elite copy.
    /// </summary>
    public void AutoBattleStart(int mapId, int costTime, int updateTime, bool bIsElite)
    {
        costTimePerRound = updateTime;
        //开始就进入到 选时间和挂机中 
        autoBattleMapID = mapId;

        // Restarting the accumulator makes the first gain query wait a full interval.
        lastUpdateTime = 0.0f;

        costSeconds = (int)(costTime + Time.realtimeSinceStartup);

        // OnRun sets IsRuning, which together with _endInitial lets Update begin polling and
        // counting down.
        ChangeAutoBattleState(AutoBattleState.OnRun);

        _isEliteCopy = bIsElite;
    }

    /// <summary>
    /// Called when the countdown passes the deadline and by AutoBattleAccelerate. The OnFinish
    /// phase clears IsRuning and resets the timer display.
    /// </summary>
    public void AutoBattleStop()
    {
        ChangeAutoBattleState(AutoBattleState.OnFinish);
    }

    /// <summary>
    /// Stores costTime directly into costSeconds and switches at once to the finished phase, so the
    /// countdown stops.
    /// </summary>
    public void AutoBattleAccelerate(int costTime)
    {
        costSeconds = costTime;

        AutoBattleStop();
    }

    /// <summary>
    /// Shows the monster list. MonsterTable.ResetUI reads the hashtable as short monster IDs mapped
    /// to int counts.
    /// </summary>
    public void AutoBattleMonster(System.Collections.Hashtable data)
    {
        monster.SetActiveRecursively(true);
        MonsterTable table = monster.GetComponent<MonsterTable>();
        table.ResetUI(data);
    }

    /// <summary>
    /// Zeroes the map ID and every stored gain, then pushes the zeros through AutoBattleGain so the
    /// labels read 0 and the cells refresh. Finally it returns to OnStart.
    /// </summary>
    public void AutoBattleFinish()
    {
        autoBattleMapID = 0;
        gainMoney = 0;
        gainClover = 0;
        gainExp = 0;
        gainPopularity = 0;
        gainContribution = 0;

        AutoBattleGain(gainMoney, gainClover, gainExp, gainContribution, gainPopularity);

        ChangeAutoBattleState(AutoBattleState.OnStart);
    }

    public void AutoBattleGain(int Coin, int Clover, int Exp, int Contribution, int Popularity)
    {
        gainMoney = Coin;
        gainClover = Clover;
        gainExp = Exp;
        gainPopularity = Popularity;
        gainContribution = Contribution;

        coin.text = WelnoRio.ShortenNumberString((uint)gainMoney);
        exp.text = WelnoRio.ShortenNumberString((uint)gainExp);
        feats.text = WelnoRio.ShortenNumberString((uint)gainContribution);

        // Reward cells are rebuilt from the module's current object list after every gain update.
        RefreshObjectView();
    }

    //处理状态
    public void ChangeAutoBattleState(AutoBattleState state)
    {
        // Each phase sets the panel's visibility, IsRuning, header and buttons, then records
        // itself on worldMapView.currentState, which AutoBattleOpen reads back. A value not listed
        // changes nothing.
        switch (state)
        {
            // NoOpen only hides the panel; IsRuning and the buttons keep their earlier values.
            case AutoBattleState.NoOpen:
                AutoDoAll.SetActiveRecursively(false);
                worldMapView.currentState = AutoBattleState.NoOpen;
                break;
            case AutoBattleState.OnStart:
                Debug.Log("start state");
                AutoDoAll.SetActiveRecursively(true);
                IsRuning = false;

                RefreshTop(true);
                // For OnStart this call also sets WorldmapModule.Instance.IsAutoBattle to false.
                RefreshAutoBattleBTN(AutoBattleState.OnStart);
                worldMapView.currentState = AutoBattleState.OnStart;

                // The teaching hint goes to the bottom-right anchor only outside elite mode and
                // only while worldMapView.IsTeach is set.
                worldMapView.SetTeach(worldMapView.AnchorBottomRight, !worldMapView.isElite && worldMapView.IsTeach);
                //这儿刚打开界面时，应该根据内存的精英副本的缓存数据，充值顶部状态！！！
                if (worldMapView.isElite)
                {
                    // Rebuilds the elite chapter row from the module's chapter list after
                    // RefreshTop has made TopChapter visible.
                    RefreshEliteTop();
                }

                break;
            case AutoBattleState.OnRun:
                AutoDoAll.SetActiveRecursively(true);
                IsRuning = true;

                RefreshTop(false);
                RefreshAutoBattleBTN(AutoBattleState.OnRun);
                worldMapView.currentState = AutoBattleState.OnRun;

                // IsRuning was just set to true, so whether the hint shows on the Accelerate
                // button depends only on elite mode.
                worldMapView.SetTeach(btnAccelerate, !worldMapView.isElite && IsRuning);

                break;
            case AutoBattleState.OnFinish:
                AutoDoAll.SetActiveRecursively(true);
                IsRuning = false;

                time.ResetTime();

                RefreshTop(true);
                //这儿刚打开界面时，应该根据内存的精英副本的缓存数据，充值顶部状态！！！
                if (worldMapView.isElite)
                {
                    RefreshEliteTop();
                }
                RefreshAutoBattleBTN(AutoBattleState.OnFinish);
                worldMapView.currentState = AutoBattleState.OnFinish;

                // Outside elite mode the teaching hint moves to the Finish button.
                worldMapView.SetTeach(btnFinish, !worldMapView.isElite);

                break;
            default:
                break;

        }
    }
	
    
    /// <summary>
    /// Passing true shows the idle header and hides the running header; the idle header is the
    /// chapter row in elite mode and the plain header otherwise. Passing false hides both idle
    /// headers and shows the running header.
    /// </summary>
    public void RefreshTop(bool para)
    {
        if (worldMapView.isElite)
        {
            TopOther.SetActiveRecursively(false);

            TopChapter.SetActiveRecursively(para);
        }
        else
        {
            TopOther.SetActiveRecursively(para);

            TopChapter.SetActiveRecursively(false);
        }

        TopRun.SetActiveRecursively(!para);
    }

    /// <summary>
    /// Rebuilds the elite chapter row under TopChapter. It removes the old title cells, creates one
    /// ChapterTitle prefab per chapter, then selects worldMapView.currentChapterId.
    /// </summary>
    public void RefreshEliteTop()
    {
        foreach (Transform child in TopChapter.transform)
        {
            Object.Destroy(child.gameObject);
        }
        List<EliteChapter> list = WorldmapModule.Instance.EliteCopyInst.GetEliteChapterList();

        // The loaded prefab is the template: every title copies its scale and its y and z
        // positions.
        GameObject check = ResourceMgr.Load("Prefabs/Elite/ChapterTitle") as GameObject;

        // locY is the horizontal spacing between titles. x = locX + i * locY gives -116.3886,
        // 40.4994 and 197.3874 for the first three titles.
        float locX = -116.3886f;
        float locY = 156.888f;

        int i = 0;

        foreach (EliteChapter ec in list)
        {
            GameObject go = Object.Instantiate(check) as GameObject;
            Transform tr = go.transform;
            tr.parent = TopChapter.transform;
            tr.localScale = check.transform.localScale;
            tr.localPosition = new Vector3(locX + i * locY, check.transform.localPosition.y, check.transform.localPosition.z);

            EliteCheckBoxCell tempCell = go.GetComponent<EliteCheckBoxCell>();
            // The title text comes from the localization key elitearea_ followed by the chapter
            // ID, and ChapterId links the cell to its chapter for selection.
            if (tempCell != null && tempCell.titleLabel != null)
            {
                string chapterIndex = ec.chapterId.ToString();
                string titleStr = Localization.GetString("elitearea_" + chapterIndex);
                tempCell.titleLabel.text = titleStr;
                tempCell.ChapterId = ec.chapterId;
            }

            ++i;
        }
        UIDraggablePanel panel = TopChapter.GetComponent<UIDraggablePanel>();
        if (panel != null)
        {
            // Dragging is turned on only when there are three or more titles; with two or fewer
            // the row stays fixed.
            panel.enabled = i >= 3;
        }
        // Selecting the chapter also scrolls the row so that chapter is inside the visible area.
        EliteCheckBoxControl control = TopChapter.GetComponent<EliteCheckBoxControl>();
        control.SelectChapter(worldMapView.currentChapterId);
    }
        
    public void EnableAutoBattle(bool para)
    {
        AutoDoAll.SetActiveRecursively(para);
    }

    /// <summary>
    /// Handles a click on an elite chapter title. It clears the map name and monster list, sets the
    /// localized chapter name, empties every reward cell and disables Start; OnEliteStateChange can
    /// enable Start again.
    /// </summary>
    public void OnClickEliteTitle(short chapter)
    {
        ResetBaseInfo();
        string titleStr = Localization.GetString("elitearea_" + chapter);
        mapName.text = titleStr;
        foreach (GainCell cell in ItemObjects)
        {
            cell.Reset(null);
        }
        SetBtnState(btnStart, false);
    }

    /// <summary>
    /// Shows only the buttons valid for a phase: Start and Close when idle, Stop and Accelerate
    /// while running, and Finish after the run.
    /// </summary>
    public void RefreshAutoBattleBTN(AutoBattleState state)
    {
        switch (state)
        {
            case AutoBattleState.OnStart:
                if (!worldMapView.isElite)
                {
                    btnStart.SetActiveRecursively(true);
                    SetBtnState(btnStart, true);
                }
                else
                {
                    // In elite mode, Start is shown but disabled and elite info is requested.
                    // OnEliteStateChange enables Start when the current chapter can be swept.
                    btnStart.SetActiveRecursively(true);
                    SetBtnState(btnStart, false);
                    WorldmapModule.Instance.EliteCopyInst.RequestWorldMapEliteInfo();
                }
                btnClose.SetActiveRecursively(true);
                btnStop.SetActiveRecursively(false);
                btnAccelerate.SetActiveRecursively(false);
                btnFinish.SetActiveRecursively(false);
                WorldmapModule.Instance.IsAutoBattle = false;
                break;
            case AutoBattleState.OnRun:
                btnStart.SetActiveRecursively(false);
                btnClose.SetActiveRecursively(false);
                btnStop.SetActiveRecursively(true);
                btnAccelerate.SetActiveRecursively(true);
                btnFinish.SetActiveRecursively(false);
                break;
            case AutoBattleState.OnFinish:
                btnStart.SetActiveRecursively(false);
                btnClose.SetActiveRecursively(false);
                btnStop.SetActiveRecursively(false);
                btnAccelerate.SetActiveRecursively(false);
                btnFinish.SetActiveRecursively(true);
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Ignores its flag argument. Outside elite mode the Start button is left unchanged.
    /// </summary>
    private void OnEliteStateChange(bool bOnlyChangeSweep)
    {
        if (worldMapView.isElite)
        {
            bool isFormerChapterSweep = WorldmapModule.Instance.EliteCopyInst.GetChapterCanSweep(worldMapView.currentChapterId);
            if (isFormerChapterSweep)
            {
                SetBtnState(btnStart, true);
            }
            else
            {
                SetBtnState(btnStart, false);
            }
        }
    }

    //刷新界面显示
    public void RefreshBaseInfo(SceneMap map, string iconName, string bag)
    {
        // Elite mode names the panel after the current chapter. Otherwise the scene map's name is
        // used, and a null map keeps the old text; the head sprite and bag text are always
        // updated.
        if (WorldMapView.Instance.isElite)
        {
            string titleStr = Localization.GetString("elitearea_" + worldMapView.currentChapterId);
            mapName.text = titleStr;
        }
        else
        {
            if (map != null)
            {
                mapName.text = map.Name;
            }
        }
        head.spriteName = iconName;
        bagNumber.text = bag;
    }

    //清楚显示
    public void ResetBaseInfo()
    {
        mapName.text = string.Empty;
        monster.SetActiveRecursively(false);
    }
    
    //刷新物品
    public void RefreshObjectView()
    {
        PackObject[] showObjects = null;

        //取奖励
        PackObject[] rewardObjects = WorldmapModule.Instance.GetObjects();

        // A null or empty reward list clears every cell through Reset(null).
        if (rewardObjects != null && rewardObjects.Length > 0)
        {
            showObjects = new PackObject[rewardObjects.Length];
            rewardObjects.CopyTo(showObjects, 0);

            //赋值，先赋值，再更新界面
            for (int i = 0; i < _itemCount; i++)
            {
                GainCell obj = ItemObjects[i];
                // Unity's object truth test skips cells that are unassigned or destroyed.
                if (obj)
                {
                    // With 5 rewards, cells 0 to 4 show them and cells 5 to 11 are blanked.
                    if (i < showObjects.Length)
                    {
                        obj.Reset(showObjects[i]);
                    }
                    else
                    {
                        // SetNull hides the icon and count but leaves the cell's CellObject
                        // unchanged.
                        obj.SetNull();
                    }
                }
            }
        }
        else
        {
            foreach(GainCell cell in ItemObjects)
            {
                cell.Reset(null);
            }
        }
    }

    /// <summary>
    /// Turns a button on or off through its collider, which decides whether it gets clicks, and
    /// swaps its UIImageButton sprites. An enabled button uses common1, with common2 when pressed;
    /// a disabled button uses common3 for every state. A null object is ignored.
    /// </summary>
    private void SetBtnState(GameObject btnObj, bool bEnable)
    {
        if (btnObj != null)
        {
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
