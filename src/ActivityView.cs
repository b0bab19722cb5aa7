/*
 * Shows the activity list panel and keeps it in step with ActivityManager while the panel is open.
 * OnUIToggle subscribes to the manager's events when the panel opens and unsubscribes when it
 * closes. State-change events pass through ActivityStateChange, which filters the activities
 * before handing them to ActList. Enter requests go either to a boss settle query or to the
 * BabelUI block. The delayed-reward button is hidden on every open and is then set from the
 * manager when its delayed-activity list event fires.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.GameLogic.GameModules.ActivityModule;
using Assets.Core;
using Assets.GameLogic.GameModules.CharacterModule;
using CProto;

public class ActivityView : MonoBehaviour
{
    public ActivityList ActList;

    /// <summary>
    /// Set in Awake, so it refers to the most recently awoken view.
    /// </summary>
    public static ActivityView Instance;
    public GameObject DelayedRewardBtn;

    // Use this for initialization
    void Awake()
    {
        Instance = this;
    }

    public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            // Subscriptions exist only while the panel is open, so closed panels receive no
            // manager events.
            Module<ActivityManager>.Instance._activityStateChange += new ActivityManager.ActivityStateChange(ActivityStateChange);
            Module<ActivityManager>.Instance._enteredActivity += new ActivityManager.enteredActivity(OnEnterAct);
            Module<ActivityManager>.Instance._requestEnterActivity += new ActivityManager.requestEnterActivity(OnRequestEnterAct);

            // Fills the list straight away from the manager's current data rather than waiting for
            // the next state change.
            List<STActivityInfo> list = Module<ActivityManager>.Instance.GetActInfo();
            ActivityStateChange(list);

            // The handler is attached before the request is sent, so the list event can reach
            // RefreshDelayedRewardBtn.
            Module<ActivityManager>.Instance.OnRequestDelayedRewardActivityListEvent += RefreshDelayedRewardBtn;
            Module<ActivityManager>.Instance.RequestDelayedActivitiesList();
            DelayedRewardBtn.SetActive(false);
        }
        else
        {
            // Removing a freshly built delegate works because delegates compare equal when their
            // target and method match, so this undoes the subscription made on open.
            Module<ActivityManager>.Instance._activityStateChange -= new ActivityManager.ActivityStateChange(ActivityStateChange);
            Module<ActivityManager>.Instance._enteredActivity -= new ActivityManager.enteredActivity(OnEnterAct);
            Module<ActivityManager>.Instance._requestEnterActivity -= new ActivityManager.requestEnterActivity(OnRequestEnterAct);
            ActList.ResetRewardCount(0);
            Module<ActivityManager>.Instance.OnRequestDelayedRewardActivityListEvent -= RefreshDelayedRewardBtn;
        }
    }
    public void OnRequestEnterAct(STActivityInfo actInfo)
    {
        // A closed activity, or one with start state 2, triggers a settle query. "gangboss" uses
        // the gang boss query, and every other query string, "babel" included, uses the world boss
        // query with the activity's base id. Open activities other than "babel" do nothing here.
        if (!actInfo.bOpen || actInfo.nStartState == 2)
        {
            if (actInfo.queryString == "gangboss")
            {
                Module<ActivityManager>.Instance.QueryGangBossSettle();
            }
            else
            {
                Module<ActivityManager>.Instance.QueryWorldBossSettle((int)actInfo.nBaseId);
            }
        }
        else if (actInfo.queryString == "babel")
        {
            uint lv = Module<CharacterManager>.Instance.MasterPlayer().GetAttribute(CONSTANT.LIFEATT_LEVEL);
            // Both bounds are inclusive. With minLevel 30 and maxLevel 60, levels 30 and 60 open
            // BabelUI, but level 61 does nothing.
            if (lv >= actInfo.minLevel && lv <= actInfo.maxLevel)
            {
                MainUI.Instance.ToggleUIBlock("BabelUI");
            }
        }
    }

    public void ActivityStateChange(List<STActivityInfo> actInfoData)
    {
        List<STActivityInfo> retList = new List<STActivityInfo>();
        // In DefaultAll mode, only entries with an empty query string or one of the three listed
        // strings are kept. In any other mode, only all-day entries are kept, whatever their query
        // string.
        if (Module<ActivityManager>.Instance.openActivityType == ActivityManager.OpenActivityType.DefaultAll)
        {
            foreach (var item in actInfoData)
            {
                if (item.queryString == string.Empty || item.queryString == "gangboss" || item.queryString == "gangbattleshow" || item.queryString == "babel")
                {
                    retList.Add(item);
                }
            }
        }
        else
        {
            foreach (var item in actInfoData)
            {
                if (item.bAllDay)
                {
                    retList.Add(item);
                }
            }
        }

        ActList.InitialList(retList);
    }

    public void OnEnterAct()
    {
        // Toggles the Activity block only while this view's object is active.
        if (gameObject.active)
        {
            MainUI.Instance.ToggleUIBlock("Activity");
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Passes the list to ActList unchanged, skipping the filter in ActivityStateChange.
    /// </summary>
    public void RefreshList(List<STActivityInfo> list)
    {
        ActList.InitialList(list);
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnDelayedRewardClick()
    {
        MainUI.Instance.ShowUIBlock("ActivityDelayedReward", true);
    }

    /// <summary>
    /// The button's visibility follows the manager's availability check each time the list event
    /// fires.
    /// </summary>
    void RefreshDelayedRewardBtn()
    {
        bool available = Module<ActivityManager>.Instance.DelayedRewardActivityAvailable();
        DelayedRewardBtn.SetActive(available);
    }

}
