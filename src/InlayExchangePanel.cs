/*
 * Lists every exchangeable gem type with the count held in the bag, plus the total of one fixed
 * stone, and sends exchange requests to the server. It reads the response for the same command
 * number. The view is rebuilt whenever it is enabled and each time the bag container changes. Rows
 * call back through the static instance set in Start.
 */
using UnityEngine;
using CProto;
using Assets.Core;
using Assets.GameLogic.GameModules.ItemBagModule;
using System.Collections.Generic;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.Core.Network;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.InlayModule;
using Assets.GameLogic.Data;

/// <summary>
/// A gem type paired with the amount owned and its refine data, which holds the exchange ratio.
/// </summary>
public class ItemCount
{
	public ItemObj Item;
	public int Count;
	public RefineData _refineData;
	public ItemCount(ItemObj item, int count, RefineData refineData)
	{
		Item = item;
		Count = count;
		_refineData = refineData;
	}
}

public class InlayExchangePanel : MonoBehaviour
{
	private const int MosaicExchangeCmd = 14024;

	/// <summary>
	/// Set when a request is sent and cleared when the response arrives, so only one exchange
	/// request is in flight at a time.
	/// </summary>
	private bool bInRequestExchange = false;
	
    public Transform ExchangeItemsTran;
    public UILabel StoneAmount;

	public GameObject ExchangeItemPrefab;
	
	/// <summary>
	/// Set in Start and cleared in OnDestroy; rows reach the panel through it.
	/// </summary>
	public static InlayExchangePanel _exchangeInst = null;

	// Use this for initialization
	void Start ()
	{
		GameOnlineManager.MainConnection.RegisterMsg(MosaicExchangeCmd, OnMosaicExchange);
		_exchangeInst = this;
	}
	
	void OnDestroy()
	{
		if (GameOnlineManager.MainConnection != null)
        {
			GameOnlineManager.MainConnection.UnregisterMsg(MosaicExchangeCmd, OnMosaicExchange);
        }
        
        _exchangeInst = null;
	}
	
	void OnEnable()
	{
		RefreshView();
		// Subscribing after the first refresh keeps the view in step with later bag changes, and
		// OnDisable removes the handler again.
		Module<ItemBag>.Instance.Container.ContainerChangeEvent += RefreshView;
	}
	
	void OnDisable()
	{
		if (Module<ItemBag>.Instance != null)
		{
			Module<ItemBag>.Instance.Container.ContainerChangeEvent -= RefreshView;
		}
	}

	private void OnMosaicExchange(ref byte[] data, int msgLen)
	{
		bInRequestExchange = false;
		CMD_MOSAIC_EXCHANGESTONESC msg = new CMD_MOSAIC_EXCHANGESTONESC();
		msg.Decode(ref data, 0, msgLen);
		// Result 0 is success, while 1 and 2 show two different failure notices. Any other result
		// shows no notice.
		if (msg.m_cResult == 0)
		{
			UIMsgCenter.Notify(Localization.GetString("inlay_exchangesuc"), false);
		}
		else if (msg.m_cResult == 1)
		{
			UIMsgCenter.Notify(Localization.GetString("inlay_assemblenoenough"), false);
		}
		else if (msg.m_cResult == 2)
		{
            UIMsgCenter.Notify(Localization.GetString("inlay_assemblenoroom"), false);
        }
	}

	public void OnExchangeClick(int nItemId, byte cFull)
	{
		if (bInRequestExchange)
		{
			return;
		}
		bInRequestExchange = true;
		CMD_MOSAIC_EXCHANGESTONECS msg = new CMD_MOSAIC_EXCHANGESTONECS();
		msg.Cmd = MosaicExchangeCmd;
		msg.m_dwBaseID = (uint)nItemId;
		msg.m_cFullExchange = cFull;
		GameOnlineManager.MainConnection.SendMsg(msg);
	}

	public void RefreshView()
	{	
		List<ItemCount> list = new List<ItemCount>();
		
		// A separate counter for one fixed base ID; its null refine data is never read, and only
		// its Count is used.
		ItemCount stoneCount = new ItemCount( new ItemObj() { BaseID = 2001 } , 0, null);
		
		PackObjContainer container = Module<ItemBag>.Instance.Container;
		PackObject[] objs = container.Objects;
        List<short> listIdKey = Module<InlayManager>.Instance.GetItemKeyList();

        // Builds one zero-count entry for each item key that has refine data, in key order, which
        // sets the row order.
        for (int i = 0; i < listIdKey.Count; i++)
        {
            RefineData refineData = Module<InlayManager>.Instance.GetRefineDataByKey(listIdKey[i]);
            if (refineData != null)
            {
                ItemObj item = new ItemObj();
                item.BaseID = (uint)refineData.ItemID;
                item.Data = Module<PackObjManager>.Instance.GetItemData((short)item.BaseID);
                list.Add(new ItemCount(item, 0, refineData));
            }
        }
		
		// Adds each bag stack's count to its matching entry. A stack can count toward both a row
		// and the stone total if its base ID matches both.
		for (int i = 0; i < objs.Length; i++)
        {
			ItemObj item = objs[i] as ItemObj;
			if (item == null)
				continue;

            ItemCount listCount = FindInList(list, item);
            if (listCount != null)
            {
                listCount.Count += item.Count;
            }
				
			if (item.BaseID == stoneCount.Item.BaseID)
			{
				stoneCount.Count += item.Count;
			}
		}

		// Rows are spaced 60 units apart, using the same grow and shrink pattern as the equipment
		// list. DestroyImmediate lets childCount fall inside the loop.
		while (ExchangeItemsTran.childCount < list.Count)
		{
			GameObject go = NGUITools.AddChild(ExchangeItemsTran.gameObject, ExchangeItemPrefab);
			go.transform.localPosition = new Vector3(0, -60 * (ExchangeItemsTran.childCount - 1), 0);
		}

		while (list.Count < ExchangeItemsTran.childCount)
		{
			GameObject go = ExchangeItemsTran.GetChild(ExchangeItemsTran.childCount - 1).gameObject;
			DestroyImmediate(go);
		}

		for (int i = 0; i < ExchangeItemsTran.childCount; i++)
		{
			InlayExchangeItem item = ExchangeItemsTran.GetChild(i).GetComponent<InlayExchangeItem>();
            item.SetData(list[i]);
		}
	
		StoneAmount.text = stoneCount.Count.ToString();
	}
	
    // Update is called once per frame
    void Update()
    {
	
    }
    
    /// <summary>
    /// Linear search that returns the first entry with the same base ID, or null.
    /// </summary>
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
