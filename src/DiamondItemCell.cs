/*
 * Shows one bag item in a picking grid and reports clicks. Reset fills the cell from a pack object
 * or blanks it, and a click forwards the object by SendMessage to a receiver object and method
 * name set on the cell.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.PackModule;
using Assets.Core;
using System;

public class DiamondItemCell : IconCell
{
    public UISprite CountBG;
    public UILabel CountLabel;
    public PackObject CellObject { get; set; }

    public GameObject EventRec;     // 事件接收者
    public String FunctionName;     // 接收响应函数名

    void Start()
    {

    }

    /// <summary>
    /// Returns false here and in IsDragable, so the cell acts only as a click target.
    /// </summary>
    public override bool IsSelectable()
    {
        return false;
    }

    public override bool IsDragable()
    {
        return false;
    }

    protected override void OnCellClick()
    {
        if (CellObject != null)
        {
            // DontRequireReceiver keeps the message from raising an error when no method with that
            // name exists.
            EventRec.SendMessage(FunctionName, CellObject, SendMessageOptions.DontRequireReceiver);
        }
    }
    public void Reset(PackObject obj)
    {
        CellObject = obj;
        if (obj == null)
        {
            IconSprite.enabled = false;
            CountBG.enabled = false;
            CountLabel.enabled = false;
            // The collider is turned off so an empty cell cannot be clicked.
            GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            if (obj.Pos != Index)
            {
                // A slot position that differs from the cell index only logs a warning; the item
                // is still shown.
                Debug.LogWarning("Error Item Pos.");
            }
            IconSprite.enabled = true;
            IconSprite.spriteName = PackObjManager.GetItemIcon(obj.Data.iconID);
            GetComponent<BoxCollider>().enabled = true;

            ItemObj itemObj = obj as ItemObj;
            // The count badge appears only for stacks above one; single items and non-ItemObj
            // objects hide it.
            if (itemObj != null && itemObj.Count > 1)
            {
                CountBG.enabled = true;
                CountLabel.text = itemObj.Count.ToString();
                CountLabel.enabled = true;
            }
            else
            {
                CountBG.enabled = false;
                CountLabel.enabled = false;
            }
        }
    }
}
