/*
 * Points a quest compass toward the quest the player should follow, using a local quest list in
 * which quests whose target map is the current map come first, each group in ascending Priority.
 * Each frame, Update either shows a main-city building icon or turns the compass toward a dungeon
 * link event, and a click starts navigation or offers a rewarp. Quest-list and warp events feed
 * UpdateQuestList and UpdateQuestMap, which both end in ReorderQuestList, and that in turn starts
 * or stops the frame's flashing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

using Assets.Core;
using Assets.Core.DataManager;
using Assets.Core.Helper;

using Assets.GameLogic.GameModules.QuestModule;
using Assets.GameLogic.GameModules.Worldmap;
using Assets.GameLogic.GameModules.DungeonModule;
using Assets.GameLogic.GameModules.MainCityModule;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.TeachingModule;


public class QuickQuestController : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it refers to the most recently awakened instance.
	/// </summary>
	public static QuickQuestController Instance;
	
	public UISprite frame;
	public UISprite compass;
		
	public AnimationCurve shake;
	public float shakeAmp;
	public float shakeFreq;
	
	/// <summary>
	/// Seconds of realtimeSinceStartup that must pass between two handled clicks.
	/// </summary>
	public float cdInterval = 1f; // 防止连点
	
	#region private data
	
	private bool _flash;					// 是否闪烁
	/// <summary>
	/// Frame sprite suffix; the coroutine moves it between 1 and 4 in steps of _flashDirection.
	/// </summary>
	private int _flashIndex;
	private int _flashDirection = 1;		// 1为加，-1为减
	
	private TweenRotation _tweenRotation;
	/// <summary>
	/// Last target rotation handed to the tween; Update compares each new target with it to choose
	/// between restarting the tween and jittering in place.
	/// </summary>
	private Quaternion _currentRotation = Quaternion.identity;
	
	/// <summary>
	/// ReorderQuestList splits quests by this id, and while it is 0 no reordering happens.
	/// </summary>
	private uint _currentQuestMap;		 	// 当前所在地图ID
	/// <summary>
	/// Delegates are kept in fields so that the same instances can later be removed from the events
	/// they were added to.
	/// </summary>
	private WarpHandle _warpHandler;
	private QuestManager.UpdateQuestEventHandler _updateQuestHandler;
	private MainUI.PopedUI _popedUIEvent;
	private MainButtonController.FinishOpenFunction _FinishEvent;
	
	/// <summary>
	/// Ordered quest list: index 0 is the fallback current quest, and OnClick may remove entries
	/// from its front.
	/// </summary>
	private List<Quest> _currentQuestList = new List<Quest>();
	
	private float _lastClick;
	
	#endregion
	
	#region mono function
	
	private void Awake(){
	/// 给表达式变量赋初值
		Instance = this;
		
	/// 增加回调
		WorldmapModule worldmapMgr = Module<WorldmapModule>.Instance;
		if(worldmapMgr != null)
		{	
			// If a module is absent at this point, its handler field stays null, and adding or
			// removing a null delegate leaves an event unchanged.
			_warpHandler = UpdateQuestMap;
		}
		
		QuestModule questModule = Module<QuestModule>.Instance;
		if(questModule != null)
		{
			_updateQuestHandler = UpdateQuestList;
		}
		
		// Update uses this tween without a null check, so the compass object needs a
		// TweenRotation.
		_tweenRotation = compass.GetComponent<TweenRotation>();
	}
	
	private void Start()
	{
		/// 如果在界面打开或关闭时，需要搜索按钮时，加上回调
		_popedUIEvent = OnUIPoped;
		// Both events are routed to OnUIPoped; the stored delegates are the ones OnDestroy
		// removes.
		MainUI.Instance.PopedUIEvent += _popedUIEvent;
		
		_FinishEvent = OnUIPoped;
		MainButtonController.Instance.FinishEvent += _FinishEvent;
	}
	
	private void OnEnable()
	{
	/// 事件回调不一定要在初始化时加进去
		WorldmapModule worldmapMgr = Module<WorldmapModule>.Instance;
		if(worldmapMgr != null)
		{
			// Handlers are added on every enable and removed on every disable, so there is one
			// subscription for each enabled period.
			worldmapMgr.warpHandle += this._warpHandler;
			
			SceneMap currentMap = worldmapMgr.CurrentMap;
			if(currentMap != null)
			{
				// The map id is read before the list is rebuilt below, because ReorderQuestList
				// groups quests against it.
				this._currentQuestMap = currentMap.Id;
			}
		}
		
		QuestModule questModule = Module<QuestModule>.Instance;
		if(questModule != null)
		{
			questModule.QuestMgr.updateQuestEvent += this._updateQuestHandler;
			
			UpdateQuestList();
		}
	}
	
	private void OnDisable()
	{
		// Stops the flash coroutine and resets the frame to btn_quest1 while the object is hidden.
		FlashBG(false);
		
		QuestModule questModule = Module<QuestModule>.Instance;
		if(questModule != null)
		{
			questModule.QuestMgr.updateQuestEvent -= this._updateQuestHandler;
		}
		
		WorldmapModule worldmapMgr = Module<WorldmapModule>.Instance;
		if(worldmapMgr != null)
		{
			worldmapMgr.warpHandle -= this._warpHandler;
		}
	}
	
	/// 如果在mono list下，那么不需要。否则，需要归位指针
	private void OnDestroy()
	{
		Instance = null;
		
		/// 事件回调必须要减掉，否则既是被销毁，也一直占着事件
		QuestModule questModule = Module<QuestModule>.Instance;
		if(questModule != null)
		{
			questModule.QuestMgr.updateQuestEvent -= this._updateQuestHandler;
			if(MainUI.Instance != null)
				MainUI.Instance.PopedUIEvent -= this._popedUIEvent;
			if(MainButtonController.Instance != null)
				MainButtonController.Instance.FinishEvent -= this._FinishEvent;
		}
	}
	
	private void Update()
	{
		Quest currentQuest = CurrentQuest;
		if(currentQuest == null) return;
		
		WorldmapModule worldmapModule = Module<WorldmapModule>.Instance;		
		if(worldmapModule == null) return;

		QuestData data = currentQuest.QuestDataObject;
		
		// In the main city, Accomplish 1 shows the supply building's icon, 0 shows the submit
		// building's icon, and 2 shows the submit building's icon or, when the quest map is
		// another map, the airship tower's icon; other values leave the sprite unchanged.
		if(worldmapModule.InMainCity())
		{
			// The icon is shown upright, so any running turn is stopped and the rotation is reset.
			_tweenRotation.enabled = false;
			compass.transform.localRotation = Quaternion.identity;
			
			MainCityModule mainCityModule = Module<MainCityModule>.Instance;
			if(mainCityModule != null)
			{
				if(currentQuest.Accomplish == 1) // 采集
				{
					int unitid = data.supplyBuildingID;
					InteractiveUnit unit = mainCityModule.InteractiveUnitMgr.GetUnit(unitid);
					if(unit)
					{
						compass.spriteName = unit.QuestIcon;
					}
				}
				else if(currentQuest.Accomplish == 2) // 地下城NPC
				{
					SceneMap map = worldmapModule.GetSceneMap((uint)data.QuestMapID);
					bool isTransport = (map != worldmapModule.CurrentMap);
					if(isTransport)
					{
						InteractiveUnit tower = mainCityModule.InteractiveUnitMgr.AirShipTower;
						if(tower)
						{
							compass.spriteName = tower.QuestIcon;
						}
					}
					else
					{
						int unitid = data.submitBuildingID;
						InteractiveUnit unit = mainCityModule.InteractiveUnitMgr.GetUnit(unitid);
						if(unit)
						{
							compass.spriteName = unit.QuestIcon;
						}
					}
				}
				else if(currentQuest.Accomplish == 0) // 主城NPC
				{
					int unitid = data.submitBuildingID;
					InteractiveUnit unit = mainCityModule.InteractiveUnitMgr.GetUnit(unitid);
					if(unit)
					{
						compass.spriteName = unit.QuestIcon;
					}
				}		
			}
		}
		else
		{
			compass.spriteName = "compass";
			Transform qTransform = compass.transform;
			
			DungeonModule dungeonModule = Module<DungeonModule>.Instance;
			if(dungeonModule != null)
			{
				LinkEvent lEvent = null;
				if(currentQuest.Accomplish == 2) // 地下城NPC
				{
					lEvent = GetCrucialEvent((int)data.ID);
				}
				else if(currentQuest.Accomplish == 0) // 主城NPC
				{
					lEvent = GetAirshipEvent();
				}
	
				// While no event is found or the tween is still enabled, no new target is
				// computed, so this stays equal to _currentRotation and the jitter branch runs.
				Quaternion calcedRotation = this._currentRotation;
				if(lEvent != null
				&& lEvent.Widget != null
				&& !this._tweenRotation.enabled)
				{
					Vector3 direction = lEvent.Widget.transform.position - dungeonModule.State.Current.transform.position;
					// World x–z becomes widget x–y; for example, a direction of (3,5,4) becomes
					// (3,4,0), which is about 53° from +x about z.
					direction.y = direction.z; // switch axis y and z ! ! ! !
					direction.z = 0;
					calcedRotation = Quaternion.FromToRotation(Vector3.right, direction);
				}
				
				if(calcedRotation == this._currentRotation)
				{
					// 就会发生抖动，要引入偏移量
					float zAngle = shake.Evaluate(Time.realtimeSinceStartup * shakeFreq) * shakeAmp;
					calcedRotation = calcedRotation * Quaternion.Euler(0, 0, zAngle);
					qTransform.localRotation = calcedRotation;
				}
				else
				{
					// A new target is recorded and the tween restarts from the current local
					// rotation.
					this._currentRotation = calcedRotation;
					
					this._tweenRotation.from = qTransform.localRotation.eulerAngles;
					this._tweenRotation.to = calcedRotation.eulerAngles;
					
					this._tweenRotation.enabled = true;
					this._tweenRotation.Reset();
				}
			}
		}
	}
	
	#endregion
	
	/// <summary>
	/// Returns the listed quest whose id equals the quest UI's LookforQuestID, otherwise the first
	/// list entry, otherwise null; a looked-for id that is not in the list falls back to the first
	/// entry.
	/// </summary>
	public Quest CurrentQuest
	{
		get
		{	
			Quest currentQuest = null;
			if(QuestUI.Instance != null
			&& QuestUI.Instance.LookforQuestID != 0)
			{
				Quest q = Module<QuestModule>.Instance.QuestMgr.getQuestbyID((uint)QuestUI.Instance.LookforQuestID);
				foreach(Quest quest in this._currentQuestList)
				{
					if(quest.QuestDataObject.ID == QuestUI.Instance.LookforQuestID)
					{
						currentQuest = quest;
						break;
					}
				}
			}
			
			if(currentQuest == null)
			{
				currentQuest = (_currentQuestList.Count > 0) ? _currentQuestList[0] : null;
			}
			
			return currentQuest;
		}
	}
	
	#region editor event
	
	private void OnClick()
	{
		float now = Time.realtimeSinceStartup;
		// For example, with cdInterval 1, clicks at 10.0 and 10.6 leave only the first handled,
		// since _lastClick moves only when a click is accepted.
		if(now - _lastClick < cdInterval)
		{
			return;
		}
		_lastClick = now;
		
		
	/// 遍历一下任务列表，直到最近的任务
		WorldmapModule worldmapMgr = Module<WorldmapModule>.Instance;
		MainCityModule mainCityModule = Module<MainCityModule>.Instance;
		DungeonModule dungeonModule = Module<DungeonModule>.Instance;
		
		if(dungeonModule != null
		&& dungeonModule.Controller != null
		&& !dungeonModule.Controller.TargetChecker)
		{
			dungeonModule.Controller.SetTargetMode(DungeonController.TargetMode.BrowseEnd);
		}
		
		worldmapMgr.Reason = WorldmapModule.HintReason.Question;
		
		Quest currentQuest = CurrentQuest;
		
		bool found = false;
		// The body runs once unless the dungeon-NPC branch drops the first entry and continues.
		// Each continue shortens the list by one, so the loop ends.
		while(currentQuest != null)
		{
			/// 这个quest的目标地图是...
			QuestData data = currentQuest.QuestDataObject;
			
			if(currentQuest.Accomplish == 1) // 采集
			{
				SceneMap map = worldmapMgr.MainCity;
				// A false result means navigation toward the airship has already started, so found
				// stays false.
				if(CheckTransport(map))
				{
					int unitid = data.supplyBuildingID;
					InteractiveUnit unit = mainCityModule.InteractiveUnitMgr.GetUnit(unitid);
					NaviToUnit(unit);
					found = true;
				}
			}
			else if(currentQuest.Accomplish == 0) // 主城NPC
			{
				SceneMap map = Module<WorldmapModule>.Instance.MainCity;
				if(CheckTransport(map))
				{
					int unitid = data.submitBuildingID;
					InteractiveUnit unit = Module<MainCityModule>.Instance.InteractiveUnitMgr.GetUnit(unitid);
					NaviToUnit(unit);
					found = true;
				}
			}
			else if(currentQuest.Accomplish == 2) // 地下城NPC
			{
				SceneMap map = worldmapMgr.GetSceneMap((uint)data.QuestMapID);
				if(CheckTransport(map))
				{
					if(worldmapMgr.InMainCity())
					{
					/// 寻找NPC
						int unitid = data.submitBuildingID;
						InteractiveUnit unit = Module<MainCityModule>.Instance.InteractiveUnitMgr.GetUnit(unitid);
						NaviToUnit(unit);
						found = true;
					}
					else
					{
					/// 寻路到目标地图
						
						LinkEvent lEvent = GetCrucialEvent(currentQuest);
						if(lEvent != null)
						{
							NaviToEvent(lEvent);
							found = true;
						}
						else if(QuestUI.Instance != null
						&& QuestUI.Instance.LookforQuestID != 0)
						{
							string msgContent = string.Format(Localization.instance.Get("mainui_quickquest_notify"));
							UIMsgCenter.MsgBox(msgContent, UIMsgBox.ButtonType.YESNO, OnRewarpDungeon, null, null, null, null);
							found = true;
						}
						else if(_currentQuestList.Count > 1)
						{
							_currentQuestList.RemoveAt(0);
							// This branch is reached only when no looked-for id applies, so
							// CurrentQuest now returns the new first entry.
							currentQuest = CurrentQuest;
							continue;
						}
						else
						{
							string msgContent = string.Format(Localization.instance.Get("mainui_quickquest_notify"));
							UIMsgCenter.MsgBox(msgContent, UIMsgBox.ButtonType.YESNO, OnRewarpDungeon, null, null, null, null);
							found = true;
						}
					}					
				}
			}
			
			break;
		}
		
		if(!found)
		{
			// When nothing has started and the player is outside the main city, the player is sent
			// to the airship link event.
			if(!worldmapMgr.InMainCity())
			{
				LinkEvent lEvent = GetAirshipEvent();
				if(lEvent != null)
				{
					NaviToEvent(lEvent);
				}
			}
		}
		
		SpyBehavior.PostCompassBehavior();
	}
	
	/// <summary>
	/// The index does not reset _flashDirection. From direction 1 it shows 1,2,3,4,4,3,2,1,1,2… at
	/// 0.1-second steps, because each bound is clamped and shown once more as the direction flips.
	/// </summary>
	private IEnumerator FlashBG()
	{
	// 闪烁
		_flashIndex = 0;
		
        while(true)
		{
			_flashIndex += _flashDirection;
			if(_flashDirection == 1 && _flashIndex > 4)
			{
				_flashIndex = 4;
				_flashDirection = -1;
			}

			if(_flashDirection == -1 && _flashIndex < 1)
			{
				_flashIndex = 1;
				_flashDirection = 1;
			}
			
			frame.spriteName = "btn_quest" + _flashIndex;
			yield return new WaitForSeconds(0.1f);
        }
	}
	
	/// <summary>
	/// _flash lets at most one coroutine run. Starting it by name is what lets StopCoroutine by
	/// name stop it.
	/// </summary>
	private void FlashBG(bool flash)
	{
		if(flash)
		{
			if(_flash == false)
			{
				_flash = true;
				StartCoroutine("FlashBG");
			}
		}
		else
		{
			if(_flash == true)
			{
				_flash = false;
				StopCoroutine("FlashBG");
				
				frame.spriteName = "btn_quest1";
			}
		}
	}
	
	public void UpdateQuestList()
	{
		QuestManager questMgr = Module<QuestModule>.Instance.QuestMgr;
		if(questMgr != null)
		{
			_currentQuestList.Clear();
			questMgr.getQuestList(ref _currentQuestList, true);
			
			ReorderQuestList();
		}
	}
	
	private void UpdateQuestMap(uint result, uint mapId)
	{
		// The list is reordered only for a result of 0 that moves to a different map.
		if(result == 0 && mapId != _currentQuestMap)
		{
			_currentQuestMap = mapId;
		
			ReorderQuestList();
		}
	}
	
	private void ReorderQuestList()
	{
		// When the object is inactive, it returns without regrouping or changing the flash state.
		if(this.gameObject.active == false)
		{
			return;
		}
		
		if(_currentQuestMap != 0)
		{
			List<Quest> currentMapQuestList = new List<Quest>();
			List<Quest> otherMapQuestList = new List<Quest>();
			
			foreach(Quest quest in _currentQuestList)
			{
				// Theme-3 quests are left out of the rebuilt list.
				if(quest.QuestDataObject.theme == 3) // 材料合成
				{
					continue;
				}
				
				uint dstMapId = (uint)quest.QuestDataObject.QuestMapID;
				// Accomplish 1 and 0 quests are counted against the main city instead of their
				// QuestMapID.
				if(quest.Accomplish == 1 || quest.Accomplish == 0)
				{
					dstMapId = Module<WorldmapModule>.Instance.MainCity.Id;
				}
				
				if(dstMapId == _currentQuestMap)
				{
					currentMapQuestList.Add(quest);
				}
				else
				{
					otherMapQuestList.Add(quest);
				}
			}
			
		// 清空当前列表
			_currentQuestList.Clear();
			
		// 根据当前地图来排序优先级
			if(currentMapQuestList.Count > 0)
			{
				currentMapQuestList.Sort((Quest first, Quest second) => { 
					// Ascending Priority by subtraction; for example, priorities 5 and 2 sort as 2
					// then 5.
					return first.Priority - second.Priority;
				} );
				
				_currentQuestList.InsertRange(_currentQuestList.Count, currentMapQuestList);
			}
			
			if(otherMapQuestList.Count > 0)
			{
				otherMapQuestList.Sort((Quest first, Quest second) => { 
					return first.Priority - second.Priority;
				} );
				
				_currentQuestList.InsertRange(_currentQuestList.Count, otherMapQuestList);
			}
			
		// 没有任何完成任务时，显示新的未完成任务
			if(_currentQuestList.Count == 0 && Module<WorldmapModule>.Instance.InMainCity())
			{
				Quest q = Module<QuestModule>.Instance.QuestMgr.getFirstUnacceptQuest();
				if(q != null)
				{
					_currentQuestList.Add(q);
				}
			}
		}
		
		// The frame flashes whenever the list holds any quest. This also runs when
		// _currentQuestMap is 0 and no regrouping happened.
		FlashBG(_currentQuestList.Count == 0 ? false : true);
	}
	
	#endregion
	
	#region impl
	
	/// <summary>
	/// Returns true when the map is the current map. Otherwise it starts heading to the airship
	/// tower in the main city, or to the airship link event when DungeonType is 1, and returns
	/// false. It also sets the hint reason to Question.
	/// </summary>
	private bool CheckTransport(SceneMap map)
	{
		WorldmapModule worldmapModule = Module<WorldmapModule>.Instance;
		worldmapModule.Reason = WorldmapModule.HintReason.Question;
		
		bool isTransport = (map != worldmapModule.CurrentMap);
		if(isTransport)
		{
			if(worldmapModule.InMainCity())
			{
				InteractiveUnit tower = Module<MainCityModule>.Instance.
					InteractiveUnitMgr.AirShipTower;
				if(tower != null)
				{
					NaviToUnit(tower);
				}
			}
			else if(Module<DungeonModule>.Instance.DungeonType == 1)
			{
				LinkEvent lEvent = GetAirshipEvent();
				if(lEvent != null)
				{
					NaviToEvent(lEvent);
				}
			}
		}
		
		return !isTransport;
	}
	
	private void NaviToUnit(InteractiveUnit unit)
	{
		// Needs a MainCityInputController on the main camera.
		MainCityInputController controller = Camera.main.GetComponent<MainCityInputController>();
		controller.SelectAndGotoITAUnit(unit);
	}
	
	private void NaviToEvent(LinkEvent linkEvent)
	{
		LinkState dungeonState = Module<DungeonModule>.Instance.State;
		dungeonState.ExecuteEvent(linkEvent);
	}
	
	/// <summary>
	/// Sorting by ascending Importance makes this return the lowest positive Importance; for
	/// example, [0,3,1] sorts to [0,1,3] and the event with 1 is returned. If no event is positive,
	/// the lowest one is returned, and an empty array gives null.
	/// </summary>
	private LinkEvent GetCrucialEvent(Quest q)
	{
		LinkEvent[] linkEvents = Module<DungeonModule>.Instance.State.GetLinkEventsByQuest(q);
		Array.Sort<LinkEvent>(linkEvents, (LinkEvent first, LinkEvent second) => { 
			return first.Importance - second.Importance;
		} );
		
		if(linkEvents.Length > 0)
		{
			foreach(LinkEvent linkEvent in linkEvents)
			{
				if(linkEvent.Importance > 0)
				{
					return linkEvent;
				}
			}
			
			/// 没有指路事件，那么就找一个通道开始出发
			return linkEvents[0];
		}
		
		return null;
	}
	
	/// <summary>
	/// Same choice as the Quest overload, but the events are looked up by quest id.
	/// </summary>
	private LinkEvent GetCrucialEvent(int questId)
	{
		LinkEvent[] linkEvents = Module<DungeonModule>.Instance.State.GetLinkEventsByQuestId(questId);
		Array.Sort<LinkEvent>(linkEvents, (LinkEvent first, LinkEvent second) => { 
			return first.Importance - second.Importance;
		} );
		
		if(linkEvents.Length > 0)
		{
			foreach(LinkEvent linkEvent in linkEvents)
			{
				if(linkEvent.Importance > 0)
				{
					return linkEvent;
				}
			}
			
			/// 没有指路事件，那么就找一个通道开始出发
			return linkEvents[0];
		}
		
		return null;
	}
	
	public LinkEvent GetAirshipEvent()
	{
		return Module<DungeonModule>.Instance.State.GetLinkEventByType(4);
	}

	private void OnUIPoped(bool poped)
	{
		// Only when a UI closes, and only for the arena or barrack teaching steps, a guide arrow
		// and text are shown; a zero x scale counts as hidden and suppresses them.
		if(poped == false)
		{
			TeachingManager TM = Module<TeachingManager>.Instance;
			
			if(TM.Prompt==PromptType._EnterTheArena ||TM.Prompt==PromptType._barrack)
			{
				//显示指引
				if(gameObject.transform.localScale.x!=0)
				{
					Module<TeachingManager>.Instance.showHorizonPromptByGrade(gameObject, 
							-180, showMode._bottom, -80, ArrowLocation.compassTopRight);
					
					Module<TeachingManager>.Instance.setHorizonText(Localization.GetString("teach_lookfor"));
				}
			}
		}
	}
	
	#endregion
	
	#region UI Event Functions

	private void OnRewarpDungeon(UIMsgBox.Result result)
	{
		// Any result other than YES leaves the current state and map unchanged.
		if(result.ResultID == UIMsgBox.ResultID.YES)
		{
			StateManager.Instance.PopState();
			Module<WorldmapModule>.Instance.ReWarp(0);
		}
	}
	
	#endregion
}
