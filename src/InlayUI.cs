/*
 * Coordinates the inlay screen's role list, equipment list, inlay panel, exchange panel and
 * diamonds box through a static Instance set in Awake and cleared in OnDestroy. Opening the block
 * resets the panels and refreshes the role list. Closing it drops the stored block, so RefreshView
 * then does nothing. Other components reach the sub-panels through the forwarding methods here.
 */
using UnityEngine;

using Assets.GameLogic;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.EquipModule;
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.Core.Helper;
using Assets.Core;

public class InlayUI : MonoBehaviour
{
    ///关联的对象
    public InlayRoleList RoleList;///角色列表
    public InlayEquipList EquipList;///装备列表
    public InlayPanel InlayPanel;///镶嵌等级,属性加成信息
    public InlayExchangePanel ExchangePanel;///钻石兑换界面
    public DiamondsBox ShowDiamondsBox;///显示钻石小窗口

    /// <summary>
    /// Holds the most recently awakened screen; other components reading it see null after that
    /// screen is destroyed.
    /// </summary>
    public static InlayUI Instance;

    //ui
    UIBlock _ui;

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

    void Update()
    {
    }

    //when block button clicked
    public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            _ui = ui;

            // Opening the screen advances the teaching prompt only when the inlay prompt is
            // active.
            if (Module<TeachingManager>.Instance.Prompt == PromptType._inlay)
            {
                Module<TeachingManager>.Instance.UpdatePrompt();
            }

            OnBackToInlay();
            // A visible diamonds box only hides its tip; a hidden one is fully deactivated.
            if (ShowDiamondsBox.Visible)
            {
                ShowDiamondsBox.ShowTip(false);
            }
            else
            {
                NGUITools.SetActive(ShowDiamondsBox.gameObject, false);
            }
            // The role list refreshes last; selecting its first cell fills the equipment list
            // after the panels are reset.
            RoleList.RefreshView();
        }
        else
        {
            _ui = null;
        }
    }

    public void RefreshView()
    {
        // Container change events are ignored unless the block is open and an equipment item is
        // selected.
        if (_ui != null && _ui.Opened)
        {
            if(InlayEquipItem.Selected != null)
            {
                InlayEquipItem.Selected.RefreshItem();
                InlayPanel.RefreshPanel();
            }
        }
    }

    //刷新装备的宝石信息
    public void RefreshEquip(EquipObj equip)
    {
        EquipList.RefreshEquip(equip);
        InlayPanel.RefreshEquip(equip);
    }

    //清空界面上所有信息
    public void Clear()
    {
        EquipList.Clear();
        NGUITools.SetActive(InlayPanel.gameObject,false);
        NGUITools.SetActive(ExchangePanel.gameObject,false);
    }

    void OnExchangeStone()
    {
        //隐藏头信息板,显示钻石兑换
        NGUITools.SetActive(InlayPanel.gameObject, false);
        NGUITools.SetActive(ExchangePanel.gameObject, true);
    }

    void OnAssembleDiamond()
    {
        MainUI.Instance.ShowUIBlock("DiamondUpgradeUI",true);
    }

    void OnBackToInlay()
    {
        //显示镶嵌钻石的头
        NGUITools.SetActive(InlayPanel.gameObject, true);
        NGUITools.SetActive(ExchangePanel.gameObject, false);
    }

    public void RefreshAssembleView()
    {
    }

    public void RefreshExchangeView()
    {
        //刷新钻石兑换界面
        ExchangePanel.RefreshView();
    }

    public void RefreshProcessBar(float val, float leftTime)
    {
        InlayPanel.ResetProcess(val, leftTime);
    }

    public void ShowBox(GameObject receiver)
    {
        ShowDiamondsBox.ShowBox(receiver);
    }

    void OpenAssembleUI(){
        // The assemble screen opens only when the equip manager allows it; otherwise a localized
        // warning is shown.
        if (Module<EquipManager>.Instance.CanAssembleUIOpen())
        {
            MainUI.Instance.ShowUIBlock("EquipAssemble",true);
        }
        else
        {
            UIMsgCenter.Warning(Localization.GetString("assemble_nowear"));
        }
    }
}
