/*
 * Shows mall items as a paged grid with up to four items per page. Opening the UI block hides
 * TempObj, refreshes the gold label and calls SendHot, which subscribes a handler to MallManager's
 * refreshMallLimitHandler and then calls RequestLimit. Each handler removes itself, switches
 * CheckController to its own tab index, sets _panelCount from its item list and calls RefreshView,
 * which needs _panelCount already set. RefreshView rebuilds the panels, fills each from its slice
 * of the list and centers on the first page.
 */
using System.Collections.Generic;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic;
using UnityEngine;
using Assets.GameLogic.GameModules.MallModule;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.ItemBagModule;
using Assets.GameLogic.GameModules.GameSettingModule;

public class MallUIView : MonoBehaviour
{
	void Awake()
	{
		Instance = this;
	}

	public void OnUIToggle(UIBlock ui)
	{
		if (ui.Opened)
		{
			TempObj.SetActiveRecursively(false);
			RefreshMoney();
			SendHot();
		}
		else
		{
		}
	}

	private const int PanelItems = 4;
	public GameObject MainInfoPanel;
	public GameObject PanelGrid;
	public ScrollPageController PageController;

	private int _panelCount = 0;
	public MallCheckController CheckController;

	public UILabel GoldLabel;
	public UILabel CashLabel;
	public BabelFloorCell CurrentCell { get; set; }

	public GameObject TempObj;
	private int _currentPanelIndex = 0;

	public void RefreshView(List<CProto.MallItem> Items)
	{
		UnregisterPanelEvent();

		// Grows the grid with clones of MainInfoPanel until it holds exactly _panelCount pages.
		while (PanelGrid.transform.childCount < _panelCount)
		{
			GameObject panelObj = NGUITools.AddChild(PanelGrid, MainInfoPanel);
		}

		while (_panelCount < PanelGrid.transform.childCount)
		{
			GameObject obj = PanelGrid.transform.GetChild(PanelGrid.transform.childCount - 1).gameObject;

			// DestroyImmediate detaches the child at once, so childCount drops inside this loop;
			// Destroy would defer removal to the end of the frame and the loop would never finish.
			GameObject.DestroyImmediate(obj);
		}
		UIGrid grid = PanelGrid.GetComponent(typeof(UIGrid)) as UIGrid;
		grid.Reposition();

		PageController.ResetPageCount(_panelCount);

		for (int i = 0; i < _panelCount; i++)
		{
			GameObject panelObj = PanelGrid.transform.GetChild(i).gameObject;
			MallPanel panel = panelObj.GetComponent(typeof(MallPanel)) as MallPanel;
			if (panel)
			{
				panel.Index = i;
				ReFreshPanel(panel, Items);
			}

		}
		IntialFirst();
		RegisterPanelEvent();
	}

	private void RegisterPanelEvent()
	{
	}

	private void UnregisterPanelEvent()
	{
	}

	private void OnLeft()
	{
		// Steps left from the page currently centered rather than from _currentPanelIndex, and
		// clamps at page 0.
		_currentPanelIndex = GetCurrentIndex() - 1;
		if (_currentPanelIndex < 0)
		{
			_currentPanelIndex = 0;
		}
		RefreshSel();
	}

	private void IntialFirst()
	{
		_currentPanelIndex = 0;
		RefreshSel();
	}

	private void OnRight()
	{
		_currentPanelIndex = GetCurrentIndex() + 1;
		if (_currentPanelIndex > (_panelCount - 1))
		{
			_currentPanelIndex = _panelCount - 1;
		}
		RefreshSel();
	}

	private void RefreshSel()
	{
		// Ignores indexes outside 0.._panelCount-1; with no pages _panelCount is 0, so the index 0
		// set by IntialFirst is skipped.
		if (_currentPanelIndex > (_panelCount - 1))
		{
			return;
		}
		if (_currentPanelIndex < 0)
		{
			return;
		}

		UIGrid grid = PanelGrid.GetComponent(typeof(UIGrid)) as UIGrid;
		UICenterOnChild centerOnChild = grid.transform.gameObject.GetComponent<UICenterOnChild>();

		centerOnChild.SetCurrentSel(_currentPanelIndex);
	}

	public MallPanel GetCurrentPanel()
	{
		// Relies on the page container's centered object carrying a MallPanel component.
		GameObject obj = PageController.PageContainer.centeredObject;
		return obj.GetComponent<MallPanel>();
	}

