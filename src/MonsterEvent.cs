/*
 * Runs a monster group on the dungeon map from first sight to battle. CreateAppearance loads the
 * group record by bind id and builds the character model, or an empty animated placeholder that
 * marks the monster invisible, then sets up the name and HP bar. Refresh queues route nodes from
 * server updates, and Update walks them one at a time once the monster has stood still longer than
 * interval. Activate and PostActivate wrap the server round trip: a success or defeat sets
 * _battleReady. Update then starts the battle once this monster and the dungeon checker have both
 * stopped and the activate animation has finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.ActivityModule;
using Assets.GameLogic.GameModules.ArmyRankModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.DataModule;
using Assets.GameLogic.GameModules.DungeonModule;
using Assets.GameLogic.GameModules.Worldmap;
using CProto;
using UnityEngine;

public class MonsterEvent : TraverseEvent
{
	#region Fields
	
	private MonsterGroupData _data;

	private MotionControl _motionControl;
	private CharacterBarHUD _barControl;
	private CharacterBarManager _barManager;
	/// <summary>
	/// Real time when the last move ended, set by OnMotionEnded; Update waits interval seconds
	/// after it before taking the next queued node.
	/// </summary>
	private float _standTime;

	/// <summary>
	/// Set by Forcast and cleared by Activate; while set, moves pass false as MoveTo's third
	/// argument, and shape 0 monsters keep turning toward the checker.
	/// </summary>
	private bool _alert;
	/// <summary>
	/// Set by a success or defeat result; BeginBattle clears it so the battle state is pushed only
	/// once.
	/// </summary>
	private bool _battleReady;
	
	/// <summary>
	/// Node ids from move updates, taken first in, first out by Update.
	/// </summary>
	private Queue<int> _routeSequence = new Queue<int>();
	
	private int _gangId;
	
	public float moveSpeed = 10f;
	public float interval = 0.5f;
	/// <summary>
	/// Becomes false when the placeholder appearance is used; bar setup and SetHp are skipped then.
	/// </summary>
	private bool _visible = true;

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
		var move = "walk";
		// Falls back to "run" when the widget has no "walk" clip and to "ready" when it has no
		// "stand"; the stand clip chosen also becomes normalAnimName, so PostTouch idles on it.
		var clip = _widgetAnimation[move];
		if (clip == null)
		{
			move = "run";
		}

		_motionControl.move = move;

		var stand = "stand";
		clip = _widgetAnimation[stand];
		if (clip == null)
		{
			stand = "ready";
		}

		_motionControl.stop = stand;
		normalAnimName = stand;

		if (_data.shape == 1)
		{
			// can't move
			var controller = GetComponent<CharacterController>();
			// Shape 1 monsters are frozen only when a CharacterController is present.
			if (controller != null)
			{
				_motionControl.enabled = false;
				controller.enabled = false;
			}
		}

		PostTouch();
	}

	void Update()
	{
		var dungeonMod = Module<DungeonModule>.Instance;
		if (dungeonMod != null)
		{
			var diff = Time.realtimeSinceStartup - _standTime;
			if (_routeSequence.Count > 0 && !_motionControl.IsMoving() && diff > interval)
			{
				// The node is dequeued even when GetLinkNode returns null, so an unknown node is
				// dropped and not retried.
				var target = dungeonMod.State.GetLinkNode(_routeSequence.Dequeue());
				if (target != null)
				{
					_motionControl.MoveTo(target.transform.position, moveSpeed, !_alert);
				}
			}

			if (_alert)
			{
				if (_data.shape == 0)
				{
					var check = dungeonMod.Checker.transform;
					var oppo = check.position - transform.position;
					// Zeroing y keeps the turn on the horizontal plane.
					oppo.y = 0;
					transform.localRotation = Quaternion.LookRotation(oppo);
				}
			}
			else if (_battleReady)
			{
				var chaser = dungeonMod.Checker.transform;
				var chaserMotion = chaser.GetComponent<MotionControl>();
				if (!chaserMotion.IsMoving() && !_motionControl.IsMoving() && 
					!_widgetAnimation.IsPlaying(activateAnimName))
				{
					BeginBattle();
				}
			}
		}
	}
	
	#endregion
	
	#region Events
	
	public override void Forcast()
	{
		_alert = true;
	}
	
	public override void Touch()
	{
		string data = string.Empty;
		if (_data != null)
		{
			data = _data.name;
		}

		// Reports the touch with the group's name, or with an empty string when no record was
		// loaded.
		SpyBehavior.PostBehavior("MonsterEvt", data, string.Empty);

		AudioManager.Instance.PlayEffect("E18", false, 1f, 1f);
		_widgetAnimation.DoAction(enableAnimName, true, true);
		_gizmoAnimation.DoAction(enableAnimName, true, false);
	}

	public override void PostTouch()
	{
		_widgetAnimation.DoAction(normalAnimName, true, true);
		_gizmoAnimation.DoAction(normalAnimName, true, false);
	}

	// network connection established to commit an event activation
	public override void Activate()
	{
		// Driving stops for the duration of the wait; PostActivate resumes it with Liberalize
		// before it looks at the outcome.
		Module<DungeonModule>.Instance.State.StopDrive();
		_alert = false;
		_widgetAnimation.DoAction(activateAnimName, false, true);
		_gizmoAnimation.DoAction(activateAnimName, false, true);
		UIMsgCenter.WaitForNetMsg(13019, 2.0f, 60f);		// notification event status changed asynchronously
	}

	public override void PostActivate(CMD_MAPEVENT_RESULTSC result)
	{
		Module<DungeonModule>.Instance.State.Liberalize();
		if (result.m_bResult == (byte)MapEventResultStatus.MER_SUCCESS ||
			result.m_bResult == (byte)MapEventResultStatus.MER_DEFEAT)
		{
			_battleReady = true;
			// HP offset and max HP are stored on the linked event, and CreateAppearance and
			// Refresh pass them to SetHp from there.
			_linkEvent.Param0 = result.m_monsterEventResult.m_dwHpOffset;
			_linkEvent.Param1 = result.m_monsterEventResult.m_dwMaxHp;
			Module<DungeonModule>.Instance.State.Suspend();
		}
		else if (result.m_bResult == (byte)MapEventResultStatus.MER_MONSTERDROUTED)
		{
			// Routed and occupied results show notices only for shape 1 monsters; other shapes
			// ignore them.
			if (_data.shape == 1)
			{
				Module<DungeonModule>.Instance.State.Ground(); // notify deploy invalid
				var content = Localization.GetString("event_monster_facility_ready");
				UIMsgCenter.Notify(content, false);
			}
		}
		else if (result.m_bResult == (byte)MapEventResultStatus.MER_MONSTEROCCUPIED)
		{
			if (_data.shape == 1)
			{
				var content = Localization.GetString("event_monster_facility_owned");
				UIMsgCenter.Notify(content, false);
			}
		}
	}
	
	public override void Settle()
	{
		var result = _linkEvent.LastResult;
		if (result != null && result.m_bResult == (byte)MapEventResultStatus.MER_SUCCESS)
		{
			// The army rank hook fires only for a successful result inside an army rank dungeon;
			// the activity hook runs on every settle when that module exists.
			if(Module<DungeonModule>.Instance.DungeonType == DungeonType.ArmyRankDungeon)
            {
                Module<ArmyRankMod>.Instance.OnArmyRankTestSucess();
            }
		}

        if (Module<ActivityManager>.Instance != null)
		    Module<ActivityManager>.Instance.OnMonsterEventDispose();
		
	}
	
	public override void Refresh(MapEventUpdate update)
	{
		// m_cType is a bit mask, and a resurgence bit skips all other bits; for example, a mask
		// with both resurgence and HP set only calls MakeCarrier.
		if ((update.m_cType & (byte)UpdateType.UT_RESURGENCE) != 0)
		{
			_linkEvent.MakeCarrier();
		}
		else
		{
			if ((update.m_cType & (byte)UpdateType.UT_MOVE) != 0)
			{
				// The current NodeId is queued rather than moved to at once, so several quick
				// moves are walked in order.
				_routeSequence.Enqueue(_linkEvent.NodeId);
			}
			
			if ((update.m_cType & (byte)UpdateType.UT_HP) != 0)
			{
				SetHp((int)_linkEvent.Param0, (int)_linkEvent.Param1);
			}

			if ((update.m_cType & (byte)UpdateType.UT_GANG) != 0)
			{
				_gangId = (int)_linkEvent.ExtraInfo;
				ShowGangInfo();
			}
		}
	}
	
	public override void Purge()
	{
		// Cancels the same wait Activate started and clears the boss name that CreateAppearance
		// set.
		UIMsgCenter.CancelWaitForNetMsg(13019);

		if (_data.type == 2 /*boss*/)
		{
			BossInfo.SetBossName(string.Empty);
		}
	}
	
	#endregion

	protected void Begin()
	{
		var result = _linkEvent.LastResult;
		if (result != null && result.m_bResult == (byte)MapEventResultStatus.MER_SUCCESS)
		{
			// After a won encounter only shape 0 monsters are hidden; other shapes stay in place.
			if (_data.shape == 0)
			{
				gameObject.SetActiveRecursively(false);
			}
		}
		else
		{
			PostTouch();
		}
	}

	protected override Transform CreateAppearance(Transform parent, bool isWidget)
	{
		// The gang id is read before the bar is set up, so ShowGangInfo inside CreateAppearance
		// already has it.
		_gangId = (int)_linkEvent.ExtraInfo;

		Transform appearance = null;
		
		_data = Module<MonsterGroupMgr>.Instance.GetMonsterGroupData((short)_linkEvent.BindId);
		if (_data != null)
		{
			GameObject obj = null;
			if (!String.IsNullOrEmpty(_data.resPath))
			{
				obj = Module<CharacterManager>.Instance.CreatePureAppearance(parent, _data.resPath, true, 0);
				if (obj != null)
				{
					appearance = obj.transform;
				}
			}

			// A missing resPath or a failed model build gives an empty object with an Animation
			// component, so _motionControl still has actions.
			if (appearance == null)
			{
				obj = new GameObject("Appearance");
				obj.AddComponent<Animation>();
				appearance = obj.transform;
				_visible = false;
			}
			
			if (appearance != null && isWidget)
			{
				appearance.gameObject.UnlitMaterial();
				_motionControl.actions = appearance.animation;
				if (_visible)
				{
					_barControl.Initalize();
					_barControl.Name = _data.name;
					_barControl.ShowName(true);
					_barControl.ShowMP(false);
					_barControl.ShowHP(false);
					_barControl.ShowPvpBar(false);
					// Colour index is roleType minus one, e.g. roleType 3 uses index 2; bosses
					// switch to index 4 below.
					_barControl.NameColor = GameDefines.QualityTextColor(_data.roleType - 1);

					_barManager = _barControl.CharacterBar.GetComponent<CharacterBarManager>();
					_barManager.RefreshMonsterAR(_data.rank);

					if (_data.type == 2) // boss
					{
						_barControl.ShowHP(true);
						_barControl.NameColor = GameDefines.QualityTextColor(4);

						BossInfo.SetBossName(_data.name);
					}

					ShowGangInfo();
					SetHp((int)_linkEvent.Param0, (int)_linkEvent.Param1);
				}
			}
		}

		return appearance;
	}

	private void OnMotionEnded(bool reached)
	{
		// Restarts the stand timer; with a battle pending it plays the activate animation, which
		// Update waits on before calling BeginBattle.
		_standTime = Time.realtimeSinceStartup;
		if (_battleReady)
		{
			_widgetAnimation.DoAction(activateAnimName, false, false);
		}
	}
	
	private void BeginBattle()
	{
		_battleReady = false;
		
		string scene = null;
		// The group's own scene is used first; otherwise the battle scene of the node the event
		// stands on.
		if (!String.IsNullOrEmpty(_data.scene))
		{
			scene = _data.scene;
		}
		else
		{
			var node = Module<DungeonModule>.Instance.State.GetLinkNode(_linkEvent.NodeId);
			scene = node.BattleScene;
		}
		Module<WorldmapModule>.Instance.BattleScene = scene;
		StateManager.Instance.PushState("BattleState");
	}
	
	private void SetHp(int hpOffset, int maxHp)
	{
		// Only visible boss groups show HP.
		if (!_visible || _data.type != 2)
		{
		    return;
		}

		int startHp = 1;
		int endHp = 1;
		// A zero offset leaves a full 1/1 bar; an offset of 300 with maxHp 1000 gives max 1000 and
		// current 700.
		if (hpOffset != 0) // fighting now.
		{
			startHp = maxHp;
			endHp = maxHp - hpOffset;
		}

		_barControl.MaxHP = startHp;
		_barControl.CurHP = endHp;

		if (_data.type == 2)	// boss
		{
			BossInfo.SetBossHP(endHp, startHp);
		}
	}

	private void ShowGangInfo()
	{
		// The bar manager is set only for visible monsters in CreateAppearance, so nothing happens
		// before that; a gang id of 0 hides the sign.
		if (_barManager != null)
		{
			if (_gangId != 0)
			{
				_barManager.UpdateAGSign(_gangId);
				_barManager.ShowAGSign(true);
			}
			else
			{
				_barManager.ShowAGSign(false);
			}
		}
	}
	
	#endregion
}
