/*
 * Keeps one list child per equipment and resizes the list to fit either a player's worn items or
 * the equipment in a bag container. It fills the children in order through ShowEquip and then
 * selects the first child, which loads it into the inlay panel. RefreshEquip later updates just
 * the entry that holds a given equipment object.
 */
using UnityEngine;
using CProto;
using Assets.GameLogic.GameModules.PackModule;
using System.Collections.Generic;
using Assets.Core;
using Assets.GameLogic.GameModules.TeachingModule;

public class InlayEquipList : MonoBehaviour
{
	public GameObject EquipItem;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void ResetList(Player player)
	{
		ResetEquipCount(player.WearContainer.GetObjectCount());
		int index = 0;
		// Empty wear slots are skipped, so child indices are packed and need not match wear slot
		// indices; for example, items in slots 0 and 3 land on children 0 and 1.
		for (int i = 0; i < player.WearContainer.Capacity; i++)
		{
			PackObject obj = player.WearContainer.GetObject(i);
			if (obj != null)
			{
				InlayEquipItem item = transform.GetChild(index).GetComponent<InlayEquipItem>();
				item.ShowEquip(obj as EquipObj);
				// Each entry is deselected first so that the later Select(true) on child 0 is the
				// only highlight.
				item.Select(false);
				index++;
			}
		}
		// With no equipment there is nothing to select, and GetChild(0) would throw.
		if (transform.childCount == 0)
			return;
		InlayEquipItem selectedItem = transform.GetChild(0).GetComponent<InlayEquipItem>();
		selectedItem.Select(true);
	}

	internal void ResetList(PackObjContainer bagContainer)
	{
		List<EquipObj> equips = new List<EquipObj>();
		// Only entries that are EquipObj are listed; other bag items are left out.
		foreach (PackObject obj in bagContainer.Objects)
		{
			EquipObj equip = obj as EquipObj;
			if (equip != null)
				equips.Add(equip);
		}
		ResetEquipCount(equips.Count);
		int index = 0;
		foreach (EquipObj equip in equips)
		{
			InlayEquipItem item = transform.GetChild(index).GetComponent<InlayEquipItem>();
			index++;
			item.ShowEquip(equip);
			item.Select(false);
		}
		if (transform.childCount == 0)
			return;
        InlayEquipItem selectedItem = transform.GetChild(0).GetComponent<InlayEquipItem>();
        selectedItem.Select(true);

        TeachingManager teachMgr = Module<TeachingManager>.Instance;
        // While the teaching prompt is in its forge step, it points at the first list entry with a
        // click hint.
        if (teachMgr.Prompt == PromptType._forge)
        {
            Module<TeachingManager>.Instance.showHorizonPrompt(selectedItem.gameObject, 300, showMode._right, 0, ArrowLocation.noSpecify);
            teachMgr.setHorizonText(Localization.GetString("teach_click"));
        }
	}

	private void ResetEquipCount(int count)
	{
		// Each new child sits at y = -85 times its own index, since childCount already includes
		// it; the third child lands at -170.
		while (transform.childCount < count)
		{
			GameObject go = NGUITools.AddChild(gameObject, EquipItem);
			go.transform.localPosition = new Vector3(0, -85 * (transform.childCount - 1), 0);
		}

		// DestroyImmediate is needed because Destroy is deferred to the end of the frame, so
		// childCount would not drop and this loop would never end.
		while (count < transform.childCount)
		{
			GameObject go = transform.GetChild(transform.childCount - 1).gameObject;
			DestroyImmediate(go);
		}

		UIDraggablePanel dragPanel = GetComponent<UIDraggablePanel>();
		// Scrolls the draggable panel back to its start after the item count changes.
		dragPanel.ResetPosition();
	}

	public void RefreshEquip(EquipObj equip)
	{
		InlayEquipItem[] items = transform.GetComponentsInChildren<InlayEquipItem>();
		foreach (InlayEquipItem item in items)
		{
			// Matches by reference, so only the entry showing this same object is redrawn.
			if (item.Equip == equip)
			{
				item.ShowEquip(equip);
				break;
			}
		}
	}

    public void Clear()
    {
        ResetEquipCount(0);
    }
}
