/*
 * Shows one panel per VIP tier, _vipCount panels in a paged grid, together with the player's
 * current and next tier. Opening the UI block runs RefreshView, which matches PanelGrid's child
 * count, fills child i with tier i + 1 and positions the grid on the next tier.
 * RefreshCurrentVIPInfo then hands the current tier, next tier and recharge amount to infoPanel.
 * The left and right handlers step from the centered panel's tier ID and ask UICenterOnChild to
 * center the neighbour. Instance is set in Awake and cleared in OnDestroy.
 */
using UnityEngine;
using Assets.Core;
using Assets.GameLogic.GameModules.VIPModule;
using Assets.GameLogic.GameModules.TeachingModule;

public class VIPShowView : MonoBehaviour
{
	public static VIPShowView Instance;

    public VipRechargeInfo infoPanel;
    public GameObject MainInfoPanel;
    public GameObject PanelGrid;
    public ScrollPageController PageController;


    /// <summary>
    /// Zero-based child index of the panel to center, kept within 0 to _vipCount - 1.
    /// </summary>
    int _currentIndex = 0;


	public GameObject LeftBtn;
	public GameObject RightBtn;

    public VIPInfo CurrentVIP { get; set; }

    public VIPInfo NextVIP { get; set; }

    public int CurrentRecharge { get; set; }

    /// <summary>
    /// Number of tier panels: tiers 1 to 11 map to children 0 to 10.
    /// </summary>
    int _vipCount = 11;

	void Awake()
	{
		Instance = this;
	}

    // Use this for initialization
    void Start()
    {
        if (PageController)
        {
            PageController.PageChangeEvent += OnPageChange;
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void RefreshView()
    {
        this.UnregisterPanelEvent();

        VipPanel templetePanel = MainInfoPanel.GetComponent(typeof(VipPanel)) as VipPanel;

        // Clones of MainInfoPanel are added until the count matches. DestroyImmediate removes
        // surplus panels at once so the childCount loop can finish.
        while (PanelGrid.transform.childCount < _vipCount)
        {
            GameObject item = NGUITools.AddChild(this.PanelGrid, this.MainInfoPanel);
        }

        while (_vipCount < PanelGrid.transform.childCount)
        {
            GameObject obj = PanelGrid.transform.GetChild(PanelGrid.transform.childCount - 1).gameObject;
            DestroyImmediate(obj);
        }


        UIGrid grid = this.PanelGrid.GetComponent(typeof(UIGrid)) as UIGrid;

        int currentVipLevel = Module<VIPManager>.Instance.CurrentVipLevel;
        if (currentVipLevel > _vipCount - 1)
        {
            currentVipLevel = _vipCount - 1;
        }

        // Opens on the next tier: level + 1, capped at _vipCount. For example, level 3 gives 4,
        // and level 12 gives 11; tier t is child t - 1.
        int showIndex = Module<VIPManager>.Instance.CurrentVipLevel + 1;
        if (showIndex > _vipCount)
        {
            showIndex = _vipCount;
        }

        grid.Reposition(showIndex - 1);

        // The page count follows the tier count.
        PageController.ResetPageCount(_vipCount);

        int i = 0;
        // i and j advance together. Child i asks VIPManager for tier i + 1, so child 0 gets tier 1
        // and child 10 gets tier 11.
        for (int j = 0; j < _vipCount; ++j)
        {
            GameObject nextPanel = this.PanelGrid.transform.GetChild(i).gameObject;

            VipPanel vipPanel = nextPanel.GetComponent(typeof(VipPanel)) as VipPanel;
            if (vipPanel)
            {
                VIPInfo info = Module<VIPManager>.Instance.GetVipInfo((short)(i + 1));
                vipPanel.ResetPanel(info);
            }
            ++i;
        }
        this.RegisterPanelEvent();
    }

    void OnLeft()
    {
        // GetCurrentIndex returns a one-based tier ID: subtracting 1 gives the child index, and
        // subtracting 1 again moves left. For example, tier 4 (child 3) gives child 2, and tier 1
        // gives -1, which is clamped to 0.
        _currentIndex = GetCurrentIndex() - 1 - 1;
        if (_currentIndex < 0)
        {
            _currentIndex = 0;
        }

        RefreshSel();
    }

    void OnRight()
    {
        // Tier 4 (child 3) gives child 4; tier 11 gives 11, which is clamped to 10.
        _currentIndex = GetCurrentIndex() - 1 + 1;

        if (_currentIndex > _vipCount - 1)
        {
            _currentIndex = _vipCount - 1;
        }

        RefreshSel();
    }

    void RefreshSel()
    {
        // Out-of-range indices are ignored rather than passed to SetCurrentSel.
        if (_currentIndex > _vipCount - 1)
        {
            return;
        }

        if (_currentIndex < 0)
        {
            return;
        }

        UIGrid grid = this.PanelGrid.GetComponent(typeof(UIGrid)) as UIGrid;
        // The centering component sits on the grid object itself.
        UICenterOnChild child = grid.gameObject.GetComponent<UICenterOnChild>();

        child.SetCurrentSel(_currentIndex);
    }

    public void OnPageChange(int index)
    {

    }

    public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            RefreshView();
            RefreshCurrentVIPInfo();
        }
        else
        {

        }
    }

    private void RegisterPanelEvent()
    {

    }

    private void UnregisterPanelEvent()
    {

    }

    private void RefreshCurrentVIPInfo()
    {
        // The three values are stored on this view as well as passed to infoPanel.
        CurrentVIP = Module<VIPManager>.Instance.CurrentVipInfo;
        NextVIP = Module<VIPManager>.Instance.NextVipInfo;
        CurrentRecharge = Module<VIPManager>.Instance.CurrentRecharge;

        infoPanel.RefreshInfoPanel(CurrentVIP, NextVIP, CurrentRecharge);

        OnNextVip();
    }

    void OnNextVip()
    {
    }

    void OnRechangeUI()
    {
    }

	void OnDestroy()
	{
		// Clearing the static reference keeps it from pointing at a destroyed view.
		Instance = null;
	}

    public VipPanel GetCurrentPanel()
    {
        // Takes the object the page container has centered and returns its VipPanel.
        GameObject currenPanel = PageController.PageContainer.centeredObject;
        return currenPanel.GetComponent<VipPanel>();
    }

    public int GetCurrentIndex()
    {
        VipPanel currentPanel = GetCurrentPanel();
        // OnLeft and OnRight treat this ID as the child index plus one, which matches the tier
        // numbers RefreshView requested for each child.
        int index = currentPanel.VipInfo.BasData.ID;
        return index;
    }

}
