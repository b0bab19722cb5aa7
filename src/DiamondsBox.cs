/*
 * Pops up a tooltip listing the distinct stones in the bag, asks for confirmation when one is
 * picked, and sends the choice back to the object that opened it. ShowBox fills the child cells
 * and re-arms clicking. OnItemClick stores the picked object and opens a yes/no box.
 * OnMsgBoxResult sends the object as OnPlaceHandler on yes and closes the tooltip either way.
 */
using System.Collections.Generic;
using Assets.Core;
using Assets.GameLogic.GameModules.ItemBagModule;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.InlayModule;
using UnityEngine;
using Assets.GameLogic.GameModules.GameSettingModule;

public class DiamondsBox : UITooltip
{
    public bool Visible { get { return _visiable; } }

    public Transform Items;

    private GameObject _receiver;
    private PackObject _selectedObj;
    /// <summary>
    /// Cleared once a confirmation box is answered, so later picks are ignored until ShowBox runs
    /// again.
    /// </summary>
    private bool _click = true;

    // Use this for initialization
    void Start()
    {
        base.Start();
    }

    // Update is called once per frame
    void Update()
    {
        base.Update();
    }

    public void ShowBox(GameObject receiver)
    {
        _click = true;
        //绑定弹窗回调
        _receiver = receiver;

        List<PackObject> list = new List<PackObject>();

        PackObjContainer bag = ItemBag.Instance.Container;
        PackObject[] slots = bag.Objects;
        for (int i = 0; i < slots.Length; i++)
        {
            if (slots[i] == null)
                continue;
            // Items whose key is -1 or 1 are left out. Only the first object per base id is kept,
            // so several stacks of one stone show once.
            int refineKey = InlayManager.Instance.GetDataKeyByItemID((int)slots[i].BaseID);
            if (refineKey != -1 && refineKey != 1 && !ExistInList(list, slots[i]))
            {
                list.Add(slots[i]);
            }
        }

        // Cells fill in list order. Cells past the end of the list are blanked, and objects beyond
        // the number of cells are not shown.
        for (int i = 0; i < Items.childCount; i++)
        {
            DiamondItemCell cell = Items.GetChild(i).GetComponent<DiamondItemCell>();
            if (cell != null)
            {
                if (list.Count > i)
                {
                    cell.Reset(list[i]);
                }
                else
                {
                    cell.Reset(null);
                }
            }
        }
        ShowTip(true);
        //调整在inlayUI中的深度偏移
        Vector3 v3 = transform.localPosition;
        v3.z = 200;
        transform.localPosition = v3;
    }

    private void OnItemClick(PackObject cellObj)
    {
        if (_click)
        {
            _selectedObj = cellObj;
            UIMsgCenter.MsgBox(Localization.GetString("inlay_ensure"), UIMsgBox.ButtonType.YESNO
                , OnMsgBoxResult);
        }
    }

    private void OnMsgBoxResult(UIMsgBox.Result result)
    {
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            _receiver.SendMessage("OnPlaceHandler", _selectedObj, SendMessageOptions.DontRequireReceiver);
            
        }
        // Closes on any answer, not only yes.
        ShowTip(false);
        _click = false;
    }

    private bool ExistInList(List<PackObject> list, PackObject obj)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].BaseID == obj.BaseID)
            {
                return true;
            }
        }
        return false;
    }
}
