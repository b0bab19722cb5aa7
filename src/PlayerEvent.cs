/*
 * Shows another player's figure on the dungeon map. CreateAppearance reads the player's
 * SimpleRoleBase from the linked event, looks up base data and the name, and builds the rank-based
 * model, an invisible prefab, or an empty animated placeholder before setting up the name bar.
 * Refresh sends move type 3 to a forced node and other moves to a route queue; Update consumes
 * them whenever the figure has stood still longer than interval. PostActivate only stores a
 * Success or Fail handler, and Update runs that handler once the dungeon checker stands still.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.ArmyRankModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.DungeonModule;
using Assets.GameLogic.GameModules.Worldmap;
using CProto;
using UnityEngine;

public class PlayerEvent : TraverseEvent
{
	#region Fields

	private delegate void ResultHandler();
		
	public GameObject disappEff;
	
	private MotionControl _motionControl;
	private CharacterBarHUD _barControl;

	private float _standTime;
	private RoleBaseParam _roleBase;
	private SimpleRoleBase _roleDyn;
	private string _name;

	/// <summary>
	/// Zero means no forced move is pending.
	/// </summary>
	private int _forcedNodeId;			// node id of forcast move
	
	/// <summary>
	/// Holds a single pending handler; a later PostActivate replaces it if it has not run yet.
	/// </summary>
	private ResultHandler _resultHandlerCb;

	public float moveSpeed = 10f;
	public float interval = 0.5f;
	
	private Queue<int> _routeSequence = new Queue<int>();

	#endregion

	#region Methods

	#region MonoBehaviour

	void Awake()
	{
		_motionControl = gameObject.GetComponent<MotionControl>();
		_barControl = gameObject.GetComponent<CharacterBarHUD>();
	}

	void Start()
	{
		PostTouch();
	}

	void Update()
	{
		var dungeonMod = Module<DungeonModule>.Instance;
		if (dungeonMod != null)
		{
			var diff = Time.realtimeSinceStartup - _standTime;
			var chaser = dungeonMod.Checker;
			if (!_motionControl.IsMoving() && diff > interval)
			{
				LinkNode target = null;
				if (_forcedNodeId != 0)
				{
					// A forced move waits until the checker stands still, then moves at a thousand
					// times moveSpeed and drops every queued route node, so the forced node
					// replaces the route.
					if (chaser.Standstill())
					{
						target = dungeonMod.State.GetLinkNode(_forcedNodeId);
						if (target != null)
						{
							_motionControl.MoveTo(target.transform.position, moveSpeed * 1000, true);
							_linkEvent.Gizmo.ResetRolling();
						}
						// Cleared even when the node is not found, so an unknown forced id is not
						// retried.
						_forcedNodeId = 0;
						_routeSequence.Clear();
					}
				}
				else 
				{
					if (_routeSequence.Count > 0)
					{
						target = dungeonMod.State.GetLinkNode(_routeSequence.Dequeue());
						if (target != null)
						{
							_motionControl.MoveTo(target.transform.position, moveSpeed, true);
						}
					}
				}

				// The handler runs only when this figure is idle past the interval and the checker
				// stands still, and it is cleared after one call.
				if (_resultHandlerCb != null && chaser.Standstill())
				{
					_resultHandlerCb();
					_resultHandlerCb = null;
				}
			}
		}
	}
	
	#endregion

	#region Properties

	public SimpleRoleBase RoleDyn
	{
		get { return _roleDyn; }
	}

	#endregion

	#region Events
	
	public override void Forcast()
	{
	}

	public override void Touch()
	{
		AudioManager.Instance.PlayEffect("E18", false, 1f, 1f);
		_widgetAnimation.DoAction(enableAnimName, true, true);
		_gizmoAnimation.DoAction(enableAnimName, true, false);
	}

	public override void PostTouch()
	{
		_widgetAnimation.DoAction(normalAnimName, true, true);
		_gizmoAnimation.DoAction(normalAnimName, true, false);
	}

	public override void Activate()
	{
	}

	public override void PostActivate(CMD_MAPEVENT_RESULTSC result)
	{
		_widgetAnimation.DoAction(activateAnimName, false, true);
		_gizmoAnimation.DoAction(activateAnimName, false, true);

		if (result.m_bResult == (byte)MapEventResultStatus.MER_DEFEAT)
		{
			// Defeat stores the current node's battle scene for the battle state that Fail pushes
			// later; results other than success or defeat leave no handler.
			Module<DungeonModule>.Instance.State.Suspend();
			Module<WorldmapModule>.Instance.BattleScene = Module<DungeonModule>.Instance.State.Current.BattleScene;
			_resultHandlerCb = new ResultHandler(Fail);
		}
		else if (result.m_bResult == (byte)MapEventResultStatus.MER_SUCCESS)
		{
			_resultHandlerCb = new ResultHandler(Success);
		}
	}
	
	public override void Refresh(MapEventUpdate update)
	{
		if ((update.m_cType & (byte)UpdateType.UT_MOVE) != 0)
		{
			if (update.m_dwMoveType == 3) // forecast move
			{
				// Only the latest forced node is kept, and the route queued before it is discarded
				// when the forced move runs.
				_forcedNodeId = _linkEvent.NodeId;
			}
			else
			{
				_routeSequence.Enqueue(_linkEvent.NodeId);
			}
		}
		
		if ((update.m_cType & (byte)UpdateType.UT_HP) != 0)
		{
			SetHp((int)_linkEvent.Param0, (int)_linkEvent.Param1);
		}
	}
	
	#endregion
	
	protected void Begin()
	{
		PostTouch();
	}

	protected override Transform CreateAppearance(Transform parent, bool isWidget)
	{
		// ExtraInfo must hold a SimpleRoleBase or null; the name bytes are decoded as UTF-8.
		_roleDyn = (SimpleRoleBase)_linkEvent.ExtraInfo;
		if(_roleDyn != null)
		{
			_roleBase = Module<CharacterManager>.Instance.GetPlayerData((short)_roleDyn.m_dwBaseID);
			_name = System.Text.Encoding.UTF8.GetString(_roleDyn.m_szName);
		}
		
		Transform appearance = null;
		// Without base data nothing is built and null is returned.
		if (_roleBase != null)
		{
			GameObject obj = null;

			if (_linkEvent.Visible)
			{
				if (!String.IsNullOrEmpty(_roleBase.appearance))
				{
					var res = Module<ArmyRankMod>.Instance.GetRankAppearancePath(_roleDyn.m_cArmyRank, _roleBase);

					obj = Module<CharacterManager>.Instance.CreatePureAppearance(
						parent, res, false, _roleDyn.m_bMiracleWingID);
					if (obj != null)
					{
						appearance = obj.transform;

						// The wing is searched from this component's game object, not from the new
						// appearance, by the child name "v_chibang".
						var miracleWing = WelnoRio.GetChildRecursively(this.gameObject, "v_chibang");
						if (miracleWing != null)
						{
							ChangeMiralceRenderQueue(miracleWing);
						}
					}
				}
			}
			else
			{
				// Invisible players get the shared invisible prefab at the parent's origin; the
				// bar is still set up for it because visible stays true.
				var prefab = PrefabCache.Instance.Load("Prefabs/Players/invisible");
				obj = Instantiate(prefab) as GameObject;
				if (obj != null)
				{
					obj.name = "Appearance";
					appearance = obj.transform;
					appearance.parent = parent;
					appearance.localPosition = Vector3.zero;
					appearance.localRotation = Quaternion.identity;
				}
			}
			
			bool visible = true;
			if (appearance == null)
			{
				obj = new GameObject("Appearance");
				obj.AddComponent<Animation>();
				appearance = obj.transform;
				visible = false;
			}

			if (appearance != null && isWidget)
			{
				appearance.gameObject.UnlitMaterial();
				_motionControl.actions = appearance.animation;
				if (visible)
				{
					_barControl.Initalize();
					var barCtrl = _barControl.CharacterBar.GetComponent<CharacterBarManager>();
					barCtrl.BaseData = _roleDyn;
					_barControl.Name = _name;
					_barControl.ShowBar(true);
					_barControl.ShowName(true);
					_barControl.ShowMP(false);
					_barControl.ShowPvpBar(false);
					// The HP part follows the dungeon module's ShowPlayerHP setting.
					_barControl.ShowHP(Module<DungeonModule>.Instance.ShowPlayerHP);
				}
			}
		}

		return appearance;
	}

	private void ChangeMiralceRenderQueue(Transform root)
	{
		var renderers = root.GetComponentsInChildren<Renderer>(true);
		foreach (var r in renderers)
		{
			r.material.renderQueue = 3107;  // miracle wing's renderQueue
		}
	}

	private void OnMotionBegan()
	{
		// Mirrors motion on the gizmo: the move clip plays while moving, and the stop clip plays
		// when motion ends, which also restarts the stand timer.
		_gizmoAnimation.DoAction(_motionControl.move, true, true);
	}

	private void OnMotionEnded(bool reached)
	{
		_gizmoAnimation.DoAction(_motionControl.stop, true, true);
		_standTime = Time.realtimeSinceStartup;
	}

	private void Success()
	{
		var dungeonMod = Module<DungeonModule>.Instance;
		// Plays disappEff at the current dungeon node and at the gizmo, then shows the streak UI
		// and the PvP HUD for this player's name.
		StartEffect(dungeonMod.State.Current.transform, disappEff);
		StartEffect(_linkEvent.Gizmo.transform, disappEff);
		
		UIStreakControl.Instance.Show(true);

		Module<DungeonModule>.Instance.Checker.ShowPvPHud(_name);
	}
	
	private void Fail()
	{
		StateManager.Instance.PushState("BattleState");
	}
	
	private void SetHp(int curHp, int maxHp)
	{
		int startHp = 1;
		int endHp = 1;
		// A maxHp of 0 shows a 1/1 bar; otherwise curHp is used as it is, e.g. 450 of 900.
		if (maxHp != 0)
		{
			startHp = maxHp;
			endHp = curHp;
		}

		_barControl.MaxHP = startHp;
		_barControl.CurHP = endHp;
	}

	#endregion
}
