/*
 * Drives the military-rank screen: a scrollable grid with one detail row per rank, and a
 * horizontal bar of rank badges with a marker under the player's current rank. When the screen
 * opens, the rows and badges are built from the rank table first. The view is then refreshed from
 * the player's rank attribute, and the selection is centred on that rank. While the screen is
 * open, rank-state and barrack changes from other modules trigger a refresh, and closing removes
 * those handlers. The left/right buttons and page changes move `nCurLevel`, the rank currently
 * shown. `RefreshSel` keeps the arrow buttons and the centred grid child matched to it.
 */
using UnityEngine;
using System;

using System.Collections.Generic;

using Assets.Core;
using Assets.Core.DataManager;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.TeachingModule;

/// <summary>
/// Eager singleton around the rank table: the static `Instance` is created with the type, and the
/// private constructor loads "Data/ArmyRankData" once, so every caller shares one loaded table.
/// </summary>
class ArmyRankDataManager
{
    DataManager<ArmyRankData>  _armyRankData = new DataManager<ArmyRankData>();
    private ArmyRankDataManager()
    {
        _armyRankData.Load("Data/ArmyRankData");
    }
    public static ArmyRankDataManager Instance = new ArmyRankDataManager();
    
    /// <summary>
    /// 获得数据条数
    /// </summary>
    public int GetDataCount()
    {
        return _armyRankData.GetDataCount();
    }
    public ArmyRankData GetData(short id)
    {
        return _armyRankData.GetData(id) as ArmyRankData;
    }

    /// <param name="mapID"></param>
    /// <returns>true 是正在测试的试炼地图 </returns>
    public bool IsRankTestMap(short mapID)
    {
        bool ret = false;
        List<object> keys  = null;
        _armyRankData.GetKeyList(ref keys);
        foreach (object key in keys)
        {
            short id= Convert.ToInt16(key);
            ArmyRankData data = _armyRankData.GetData(id) as ArmyRankData;
            if (data != null && data.mapID == mapID)
            {
                ret = true;
                break;
            }
        }
        return ret;
    }
}

public class ArmyRankView : MonoBehaviour
{
    public GameObject rankBarItem;  //军阶提升界面左右摆动
    public UILabel rankName;  //军阶升级界面 军衔名称
    public UIDisableButton upgradeBtn;  //升级按钮
    public GameObject rankDetailPrefab; //军阶item预制
    public GameObject PanelGrid;  //军阶的grid
    public ScrollPageController PageController;  //自定义的分页控件
    private ArmyRankDataManager _armyRankData; // 军阶数据从Data/ArmyRankData中读取
    public GameObject _leftBtn; //左按钮
    public GameObject _rightBtn;  //右按钮
    private UIGrid _grid;  //grid