	public int GetCurrentIndex()
	{
		MallPanel panel = GetCurrentPanel();
		int currentIndex = panel.Index;
		return currentIndex;
	}

	private void CalPageCount(List<CProto.MallItem> Items)
	{
		// Ceiling division: 9 items give 9 / 4 = 2 full pages, and the remainder adds one more, so
		// 3 pages.
		_panelCount = Items.Count / PanelItems;
		if ((Items.Count % PanelItems) != 0)
		{
			_panelCount++;
		}
	}

	private void ReFreshPanel(MallPanel panel, List<CProto.MallItem> Items)
	{

		// theNum is the exclusive end of this page's slice; when it passes the list size the page
		// is the last, partial one. With 9 items, page 2 gives theNum 12 > 9, so rm = 9 % 4 = 1
		// and only item 8 is copied. When the count is a multiple of four, the last page has
		// theNum equal to the count and takes the full branch.
		int theNum = PanelItems + (panel.Index * PanelItems);

		if (theNum > Items.Count)
		{
			int rm = Items.Count % PanelItems;
			CProto.MallItem[] tmps = new CProto.MallItem[rm];
			Items.CopyTo(panel.Index * PanelItems, tmps, 0, rm);

			panel.RefreshPanel(tmps);
		}
		else
		{
			CProto.MallItem[] tmps = new CProto.MallItem[PanelItems];
			Items.CopyTo(panel.Index * PanelItems, tmps, 0, PanelItems);

			panel.RefreshPanel(tmps);
		}
	}

	private void SendHot()
	{
		// The handler is subscribed before the request so it is in place when the limit reply
		// raises the event.
		MallManager.Instance.refreshMallLimitHandler += this.OnHot;
		MallManager.Instance.RequestLimit();
	}

	private void SendItem()
	{
		MallManager.Instance.refreshMallLimitHandler += this.OnItem;
		MallManager.Instance.RequestLimit();
	}

	private void SendGift()
	{
		MallManager.Instance.refreshMallLimitHandler += this.OnGift;
		MallManager.Instance.RequestLimit();
	}

	private void SendCash()
	{
		MallManager.Instance.refreshMallLimitHandler += this.OnCash;
		MallManager.Instance.RequestLimit();
	}

	private void OnHot()
	{
		// The handler removes itself first, so each request triggers one refresh and repeated
		// opens do not stack subscriptions.
		MallManager.Instance.refreshMallLimitHandler -= this.OnHot;

		CheckController.SwitchCheck(1);
		if (MallManager.Instance.HotItems.Count > 0)
		{
			CalPageCount(MallManager.Instance.HotItems);
		}
		else
		{
			// An empty list yields zero pages, so RefreshView removes every panel.
			_panelCount = 0;
		}
		RefreshView(MallManager.Instance.HotItems);
	}

	private void OnItem()
	{
		MallManager.Instance.refreshMallLimitHandler -= this.OnItem;
		CheckController.SwitchCheck(2);
		if (MallManager.Instance.ItemItems.Count > 0)
		{
			CalPageCount(MallManager.Instance.ItemItems);
		}
		else
		{
			_panelCount = 0;
		}
		RefreshView(MallManager.Instance.ItemItems);
	}

	private void OnGift()
	{
		MallManager.Instance.refreshMallLimitHandler -= this.OnGift;
		CheckController.SwitchCheck(3);
		if (MallManager.Instance.GiftItems.Count > 0)
		{
			CalPageCount(MallManager.Instance.GiftItems);
		}
		else
		{
			_panelCount = 0;
		}
		RefreshView(MallManager.Instance.GiftItems);
	}

	private void OnCash()
	{
		MallManager.Instance.refreshMallLimitHandler -= this.OnCash;
		CheckController.SwitchCheck(4);
		if (MallManager.Instance.CashItems.Count > 0)
		{
			CalPageCount(MallManager.Instance.CashItems);
		}
		else
		{
			_panelCount = 0;
		}
		RefreshView(MallManager.Instance.CashItems);
	}

	public void RefreshMoney()
	{
		Player MasterPlayer=CharacterManager.Instance.MasterPlayer();	
		
		// Reads the master player's gold attribute and shows it in shortened form.
		GoldLabel.text = WelnoRio.ShortenNumberString((uint)MasterPlayer.GetAttribute(CProto.CONSTANT.LIFEATT_GOLD));

		CashLabel.text = string.Empty;

	}

	public static MallUIView Instance;

}
