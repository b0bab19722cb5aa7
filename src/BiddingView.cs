/*
 * A two-tab bidding window. The first tab lists PVP maps from the world map module; the second
 * shows the bidding rules. Both states start hidden. Each time the window opens it goes to the
 * rules tab, and SwitchTwoCheck highlights the tab that matches the shown state.
 */
#region Using
using System.Collections.Generic;
using UnityEngine;
using Assets.GameLogic.GameModules.Worldmap;
#endregion

public class BiddingView : MonoBehaviour
{
    public GameObject State1;

    public GameObject State2;

    private bool _isState1;

    public BiddingList List;

    public UISprite CheckBg1;

    public UISprite CheckBg2;

    public UILabel RuleLabel;

    private void Start()
    {
        State1.SetActiveRecursively(false);
        State2.SetActiveRecursively(false);
    }

    private void Update()
    {
    }

    public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            // Every open lands on the rules tab. The map list is only built when SwitchState1 is
            // called.
            SwitchState2();
        }
    }

    public void SwitchState1()
    {
        SwitchTwoCheck(1);
        State1.SetActiveRecursively(true);
        State2.SetActiveRecursively(false);
        RefreshList();
    }

    public void SwitchState2()
    {
        SwitchTwoCheck(2);
        State1.SetActiveRecursively(false);
        State2.SetActiveRecursively(true);
        DisplayerRule();
    }

    private void DisplayerRule()
    {
        // The rules are eight localized lines, joined with newlines in order 1 to 8.
        RuleLabel.text = Localization.GetString("armygroup_bidding_rule1");
        RuleLabel.text = RuleLabel.text + "\n" + Localization.GetString("armygroup_bidding_rule2");
        RuleLabel.text = RuleLabel.text + "\n" + Localization.GetString("armygroup_bidding_rule3");
        RuleLabel.text = RuleLabel.text + "\n" + Localization.GetString("armygroup_bidding_rule4");
        RuleLabel.text = RuleLabel.text + "\n" + Localization.GetString("armygroup_bidding_rule5");
        RuleLabel.text = RuleLabel.text + "\n" + Localization.GetString("armygroup_bidding_rule6");
        RuleLabel.text = RuleLabel.text + "\n" + Localization.GetString("armygroup_bidding_rule7");
        RuleLabel.text = RuleLabel.text + "\n" + Localization.GetString("armygroup_bidding_rule8");
    }

    private void RefreshList()
    {
        // The list is read from the module at switch time, so it shows whatever the module holds
        // at that moment.
        List.InitialList(Assets.Core.Module<WorldmapModule>.Instance.ShowPvpMapInfos);
    }

    public void SwitchTwoCheck(int state)
    {
        // Values other than 1 or 2 leave both tab backgrounds unchanged.
        switch (state)
        {
        case 1:
            CheckBg1.spriteName = "autobattle_timehl";
            CheckBg2.spriteName = "autobattle_timenormal";
            break;
        case 2:
            CheckBg1.spriteName = "autobattle_timenormal";
            CheckBg2.spriteName = "autobattle_timehl";
            break;
        }
    }
}
