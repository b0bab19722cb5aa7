/*
 * When opened, collects the unlocked BibleType values from FunctionView's opened functions and
 * from BibleModule level data, and sets NextType from them. It then shows the function panel or
 * the level panel depending on WarpCity.Instance.CurrentBible, resets that value to 0 and updates
 * the _babel teaching prompt.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Core;
using Assets.GameLogic.GameModules.BibleModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.BuddyModule;


public class BibleUIView : MonoBehaviour {
    //界面布局
    public enum BibleCellState
    {
        Open = 0,
        SoonOpen = 1,
        NoOpen = 2,
    }

    public BiblePanel FunctionPanel;
    public GameObject LevelObj;
    private BibleType _nextType;
    public BibleType NextType
    {
        get { return this._nextType; }
    }
    /// <summary>
    /// Awake keeps only the first instance that assigns it.
    /// </summary>
    public static BibleUIView Instance;

    //等级面板
    public UILabel CurrentName;
    public UILabel CurrentDec;
    public UILabel NextName;
    public UILabel NextDec;

    //功能数据
    List<BibleType> _openDatas = new List<BibleType>();

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    void Start()
    {

    }

    /// <summary>
    /// Runs as a coroutine, so the collection step finishes before a panel is chosen.
    /// </summary>
    public IEnumerator OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            yield return StartCoroutine("InitialUI");

            // A CurrentBible of 0 or 1 shows the function grid, and 2 or more shows the level
            // page. Resetting it to 0 makes the next open default to the grid.
            if (WarpCity.Instance.CurrentBible < 2)
            {
                RefreshFunction();
            }
            else
            {
                RefreshLevel();
            }
            WarpCity.Instance.CurrentBible = 0;
            if (Module<Assets.GameLogic.GameModules.TeachingModule.TeachingManager>.Instance.Prompt == Assets.GameLogic.GameModules.TeachingModule.PromptType._babel)
            {
                Module<Assets.GameLogic.GameModules.TeachingModule.TeachingManager>.Instance.UpdatePrompt();
            }
        }
    }

    /// <summary>
    /// 初始化UI
    /// </summary>
    void InitialUI()
    {
        foreach (IconFlyin.FlyTarget target in FunctionView.Instance.AllOpenedFunctions)
        {
            OnFunction(target);
        }
        OnLevel();
        CreateNextType();
    }

    //处理功能开放
    void OnFunction(IconFlyin.FlyTarget target)
    {
        // Welfare adds nothing, and any target not listed here is ignored.
        switch (target)
        {
            case IconFlyin.FlyTarget.Arena:
                AddElement(BibleType.Arena);
                break;
            case IconFlyin.FlyTarget.Trainning:
                AddElement(BibleType.Trainning);
                break;
            case IconFlyin.FlyTarget.Welfare:
                break;
            case IconFlyin.FlyTarget.forge:
                AddElement(BibleType.forge);
                break;
            case IconFlyin.FlyTarget.Tattoo:
                AddElement(BibleType.Tattoo);
                break;
            case IconFlyin.FlyTarget.tactics:
                AddElement(BibleType.tactics);
                break;
            case IconFlyin.FlyTarget.Assemble:
                AddElement(BibleType.Assemble);
                break;
            case IconFlyin.FlyTarget.Miracle:
                AddElement(BibleType.Miracle);
                break;
            case IconFlyin.FlyTarget.Lottery:
                AddElement(BibleType.Lottery);
                break;
            default:
                break;
        }
    }

    //处理等级开放
    void OnLevel()
    {
        Player server = Module<CharacterManager>.Instance.MasterPlayer();
        if (server != null)
        {
            int serveLevel = (int)server.GetAttribute(CProto.CONSTANT.LIFEATT_LEVEL);
            foreach (BibleType type in Module<BibleModule>.Instance.DataDict.Keys)
            {
                // Entries of type 1 are skipped. Others unlock once their level is at or below the
                // player's level, so at level 20 an entry needing level 15 is added.
                if (Module<BibleModule>.Instance.DataDict[type].type != 1
                    && Module<BibleModule>.Instance.DataDict[type].level <= serveLevel)
                {
                    AddElement(type);
                }
            }
        }
    }

    //添加元素
    void AddElement(BibleType type)
    {
        if (!_openDatas.Contains(type))
        {
            _openDatas.Add(type);
        }
    }

    //创建下一个不开放
    void CreateNextType()
    {
        // _nextType ends as one past the last index whose stored type value is below the list's
        // count. If no entry matches, it keeps its earlier value, which is the enum default on
        // first use.
        for (int i = 0; i < _openDatas.Count; i++)
        {
            //如果这个结果不是最后一个
            if (((int)_openDatas[i]) < _openDatas.Count)
            {
                _nextType = (BibleType)(i + 1);
            }
        }
    }

    /// <summary>
    /// 界面刷新
    /// </summary>
    void RefreshFunction()
    {
        FunctionPanel.gameObject.SetActiveRecursively(true);
        LevelObj.SetActiveRecursively(false);

        FunctionPanel.InitialCells(_openDatas);
    }

    //刷新等级详细
    void RefreshLevel()
    {
        FunctionPanel.gameObject.SetActiveRecursively(false);
        LevelObj.SetActiveRecursively(true);

        Player server = Module<CharacterManager>.Instance.MasterPlayer();
        if (server != null)
        {
            int serveLevel = (int)server.GetAttribute(CProto.CONSTANT.LIFEATT_LEVEL);
            int nextLevel = serveLevel + 1;
            // Levels are capped at 100. At level 100 the current level is shown, but the next
            // level, 101, is skipped and its labels keep their old text.
            if (serveLevel <= 100)
            {
                CurrentName.text = string.Format( Localization.GetString("bible_currentlevel"),serveLevel);
                CurrentDec.text = Module<BibleModule>.Instance.GetLevelData(serveLevel).describe;
            }
            if (nextLevel <= 100)
            {
                NextName.text = string.Format(Localization.GetString("bible_nextlevel"), nextLevel);
                NextDec.text = Module<BibleModule>.Instance.GetLevelData(nextLevel).describe;
            }

        }
    }
}
