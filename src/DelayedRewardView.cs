/*
 * Lists delayed-reward activities and enables a free-claim button when any listed item can give a
 * reward. While the UI block is open it listens for the activity manager's list-change event, and
 * each refresh rebuilds the list from the manager's cached array and then rechecks the button.
 */
using UnityEngine;
using Assets;
using Assets.GameLogic;
using Assets.GameLogic.GameModules;
using Assets.Core;
using CProto;
using Assets.GameLogic.GameModules.ActivityModule;

public class DelayedRewardView : MonoBehaviour
{
	public static DelayedRewardView Instance;
	
	public DelayedRewardActivityList DelayedRewardList;
	public UIDisableButton FreeBtn;
	

	void Awake()
	{
		Instance = this;
	}

	void OnDestroy()
	{
		Instance = null;
	}

	public void OnUIToggle( UIBlock ui )
	{
		if ( ui.Opened )
		{
			Module<ActivityManager>.Instance.DelayedRewardActivityListChangeEvent += RefreshView;
			Module<ActivityManager>.Instance.RequestDelayedActivitiesList();
			// Refreshes at once from the cached array, so the view is filled before the requested
			// list comes back.
			RefreshView();
		}
		else
		{
			Module<ActivityManager>.Instance.DelayedRewardActivityListChangeEvent -= RefreshView;
		}
	}

	void Update()
	{

	}

	//-----------------------------------------
	void OnFreeClick()
	{
		Module<ActivityManager>.Instance.RequestDelayedReward( 0, false );
	}
	
	void RefreshFreeBtn()
	{
		if ( DelayedRewardList == null )
		{
			return;
		}

		DelayedRewardActivityItem[] items = DelayedRewardList.GetComponentsInChildren<DelayedRewardActivityItem>();
		bool can_show = false;
		if( items != null )
		{
			for ( int i = 0; i < items.Length; ++i )
			{
				if ( items[i].CanGetReward )
				{
					can_show = true;
					break;
				}
			}
		}
		
		// With no child items, or none whose CanGetReward is true, the button is disabled.
		FreeBtn.EnableButton( can_show, null );
	}

	public void RefreshView()
	{
		if ( DelayedRewardList != null )
		{
			ActivityRewardRecoveryInfo[] list = Module<ActivityManager>.Instance.DelayedRewardActivities;
			
			DelayedRewardList.InitialList( list );
			RefreshFreeBtn();
		}
	}
}