    /// <summary>
    /// Kept within 0..rank count-1 by `OnLeft`/`OnRight`, and reset to `_nRank` after each refresh
    /// triggered by opening or a rank change.
    /// </summary>
    private int nCurLevel; // 当前军阶 //聚焦到中间的Grid 当前军阶描述
    private int _nRank;  //玩家实际军阶
    public GameObject selectItem; //默认选择zero
    //单例对象
    public static ArmyRankView Instance;
    public ArmyRankView()
    { 
    }
    
    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        Instance = null;
    }
    void Start()
    {
        
    }

    /// <summary>
    /// 初始化表格中的每一行，显示军阶数据
    /// </summary>
    private void InitTable()
    {
        _armyRankData = ArmyRankDataManager.Instance;
        nCurLevel = 0;
        // Only grows the grid to the rank count, so on a later open the rows already created are
        // reused and extra children are never removed.
        while(PanelGrid.transform.childCount < _armyRankData.GetDataCount())
        {
            GameObject obj = NGUITools.AddChild(PanelGrid, rankDetailPrefab) as GameObject;
        }

        // Rows are matched by position: row i shows the rank whose ID is i, so the table is
        // expected to use IDs 0..count-1; a row with no data at that ID keeps its previous
        // contents.
        for (int i = 0; i < _armyRankData.GetDataCount(); ++i)
        {
            ArmyRankData rankdata = _armyRankData.GetData((short)i);

            GameObject detailobj = PanelGrid.transform.GetChild(i).gameObject;
            RankDetail detail = detailobj.GetComponent(typeof(RankDetail)) as RankDetail;
            if (detail != null && rankdata != null)
            {
                detail.ResetInfo(rankdata);
            }
            detail.gameObject.name = i.ToString();
        }
        _grid = PanelGrid.GetComponent<UIGrid>();
        _grid.Reposition(0);

        PageController.ResetPageCount(_armyRankData.GetDataCount());
        PageController.PageChangeEvent += OnPageChange;


        // The badge template is itself a child of this parent, so it counts as badge 0, and clones
        // are added beside it until there is one per rank.
        GameObject parent = rankBarItem.transform.parent.gameObject;
        while (parent.transform.childCount < _armyRankData.GetDataCount())
        {
            GameObject obj = NGUITools.AddChild(parent, rankBarItem) as GameObject;
        }

        for (int i = 0; i < _armyRankData.GetDataCount(); ++i)
        {
            ArmyRankData rankdata = _armyRankData.GetData((short)i);

            GameObject detailobj = parent.transform.GetChild(i).gameObject;
            // Badges sit 53 units apart on x, e.g. rank 3 at x = 159; `RefreshView` places the
            // marker with the same spacing so that it lines up under the player's badge.
            detailobj.transform.localPosition = new Vector3(i * 53, 0, 0);
            RankBarItem detail = detailobj.GetComponent(typeof(RankBarItem)) as RankBarItem;
            if (detail != null && rankdata != null)
            {
                detail.rankName.text = rankdata.rankName;
                detail.rankSprite.spriteName = "armyrank_" + rankdata.ID;
            }
        }
    }

    public void OnPageChange(int index)
    {
        nCurLevel = index;
    }
    void Update()
    { 
    }

    /// <summary>
    /// `InitTable` must run before `RefreshView` and `RefreshSel` because they index the children
    /// it creates and use the `_grid` it caches; `nCurLevel` is set only after `RefreshView`, which
    /// is what reads `_nRank`.
    /// </summary>
    void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            InitTable();
            RefreshView();

            nCurLevel = _nRank;
            RefreshSel();

            Module<Assets.GameLogic.GameModules.ArmyRankModule.ArmyRankMod>.Instance._armyRankStateChange += ArmyRankStateChange;
            Module<Assets.GameLogic.GameModules.BuddyModule.BuddyManager>.Instance.Barrack.BarrackChangeEvent += RefreshView;

            //teaching
            TeachingManager tMgr = Module<TeachingManager>.Instance;
            // Teaching hint for the rank step: if the current rank's gift button is disabled, the
            // arrow points at the upgrade button; otherwise it points at that row's gift button.
            GameObject obj = PanelGrid.transform.GetChild(nCurLevel).gameObject;
            RankDetail detail = obj.GetComponent(typeof(RankDetail)) as RankDetail;
            if (upgradeBtn.gameObject.active == true && tMgr.Prompt == PromptType._rank && detail!=null)
            {
                if (detail.GiftBtn.Enabled == false)
                {
                    tMgr.showHorizonPrompt(Instance.upgradeBtn.gameObject, 0, showMode._bottom,-80, ArrowLocation.noSpecify);
                    tMgr.setHorizonText(Localization.GetString("teach_rank_evaluate"));
                }
                else
                {
                    tMgr.showHorizonPrompt(detail.GiftBtn.gameObject, 180, showMode._right, 0, ArrowLocation.noSpecify);
                    tMgr.setHorizonText(Localization.GetString("teach_rank_award"));
                }
                    
            }
            
        }
        else 
        {
            Module<Assets.GameLogic.GameModules.ArmyRankModule.ArmyRankMod>.Instance._armyRankStateChange -= ArmyRankStateChange;
            Module<Assets.GameLogic.GameModules.BuddyModule.BuddyManager>.Instance.Barrack.BarrackChangeEvent -= RefreshView; 
        }
    }

    /// <summary>
    /// The rank info sent with the event is not read; the player's attribute is re-read in
    /// `RefreshView` and the view jumps back to the player's rank.
    /// </summary>
    private void ArmyRankStateChange(CProto.CMD_ARMYRANK_INFOSC rankInfo)
    {
        RefreshView();

        nCurLevel = _nRank;
        RefreshSel();
    }

    
    /// <summary>
    /// 向左切换军阶
    /// </summary>
    private void OnLeft()
    {
        // Clamped at the first rank, so pressing left at rank 0 leaves the selection at 0.
        nCurLevel--;
        if (nCurLevel < 0)
        {
            nCurLevel = 0;
        }
        RefreshSel();
    }
    /// <summary>
	/// 向右切换军阶
	/// </summary>
    private void OnRight()
    {
        nCurLevel++;

        // Clamped at the last rank; with 10 ranks the selection never goes past index 9.
        if (nCurLevel > _armyRankData.GetDataCount() - 1)
        {
            nCurLevel = _armyRankData.GetDataCount() - 1;
        }
        RefreshSel();
    }


    /// <summary>
    /// 包括升级，领取新军衔礼包后，界面刷新
    /// </summary>
    private void RefreshView()
    {
        Player player = Assets.Core.Module<Assets.GameLogic.GameModules.CharacterModule.CharacterManager>.Instance.MasterPlayer();

        if (!player)
            return;

        // The player's actual rank comes from the character attribute, not from the selection, and
        // drives all of the enabling below.
        _nRank = (int)player.GetAttribute(CProto.CONSTANT.LIFEATT_ARMY_RANK);

        //刷新armyRank信息
        int nCount = PanelGrid.transform.childCount;
        for (int i = 0; i < nCount; ++i)
        {
            GameObject obj = PanelGrid.transform.GetChild(i).gameObject;
            RankDetail detail = obj.GetComponent(typeof(RankDetail)) as RankDetail;
            if (detail != null)
            {
                // The gift button is enabled only if the module reports the gift as available and
                // the player has reached that row's rank, e.g. with `_nRank` 2, row 3 stays
                // disabled even when its gift is available.
                detail.GiftBtn.EnableButton(Assets.Core.Module<Assets.GameLogic.GameModules.ArmyRankModule.ArmyRankMod>.Instance.IsGiftAvail(detail.RankId) && !(_nRank < detail.RankId));
                detail.RefreshRecruitBtn();
                RefreshBtnLabel(detail);
            }
        }

        ArmyRankData curRankData = ArmyRankDataManager.Instance.GetData((short)_nRank);
        if (curRankData != null)
        {
            rankName.text = curRankData.rankName;
        }

        selectItem.gameObject.transform.localPosition = new Vector3(_nRank * 53f, 0, 0);

        GameObject parent = rankBarItem.transform.parent.gameObject;
        //该军阶之前都变灰色， 之后都是白色
        for (int i = 0; i < _armyRankData.GetDataCount(); ++i)
        {
            ArmyRankData rankdata = _armyRankData.GetData((short)i);

            GameObject detailobj = parent.transform.GetChild(i).gameObject;
            RankBarItem detail = detailobj.GetComponent(typeof(RankBarItem)) as RankBarItem;
            if (detail != null && rankdata != null)
            {
                // Only the badge at the player's own rank is drawn full white; every other badge,
                // before or after it, is tinted 0.6 grey.
                if (i != _nRank)
                {
                    detail.rankName.color = new Color(0.6f, 0.6f, 0.6f);
                    detail.rankSprite.color = new Color(0.6f, 0.6f, 0.6f);
                }
                else
                {
                    detail.rankName.color = new Color(1f, 1f, 1f);
                    detail.rankSprite.color = new Color(1f, 1f, 1f);
                }
            }
        }
    }


    /// <summary>
    /// 刷新领取按钮状态文字
    /// </summary>
    /// <param name="panel"></param>
    private void RefreshBtnLabel(RankDetail panel)
    {
        // Text key "rankUI_btn_2" is used only for a reached rank whose gift is not available; any
        // rank not yet reached, or reached with the gift available, gets "rankUI_btn_1".
        if (_nRank >= panel.RankId)
        {
            if (Assets.Core.Module<Assets.GameLogic.GameModules.ArmyRankModule.ArmyRankMod>.Instance.IsGiftAvail(panel.RankId) == false)
            {
                panel.LabelName.text = Localization.GetString("rankUI_btn_2");
            }
            else
            {
                panel.LabelName.text = Localization.GetString("rankUI_btn_1");
            }
        }
        else
        {
            panel.LabelName.text = Localization.GetString("rankUI_btn_1");
        }
    }

    void RefreshSel()
    {
        // The right arrow hides at the last index and the left arrow at 0, so the arrows only
        // offer moves that stay in range.
        if (nCurLevel >= _armyRankData.GetDataCount() - 1)
        {
            _rightBtn.SetActiveRecursively(false);
        }
        else
        {
            _rightBtn.SetActiveRecursively(true);
        }
        if (nCurLevel <= 0)
        {
            _leftBtn.SetActiveRecursively(false);
        }
        else
        {
            _leftBtn.SetActiveRecursively(true);
        }
        // Centres the grid child at `nCurLevel`, so this relies on `InitTable` having cached
        // `_grid`.
        UICenterOnChild center = _grid.GetComponent<UICenterOnChild>();

        center.SetCurrentSel(nCurLevel);
    }
}
