/*
 * Queues icons that fly across the screen to a main-UI button and launches them one at a time.
 * AddIcon appends to the queue. Unless a scene is loading, Update counts down and launches the
 * head entry after 0.5s from an empty queue, then one every 0.3s. FlyIcon spawns a prefab under
 * the IconFlyinRoot object and points its position tween at the button that GetTargetObject picks.
 * That choice depends on the target kind and whether the main button controller is folded.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Core;
using Assets.GameLogic.GameModules.CharacterModule;

public class IconFlyin : MonoBehaviour
{
	public static IconFlyin Instance = null;

	public GameObject IconPrefab;
	public GameObject BagTarget;
	public GameObject TeamTarget;
	public GameObject CornerTarget;
	public GameObject compassTarget;
	public GameObject forgeTarget;
	public GameObject tacticsTarget;
	public GameObject flyingPrefab;
	public GameObject barrackTarget;
	public GameObject GiftTarget;
	public GameObject ActivityTarget;
	public GameObject ArenaTarget;
	public GameObject TattooTarget;
	public GameObject TrainningTarget;
	public GameObject FriendsTarget;
	public GameObject SignInTarget;
	public GameObject RoleTarget;
	public GameObject Miraclearget;
	public GameObject Babelarget;
	public GameObject LotteryTarget;
	
	/// <summary>
	/// FunctionView maps feature bit i to value 1+i, so reordering or inserting members changes
	/// which bit opens which function.
	/// </summary>
	public enum FlyTarget
	{
		// 这个排序也有很大关系//这个要跟下面的 fly-target保证一至
		Compass ,
		Bag ,	
		forge ,
		tactics,
		barrack,
		Gift,
		Activity,
		Arena,
		Tattoo,
		Team,
		Trainning,
		Assemble,
		Role,
		SignIn,
		Friends,
		Elite,
		Weixin,
		Exam,
		Rank,
		Salary,
		Welfare,
		Miracle,
		Babel,
		Inlay,
		Lottery,
		Corner,
		Album,
		FlyTargetCount,
		
	};
	
	/// <summary>
	/// One queued flight; bFlyParticle selects flyingPrefab instead of a sprite icon.
	/// </summary>
	private struct IconInfo
	{
		public string IconName;
		public FlyTarget Target;
		public bool bFlyParticle;
	};
	
	void Awake()
	{
		Instance = this;
	}
	
	/// <summary>
	/// Seconds left before the next queued icon launches.
	/// </summary>
	private float _lastFlyTime;
	
	private Camera _targetCamera;
	private Camera _iconCamera;
	private GameObject _iconRoot;
	
	private List<IconInfo> _icons = new List<IconInfo>();

	// Use this for initialization
	void Start ()
	{
		_iconRoot = GameObject.Find("IconFlyinRoot");
		
		// Every target is projected with the camera found for BagTarget's layer.
		_targetCamera = NGUITools.FindCameraForLayer(this.BagTarget.layer);
		_iconCamera = NGUITools.FindCameraForLayer(_iconRoot.layer);
		
		
	}
	
	void OnDestroy()
	{
		Instance = null;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// While loading, the countdown is frozen and no icon launches.
		if(SceneLoading.Instance.IsLoading())
		{
			return ;
		}
		if(_icons.Count > 0)
		{
			_lastFlyTime -= Time.deltaTime;
			// E.g. three icons added at once launch at about 0.5s, 0.8s and 1.1s.
			if(_lastFlyTime <  float.Epsilon)
			{
				_lastFlyTime = 0.3f;
				IconInfo info = _icons[0];
				// Remove finds the first equal entry, which is the one just read from index 0.
				_icons.Remove(info);
				FlyIcon(info);
			}
		}
	}
	
	private void FlyIcon(IconInfo icon)
	{
		if(!icon.bFlyParticle)
		{
			GameObject go = NGUITools.AddChild(_iconRoot, this.IconPrefab);
			go.GetComponent<UISprite>().spriteName = icon.IconName;
			
			var tweenPosition = go.GetComponent<TweenPosition>();
			var tweenScale = go.GetComponent<TweenScale>();
			
			// The icon starts from the tween's own from values.
			go.transform.localPosition = tweenPosition.from;
			go.transform.localScale = tweenScale.from;
			
			GameObject target = GetTargetObject(icon.Target);
			// The target's world position goes to screen space through the target camera, back to
			// world through the icon camera, then into the root's local space.
			var targetScreenPos = _targetCamera.WorldToScreenPoint(target.transform.position);
			var targetPos = _iconCamera.ScreenToWorldPoint(targetScreenPos);
			targetPos = _iconRoot.transform.InverseTransformPoint(targetPos);
			
			// Only x and y are replaced; the tween's z destination is kept.
			tweenPosition.to.x = targetPos.x;
			tweenPosition.to.y = targetPos.y;
			
			// Reset then Play(true) restarts the tween forward from its start.
			tweenPosition.Reset();
			tweenPosition.Play(true);
			
			tweenScale.Reset();
			tweenScale.Play(true);
		}
		else
		{
			// The particle path has no sprite or scale tween; only its position is animated.
			GameObject go = NGUITools.AddChild(_iconRoot, this.flyingPrefab);
			go.SetActiveRecursively(true);
			var tweenPosition = go.GetComponent<TweenPosition>();
			
			go.transform.localPosition = tweenPosition.from;
			
			GameObject target = GetTargetObject(icon.Target);
			var targetScreenPos = _targetCamera.WorldToScreenPoint(target.transform.position);
			var targetPos = _iconCamera.ScreenToWorldPoint(targetScreenPos);
			targetPos = _iconRoot.transform.InverseTransformPoint(targetPos);
			
			tweenPosition.to.x = targetPos.x;
			tweenPosition.to.y = targetPos.y;
			
			tweenPosition.Reset();
			tweenPosition.Play(true);
		}
	}
	
	private GameObject GetTargetObject(FlyTarget target)
	{
		// When folded, Bag, Team, Tattoo, Trainning, Friends and Role have no case and fly to
		// CornerTarget.
		if(MainUI.Instance.ButtonController.Folded)
		{
			switch(target)
			{
			case FlyTarget.Compass:
				return compassTarget;
			case FlyTarget.forge:
			case FlyTarget.Inlay:
				return forgeTarget;
			case FlyTarget.tactics:
				return this.tacticsTarget;
			case FlyTarget.barrack:
				return this.barrackTarget;
			case FlyTarget.Gift:
				return this.GiftTarget;
			case FlyTarget.Activity:
				return this.ActivityTarget;
			case FlyTarget.Arena:
				return this.ArenaTarget;
			case FlyTarget.Babel:
				return this.Babelarget;
			case FlyTarget.SignIn:
			case FlyTarget.Salary:
			case FlyTarget.Welfare:
				return this.SignInTarget;
			case FlyTarget.Miracle:
				return this.Miraclearget;
			case FlyTarget.Lottery:
				return this.LotteryTarget;
			default:
				return CornerTarget;
			}
		}
		// When unfolded, Salary and Welfare still share SignInTarget, and unlisted kinds such as
		// Elite go to CornerTarget.
		switch(target)
		{
		case FlyTarget.Bag:
			return this.BagTarget;
		case FlyTarget.Team:
			return this.TeamTarget;
		case FlyTarget.Compass:
			return compassTarget;
		case FlyTarget.forge:
		case FlyTarget.Inlay:
			return forgeTarget;
		case FlyTarget.tactics:
			return this.tacticsTarget;
		case FlyTarget.barrack:
			return this.barrackTarget;
		case FlyTarget.Gift:
			return this.GiftTarget;
		case FlyTarget.Activity:
			return this.ActivityTarget;
		case FlyTarget.Arena:
			return this.ArenaTarget;
		case FlyTarget.Tattoo:
			return this.TattooTarget;
		case FlyTarget.Trainning:
			return this.TrainningTarget;
		case FlyTarget.Friends:
			return this.FriendsTarget;
		case FlyTarget.SignIn:
			return this.SignInTarget;
		case FlyTarget.Role:
			return this.RoleTarget;
		case FlyTarget.Babel:
			return this.Babelarget;
		case FlyTarget.Salary:
		case FlyTarget.Welfare:
			return this.SignInTarget;
		case FlyTarget.Miracle:
			return this.Miraclearget;
		case FlyTarget.Lottery:
			return this.LotteryTarget;
		default:
			return CornerTarget;
			}
	}
	
	public void AddIcon(string iconName, FlyTarget target, bool bParticle = false)
	{
		// Only the first icon of an empty queue waits 0.5s; icons added later keep the running
		// countdown.
		if(_icons.Count == 0)
			_lastFlyTime = 0.5f;
		IconInfo info;
		info.IconName = iconName;
		info.Target = target;
		info.bFlyParticle = bParticle;
		_icons.Add(info);
	}
}
