/*
 * Builds the scrollable list of equip rows, either from a player's worn items or from the equips
 * in a bag container. It reuses existing child rows and adds or removes rows until the count
 * matches. Each rebuild ends by calling ForgePanel.ForgeFalse, so a one-key forge chain never
 * survives a list change.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.GameLogic;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.Core;
using Assets.GameLogic.GameModules.PackModule;

public class EquipList : MonoBehaviour {
    public GameObject equipItem;

    void Start() {
	}

	// Update is called once per frame
	void Update () {
	
	}

    public void ResetList(Player player) {        
        // Rows are filled in order. The j-th non-empty wear slot goes to child j, so empty slots
        // leave no gap: for slots [A, empty, B], A is row 0 and B is row 1. The first row gets
        // selected.
        ResetEquipCount(player.WearContainer.GetObjectCount());

        int j = 0;
        for (int i = 0; i < player.WearContainer.Capacity; i ++) {
            PackObject obj = player.WearContainer.GetObject(i);
            if (obj != null) {
                EquipItem item = transform.GetChild(j).GetComponent<EquipItem>();
                item.ShowEquip(obj as EquipObj);
                item.Select(j == 0);
                j ++;
            }
        }

        EquipForge.Instance.ForgePanel.ForgeFalse();
    }

    public void ResetListOnBagContainerChg(Player player) {
        ResetEquipCount(player.WearContainer.GetObjectCount());
        
        int j = 0;
        for (int i = 0; i < player.WearContainer.Capacity; i++) {
            PackObject obj = player.WearContainer.GetObject(i);
            if (obj != null) {
                EquipItem item = transform.GetChild(j).GetComponent<EquipItem>();
                item.ShowEquip(obj as EquipObj);
                j++;
            }
        }
        // Rows were refilled without changing the selection. The previously selected row is
        // selected again so the forge panel redraws with whatever equip that row now holds.
        if (EquipItem.Selected != null) {
            EquipItem.Selected.Select(true);
        }
        EquipForge.Instance.ForgePanel.ForgeFalse();
    }

    internal void ResetList(PackObjContainer bagContainer) {
        List<EquipObj> equips = new List<EquipObj>();
        foreach (PackObject obj in bagContainer.Objects) {
            EquipObj equip = obj as EquipObj;
            if (equip != null) {
                equips.Add(equip);
            }
        }

        ResetEquipCount(equips.Count);

        int i = 0;
        foreach (EquipObj obj in equips) {
            EquipItem item = transform.GetChild(i).GetComponent<EquipItem>();
            i++;
            item.ShowEquip(obj);
            // Every row is deselected first, so the only selected row afterwards is the first one.
            item.Select(false);
        }

        EquipItem first = transform.GetChild(0).GetComponent<EquipItem>();
        first.Select(true);

        TeachingManager Tm = Module<TeachingManager>.Instance;
        if (Tm.Prompt == PromptType._forge) {
            Module<TeachingManager>.Instance.showHorizonPrompt(first.gameObject, 300, showMode._right, 0, ArrowLocation.noSpecify);
            Tm.setHorizonText(Localization.GetString("teach_click"));
        }
        
        EquipForge.Instance.ForgePanel.ForgeFalse();
    }

    /// <summary>
    /// Grows or shrinks the children to exactly count rows. A new row's y is -85 times its index,
    /// because childCount already includes it at that point: the third row lands at -170.
    /// </summary>
    void ResetEquipCount(int count) {
        while (transform.childCount < count) {
            GameObject obj = NGUITools.AddChild(gameObject, equipItem);
            obj.transform.localPosition = new Vector3(0, -85 * (transform.childCount - 1), 0);
        }

        while (count < transform.childCount) {
            GameObject obj = transform.GetChild(transform.childCount - 1).gameObject;
            // DestroyImmediate is required because the loop tests childCount. A deferred Destroy
            // would leave the count unchanged, and the loop would never end.
            DestroyImmediate(obj);
        }

        UIDraggablePanel panel = GetComponent<UIDraggablePanel>();
        panel.ResetPosition();
    }

    public void RefreshEquip(EquipObj equip) {
        EquipItem[] items = transform.GetComponentsInChildren<EquipItem>();
        foreach (EquipItem item in items) {
            // Matches by reference and stops at the first row that holds this equip.
            if (item.Equip == equip) {
                item.ShowEquip(equip);
                break;;
            }
        }
    }

    public void Clear() {
        ResetEquipCount(0);
    }
}
