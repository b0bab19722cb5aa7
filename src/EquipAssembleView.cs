/*
 * Drives the equip assembly panel. ShowPanel resets the gold total and the isOK flag, enables the
 * panel, and lets the table and the info panel refill them from the current drawing.
 * OnAssembleEquip sends the assemble request at once when materials are sufficient. Otherwise it
 * falls back to paying the shortfall in gold, asking for confirmation in a message box unless the
 * player turned the hint off, and OnMsgBoxResult completes that choice. NaviToMaterialMap closes
 * the panel and steers the player toward the map where a material can be found.
 */
using Assets.GameLogic;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.EquipModule;
using Assets.GameLogic.GameModules.Worldmap;
using Assets.GameLogic.GameModules.MainCityModule;
using Assets.GameLogic.GameModules.GameSettingModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.DungeonModule;
using CProto;
using System.Collections.Generic;
using UnityEngine;

public class EquipAssembleView : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy; the table and other callers reach the panel through
    /// it.
    /// </summary>
    public static EquipAssembleView Instance;

    #region Property

    /// <summary>
    /// Remembers which message box is open: true for the spend-gold confirmation, false for the
    /// not-enough-gold box.
    /// </summary>
    private bool goldEnough = true;

    /// <summary>
    /// Gold price of all item shortfalls, summed by the table during a refresh.
    /// </summary>
    public int ConsumeGold
    {
        get;
        set;
    }

    public bool Hint
    {
        set
        {
            _isHint = value;
        }
    }
    #endregion

    /// <summary>
    /// Its numeric value is sent as the open type byte in the assemble request.
    /// </summary>
    public enum OpenType
    {
        bag = 1,
        wearEquip
    }

    public EquipAssembleInfo Info;
    public EquipAssembleTable table;

    private int _cellID;
    private PackObjContainer _container;
    private Dictionary<int, ItemObj> _drawings = new Dictionary<int, ItemObj>();
    /// <summary>
    /// Cleared by the table when any material is short; decides whether a request can go out
    /// without gold.
    /// </summary>
    public bool isOK = true;

    private bool _isHint = true;//组装确认提示

    void Awake()
    {
        Instance = this;
    }

    public void OnAssembleEquip()
    {
        SendAssembleMsg((byte)CurrencyType.Diamond);

    }

    private void OnGoldAssembleEquip()
    {
        int gold = ConsumeGold;
        int money = (int)CharacterManager.Instance.MasterPlayer().GetAttribute(CONSTANT.LIFEATT_GOLD);

        // With no priced shortfall, for example when only an equip is missing, nothing happens.
        if (gold > 0)
        {
            if (money >= gold)
            {
                if (_isHint)
                {
                    goldEnough = true;
                    UIMsgCenter.MsgBox(string.Format(Localization.instance.Get("assemble_notifyusemoney"), gold), UIMsgBox.ButtonType.YESNO_CHECK, this.gameObject);
                }
                else
                {
                    SendAssembleMsg((byte)CurrencyType.Gold);
                }
            }
            else
            {
                goldEnough = false;
                UIMsgCenter.MsgBox(string.Format(Localization.instance.Get("assemble_notifynomoney"), gold), UIMsgBox.ButtonType.YESNO, this.gameObject);
            }
        }
    }

    /// <summary>
    /// YES on the confirmation sends the gold request, and a ticked check box turns the hint off
    /// for later assemblies. YES on the shortage box opens Recharge, and NO on the confirmation
    /// turns the hint back on. The hint is stored in settings after every answer.
    /// </summary>
    private void OnMsgBoxResult(UIMsgBox.Result result)
    {
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            if (goldEnough)
            {
                SendAssembleMsg((byte)CurrencyType.Gold);
                _isHint = !result.Checked;
            }
            else
            {
                MainUI.Instance.ToggleUIBlock("Recharge");
            }
        }
        else
        {
            if (goldEnough)
            {
                _isHint = true;
            }
        }
        // Reset so the next box defaults to the confirmation case.
        goldEnough = true;

        GameSettingModule.Instance.AssembleHint = _isHint;
    }

    private void SendAssembleMsg(byte consumeType)
    {
        EquipManager equipManager = EquipManager.Instance;
        ItemObj drawing = equipManager.CurrentDrawing;
        EquipObj equip = equipManager.Equip;
        uint roleID = EquipAssemble.Instance.RoleList.GetSelectedRoleID();

        // Forcing isOK for gold makes the request go out instead of looping back into
        // OnGoldAssembleEquip.
        if (consumeType == (byte)CurrencyType.Gold)
        {
            isOK = true;
        }

        if (isOK)
        {
            if (equip != null)
            {
                EquipManager.Instance.AssembelEquip((uint)equip.Data.ID, roleID, (byte)EquipManager.Instance.CurrentOpenType, equip.Pos, consumeType, (uint)drawing.Data.ID, drawing.Pos);
            }
            else
            {
                Debug.LogError("assemble equip is null");
            }
        }
        else
        {
            OnGoldAssembleEquip();
        }
    }

    public void NaviToMaterialMap(uint mapID, string name)
    {
        MainUI.Instance.ShowUIBlock("EquipAssemble", false);
        var worldmap = WorldmapModule.Instance;
        var map = worldmap.GetSceneMap(mapID);
        // Compares map references by identity; choosing the map the player is already on only
        // shows a notice.
        bool isCurrentmap = ((object)map == (object)worldmap.CurrentMap);
        if (!isCurrentmap)
        {
            if (worldmap.InMainCity())
            {
                if (mapID != 0)
                {
                    var unit = MainCityModule.Instance.InteractiveUnitMgr.AirShipTower;
                    NaviToUnit(unit);
                    SetMaterialMap(mapID, name);
                }
            }
            else
            {
                // Outside the main city, the return-to-city link event runs first; in both
                // branches the target map and name are recorded.
                var ls = DungeonModule.Instance.State;
                var linkEvent = ls.GetLinkEventByType((int)LinkEvent.TransType.GoCity);
                ls.ExecuteEvent(linkEvent);
                SetMaterialMap(mapID, name);
            }
        }
        else
        {
            UIMsgCenter.Notify(Localization.GetString("assemble_maphint"), false);
        }
    }

    private void NaviToUnit(InteractiveUnit unit)
    {
        MainUI.Instance.ShowUIBlock("EquipAssemble", false);
        var miu = Camera.main.GetComponent<MainCityInputController>();
        if (unit != null)
        {
            miu.SelectAndGotoITAUnit(unit);
        }
    }

    private void SetMaterialMap(uint mapID, string name)
    {
        EquipManager.Instance.CurrentMaterialMapID = mapID;
        WorldmapModule.Instance.Reason = WorldmapModule.HintReason.EquipAssemble;
        // An empty name keeps the previously stored material name.
        if (!string.IsNullOrEmpty(name))
        {
            EquipManager.Instance.CurrentMaterialName = name;
        }
    }

    private void RefreshInfo(ItemObj drawing)
    {

        // The result fetched with false goes to the info panel's first argument and the one
        // fetched with true to its second; a failed cast gives null and the info panel's empty
        // state.
        EquipObj oldEquip = EquipManager.Instance.GetAssembleEquipData(drawing, false) as EquipObj;
        EquipObj newEquip = EquipManager.Instance.GetAssembleEquipData(drawing, true) as EquipObj;
        Info.RefreshEquipInfo(oldEquip, newEquip);

    }

    public void ShowPanel()
    {
        isOK = true;
        ConsumeGold = 0;
        _isHint = GameSettingModule.Instance.AssembleHint;
        EnableView(true);
        ItemObj drawing = EquipManager.Instance.CurrentDrawing;
        table.RefreshCell(drawing);
        RefreshInfo(drawing);
    }

    void OnDestroy()
    {
        Instance = null;
    }

    public void Clear()
    {
        EnableView(false);
    }

    /// <summary>
    /// Hides or shows the panel by toggling child widgets and colliders rather than deactivating
    /// the object, so Instance stays valid; GetComponentsInChildren skips inactive children, which
    /// are left as they are.
    /// </summary>
    void EnableView(bool show)
    {
        UIWidget[] widgets = this.GetComponentsInChildren<UIWidget>();
        BoxCollider[] colliders = this.GetComponentsInChildren<BoxCollider>();
        for (int i = 0; i < widgets.Length; i++)
        {
            widgets[i].enabled = show;
        }
        for (int i = 0; i < colliders.Length; i++)
        {
            colliders[i].enabled = show;
        }
    }
}
