/*
 * Shows the tower floors as a paged strip of floor pages and centers the page that holds
 * info.TowerIndex. RefreshView resizes PanelGrid's children to _panelCount by cloning
 * MainInfoPanel or destroying the last child, gives each BabelFloorPanel its page index and the
 * same BabelInfo, then centers the right page. Each page covers 25 towers, so four pages give
 * towers 1 to 100 a page. OnLeft and OnRight step from whichever page is centered now, and
 * RefreshSel asks the grid's UICenterOnChild to move there.
 */
using UnityEngine;
using Assets.Core.Helper;
using Assets.Core;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.BabelModule;
using CProto;

public class BabelFloorList : MonoBehaviour
{
    public GameObject MainInfoPanel;
    public GameObject PanelGrid;
	public ScrollPageController PageController;

    private int _currentPanelIndex;
	/// <summary>
	/// Number of floor pages kept under PanelGrid; RefreshView adds or removes children until the
	/// count matches this value.
	/// </summary>
	private int _panelCount = 4;

    public BabelFloorCell CurrentCell
    {
        get;
        set;
    }

    void Start()
    {
        
    }

    public void RefreshView(BabelInfo info)
    {
        UnregisterPanelEvent();
        while (PanelGrid.transform.childCount < _panelCount)
        {
            GameObject go = NGUITools.AddChild(PanelGrid, MainInfoPanel);
        }

        while (_panelCount < PanelGrid.transform.childCount)
        {
            GameObject go = PanelGrid.transform.GetChild(PanelGrid.transform.childCount - 1).gameObject;
            // DestroyImmediate rather than Destroy so childCount drops at once; with a deferred
            // destroy the loop condition would not change.
            GameObject.DestroyImmediate(go);
        }
		UIGrid grid = PanelGrid.GetComponent<UIGrid>();
		grid.Reposition(0);
		
		// The page controller is told the page count before the pages are filled and centered.
		PageController.ResetPageCount(_panelCount);
        for (int i = 0; i < _panelCount; ++i)
        {
            GameObject panelObj = PanelGrid.transform.GetChild(i).gameObject;
            BabelFloorPanel panel = panelObj.GetComponent<BabelFloorPanel>();
            if (panel)
            {
                panel.Index = i;
                panel.RefreshPanel(info);
            }
        }
        InitialFirstPanel(info);
        RegisterPanelEvent();
    }

    void RegisterPanelEvent()
    {
    }

    void UnregisterPanelEvent( )
    {
        
    }

    void InitialFirstPanel(BabelInfo info)
    {
        // Each page holds 25 towers: tower 26 gives 25 / 25 = 1, the second page, while tower 25
        // gives 24 / 25 = 0.
        _currentPanelIndex = (info.TowerIndex - 1) / 25;
        RefreshSel();
    }

    void OnLeft()
    {
        // Steps from the page centered now, not from _currentPanelIndex, so a drag since the last
        // click counts; the result is clamped to the first page.
        _currentPanelIndex = GetCurrentIndex() - 1;
        if (_currentPanelIndex < 0)
        {
            _currentPanelIndex = 0;
        }
        RefreshSel();
    }

    void OnRight()
    {
        _currentPanelIndex = GetCurrentIndex() + 1;
        if (_currentPanelIndex > _panelCount - 1)
        {
            _currentPanelIndex = _panelCount - 1;
        }
        RefreshSel();
    }
    void RefreshSel()
    {
        // An out-of-range index, such as page 4 for a tower above 100, returns and leaves the
        // strip where it is.
        if (_currentPanelIndex > _panelCount - 1)
        { return; }
        if (_currentPanelIndex < 0)
        { return;}
        UIGrid grid = PanelGrid.GetComponent<UIGrid>();
        UICenterOnChild center = grid.GetComponent<UICenterOnChild>();
        center.SetCurrentSel(_currentPanelIndex);
    }

    public BabelFloorPanel GetCurrentPanel()
    {
        // Relies on the page container having a centered object that carries a BabelFloorPanel.
        GameObject go = PageController.PageContainer.centeredObject;
        return go.GetComponent<BabelFloorPanel>( );
    }

    public int GetCurrentIndex()
    {
        BabelFloorPanel cont = GetCurrentPanel();
        int index = cont.Index;
        return index;
    }
}
