/*
 * Shows the reward bag from NewRewardManager in a cell table and drives the claim button. Opening
 * the block reads the cooldown end and refreshes the cells. Update compares that end time with the
 * real time since startup, keeping the button disabled and showing a countdown until it passes.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.NewRewardModule;
using Assets.Core;
using Assets.GameLogic.GameModules.PackModule;
using Assets.Core.Helper;
using CProto;
public class NewRewardUI : MonoBehaviour {
    public static NewRewardUI Instance;
    public UIImageButton Button;
    public UIDisableButton Disable;
    public CellTable Table;
    private UILabel LabelGetReward;
    /// <summary>
    /// End of the claim cooldown as read from NewRewardManager, compared as a float against
    /// Time.realtimeSinceStartup.
    /// </summary>
    private uint _toTime;

    private CProto.NewReward[] Reward;
    private string ButtonText = "newreward_get";


    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        Instance = null;
    }

    // Use this for initialization
    void Start()
    {
        LabelGetReward = Button.GetComponentInChildren<UILabel>();
        
    }
	
	
	public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            RefreshCD();
            RefreshView();
            
            
        }
    }
    //按钮按下的时候
    public void OnGetClick()
    {
        Module<NewRewardManager>.Instance.GetNewReward();
    }
    public void RefreshView()
    {
        Reward = Module<NewRewardManager>.Instance.Reward;
        Table.SetCellCount(NewRewardManager.BagCapacity);
        int total = Reward.Length;
        int add = 0;
        for (int i = 0; i < total; i++)
        {
            // Only entries of type 1 are shown, and add counts only filled cells, so items are
            // packed to the front. With three entries whose middle one is null and a capacity of
            // five, cells 0 and 1 hold items and cells 2 to 4 are cleared.
            if (Reward[i] == null || Reward[i].m_bType!=1) continue;
            SimpleItemCell cell = Table.GetCell(add++) as SimpleItemCell;
            PackObject equip = Module<PackObjManager>.Instance.CreatePackObj((short)Reward[i].m_nID, (byte)Reward[i].m_nVal);
            if (cell) cell.Reset(equip);
        }
        while (add < NewRewardManager.BagCapacity)
        {
            SimpleItemCell cell = Table.GetCell(add++) as SimpleItemCell;
            cell.Reset(null);
        }
    }
    public void RefreshCD()
    {
        _toTime = Module<NewRewardManager>.Instance.CoolDownTime;
    }
    //按钮事件
    void Update()
    {
        if (Button != null)
        {
            float time = Time.realtimeSinceStartup;
            if (time < (float)_toTime)
            {
                if (Button.enabled) Disable.EnableButton(false);
                // Remaining seconds are truncated: an end time of 100 at 37.6 seconds shows 62.
                LabelGetReward.text = WelnoRio.Time2String((int)(_toTime - time));
            }
            else
            {
                if (Button.enabled == false) Disable.EnableButton(true);
                LabelGetReward.text = Localization.GetString(ButtonText);
            }

        }

    }

    
   
    public void HideUI()
    {
        MainUI.Instance.ShowUIBlock(this.gameObject.name, false);
    }
    
}
