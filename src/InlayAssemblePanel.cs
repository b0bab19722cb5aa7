/*
 * Lists every stone upgrade as a row and sends upgrade requests to the server. RefreshView counts
 * bag stacks per refine key and keeps one InlayAssembleItem row for each adjacent pair of entries.
 * It reruns whenever the bag changes while the panel is enabled. A row click comes back through
 * the static _inlayAssPanel to OnAssembleClick, which sends message 14025. The reply to that id is
 * handled by OnMosaicUpgrade, which shows the result.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.ItemBagModule;
using Assets.GameLogic.GameModules.PackModule;
using System.Collections.Generic;
using Assets.GameLogic.GameModules.InlayModule;
using Assets.Core;
using CProto;
using Assets.GameLogic.GameModules.GameOnlineModule;

public class InlayAssemblePanel : MonoBehaviour
{
    /// <summary>
    /// Set while an upgrade request awaits its reply; further clicks are dropped until
    /// OnMosaicUpgrade clears it.
    /// </summary>
    private bool bInRequestAssemble = false;
    /// <summary>
    /// Set in Start and cleared in OnDestroy; rows reach the panel through it.
    /// </summary>
    public static InlayAssemblePanel _inlayAssPanel = null;

    public Transform AssembleItemsTran;
    public GameObject AssembleItemPrefab;

	// Use this for initialization
	void Start ()
    {
        GameOnlineManager.MainConnection.RegisterMsg(14025, OnMosaicUpgrade);
        _inlayAssPanel = this;
    }
	
	void OnDestroy()
    {
        if (GameOnlineManager.MainConnection != null)
        {
            // Skipped when the main connection is null.
            GameOnlineManager.MainConnection.UnregisterMsg(14025, OnMosaicUpgrade);
        }
        _inlayAssPanel = null;
	}

    void OnEnable()
    {
        ItemBag.Instance.Container.ContainerChangeEvent += RefreshView;
        RefreshView();
    }

    void OnDisable()
    {
        if (ItemBag.Instance != null)
        {
            ItemBag.Instance.Container.ContainerChangeEvent -= RefreshView;
        }
    }

    public void OnAssembleClick(int nItemId)
    {
        if (bInRequestAssemble)
        {   return; }

        bInRequestAssemble = true;

        CMD_MOSAIC_UPGRADESTONECS assembleReq = new CMD_MOSAIC_UPGRADESTONECS();
        assembleReq.Cmd = 14025;
        assembleReq.m_dwBaseID = (uint)nItemId;

        GameOnlineManager.MainConnection.SendMsg(assembleReq);
    }

    private void OnMosaicUpgrade(ref byte[] data, int msgLen)
    {
        bInRequestAssemble = false;
        CMD_MOSAIC_UPGRADESTONESC upRes = new CMD_MOSAIC_UPGRADESTONESC();
        upRes.Decode(ref data, 0, msgLen);
        // Result codes other than 0, 1 and 2 show no notice.
        if (upRes.m_cResult == 0)
        {   // 成功 
            UIMsgCenter.Notify(Localization.GetString("inlay_assemblesuc"));
        }else if (upRes.m_cResult == 1)
        { // 碎片不足    
            UIMsgCenter.Notify(Localization.GetString("inlay_assemblenoenough"));
        }else if (upRes.m_cResult == 2)
        { // 背包没有位置 
            UIMsgCenter.Notify(Localization.GetString("inlay_assemblenoroom"));
        }
    }
	
	public void RefreshView()
    {
        // 统计碎片数量
        List<ItemCount> diamondList = new List<ItemCount>();

        PackObjContainer bag = ItemBag.Instance.Container;
        PackObject[] slots = bag.Objects;
        List<short> dStoneList = Assets.Core.Module<InlayManager>.Instance.GetItemKeyList();
        // Entries follow the key list in the order returned, without sorting; keys with no refine
        // data are skipped.
        for (int i = 0; i < dStoneList.Count; i++)
        {
            Assets.GameLogic.Data.RefineData refineData = Assets.Core.Module<InlayManager>.Instance.GetRefineDataByKey(dStoneList[i]);
            if (refineData == null)
                continue;
            ItemObj item = new ItemObj();
            item.BaseID = (uint)refineData.ItemID;
            item.Data = PackObjManager.Instance.GetItemData((short)item.BaseID);

            diamondList.Add(new ItemCount(item, 0, refineData));
        }

        // Sums bag stacks into each entry and ignores items that match none.
        for (int i = 0; i < slots.Length; i++)
        {
            ItemObj item = slots[i] as ItemObj;
            if (item == null)
            {
                continue;
            }

            ItemCount ic = FindInList(diamondList, item);
            if (ic != null)
            {
                ic.Count += item.Count;
            }
        }


        // One row per adjacent pair, so n entries need n - 1 rows. AddChild has already parented
        // the new row, so childCount - 1 is its own index, e.g. the third row sits at y = -160.
        while (AssembleItemsTran.childCount < diamondList.Count - 1)
        {
            GameObject go = NGUITools.AddChild(AssembleItemsTran.gameObject, AssembleItemPrefab);
            go.transform.localPosition = new Vector3(0, -80 * (AssembleItemsTran.childCount - 1), 0);
        }

        // DestroyImmediate removes the last child at once, so childCount drops and the loop ends.
        // A deferred Destroy would leave childCount unchanged within this frame.
        while ((diamondList.Count - 1) < AssembleItemsTran.childCount)
        {
            GameObject delGo = AssembleItemsTran.GetChild(AssembleItemsTran.childCount - 1).gameObject;
            DestroyImmediate(delGo);
        }

        for (int i = 0; i < AssembleItemsTran.childCount; i++)
        {
            InlayAssembleItem item = AssembleItemsTran.GetChild(i).GetComponent<InlayAssembleItem>();
            // Row i pairs entry i with entry i + 1, its upgrade result.
            item.SetData(diamondList[i], diamondList[i + 1]);
        }
	}

    void Update()
    {

    }

    private ItemCount FindInList(List<ItemCount> list, ItemObj item)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].Item.BaseID == item.BaseID)
            {
                return list[i];
            }
        }

        return null;
    }
}
