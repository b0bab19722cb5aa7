/*
 * Wraps one map event of a dungeon link map. It holds the event's id, type, table data and the
 * values set on it, builds its scene objects (a gizmo under the team's gizmos and a widget under
 * the event root, placed on its link node) and drives its lifecycle. Activate suspends the dungeon
 * state and plays an optional pre-drama through the opera manager; when that drama ends, or at
 * once if there is none, the state resumes, the activation request goes to the server and the
 * widget activates. Settle marks the event Disposed and, on a success result, repeats the same
 * pattern with the post-drama before the widget settles. The two end handlers are built once in
 * the constructor, so the same delegate instances can be added to and removed from the opera
 * manager's postHandle.
 */
using UnityEngine;

using CProto;
using Assets.Core;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.GameOnlineModule;

namespace Assets.GameLogic.GameModules.DungeonModule
{
	public class LinkEvent
	{
	
		/// <summary>
		/// New until Touch, back to New on PostTouch, and Disposed once Settle runs.
		/// </summary>
		public enum State
		{
			New = 0,
			Touched,
            Disposed,
		};
		
		/// <summary>Event types that carry the party to another map; type 4 is the way back to the city.</summary>
		public enum TransType { GoCity = 4 }

		/// <summary>
		/// EventTrait casts the raw trait number in EventData to this enum by position, so 0 is
		/// Passive and 4 is ActiveImmedd.
		/// </summary>
		public enum Trait
		{
			Passive = 0,
			ActiveA,
			ActiveB,
			Arbitrary,
			ActiveImmedd,
		};

		/// <summary>Event type of the world and lord boss of an activity map.</summary>
		public const int LINKEVENT_MAJORBOSS = 11;
		
		private int _eventId;	
		private int _eventType;
		
		/// <summary>
		/// Link node the widget is placed on; it must be set before MakeCarrier, which looks the
		/// node up by this id.
		/// </summary>
		private int _nodeId;
		private int _questId;
		private int _bindId;
		
		private int _importance = 0;		// 重要等级
		private int _preDramaId = 0;		// 事件开始发生戏剧ID	
		private int _postDramaId = 0;		// 事件结束发生戏剧ID
		
		private uint _param0;
		private uint _param1;

        private object _extraInfo;

		/// <summary>
		/// Passed negated to the widget's InitEvent, so a non-random event initialises with true.
		/// </summary>
		private bool _random;
		private bool _visible;
		private bool _annotation;


        // 戏剧播放状态
        private bool _playingPreDrama;
        /// <summary>
        /// Tell CheckJammed which end handler to call; the pre-drama flag is checked first.
        /// </summary>
        private bool _playingPostDrama;
        /// <summary>
        /// Real time since startup when the last drama began, compared by CheckJammed against a 10
        /// second limit.
        /// </summary>
        private float _operaStartTime;


		
		private CProto.CMD_MAPEVENT_RESULTSC _lastResult;
		
		private State _state = State.New;
		
		private EventData _eventData;

		private TraverseEvent _widget;
		private SurfaceEvent _gizmo;

        /// <summary>
        /// Resource path prefix joined with the gizmo and widget prefab names from EventData.
        /// </summary>
        private static string _eventPrefabPrefix = "Prefabs/Template/Events/";

        private Assets.GameLogic.GameModules.OperaModule.OperaManager.operaPostHandle _preOperaPostHandle;
        private Assets.GameLogic.GameModules.OperaModule.OperaManager.operaPostHandle _postOperaPostHandle;

		/// <summary>
		/// Only stores values and builds the handler delegates; no scene object exists until
		/// MakeCarrier runs.
		/// </summary>
		public LinkEvent(int id, int type, EventData data, bool visible)
		{
			_eventId = id;
			_eventType = type;
			_eventData = data;
			_visible = visible;

            _preOperaPostHandle = new Assets.GameLogic.GameModules.OperaModule.OperaManager.operaPostHandle(PreOperaPostHandle);
            _postOperaPostHandle = new Assets.GameLogic.GameModules.OperaModule.OperaManager.operaPostHandle(PostOperaPostHandle);
		}
		
		public int EventId
		{
			get { return _eventId; }
		}
		
		public int EventType
		{
			get { return _eventType; }
		}

		public EventData RawData
		{
			get { return _eventData; }
		}
		
		public int NodeId
		{
			get { return _nodeId; }
			set { _nodeId = value; }
		}
		
		public int QuestId
		{
			get { return _questId; }
			set 
			{ 
				_questId = value; 
				// Any nonzero quest id marks the event as annotated; 0 clears it.
				_annotation = (_questId == 0) ? false : true;
			}
		}
		
		public int BindId
		{
			get { return _bindId; }
			set { _bindId = value; }
		}		

		public bool Random
		{
			get { return _random; }
			set { _random = value; }
		}		
		
		public bool Visible
		{
			get { return _visible; }
			set 
			{
				// The carrier is rebuilt only when the value changes, so setting the same value
				// does nothing.
				if( _visible != value )
				{
					_visible = value;
				    MakeCarrier();
				}
			}
		}

        public int Importance
        {
            get { return _importance; }
            set { _importance = value; }
        }

        public int PreDramaId
        {
            get { return _preDramaId; }
            set { _preDramaId = value; }
        }

        public int PostDramaId
        {
            get { return _postDramaId; }
            set { _postDramaId = value; }
        }
		
		public uint Param0
		{
			get { return _param0; }
			set { _param0 = value; }
		}

		public uint Param1
		{
			get { return _param1; }
			set { _param1 = value; }
		}
		
		public object ExtraInfo
		{
			get { return _extraInfo; }
			set { _extraInfo = value; }
		}
		
		public TraverseEvent Widget
		{
			get { return _widget; }
		}
		
		public SurfaceEvent Gizmo
		{
			get { return _gizmo; }
		}
		
		public Trait EventTrait
		{
			get { return (Trait)_eventData.trait; }
		}
		
		public State EventState
		{
			get { return _state; }
		}
		
		public CProto.CMD_MAPEVENT_RESULTSC LastResult
		{
			get { return _lastResult; }
			set { _lastResult = value; }
		}

		/// <summary>
		/// The tyro UI is hidden even when there is no widget.
		/// </summary>
		public void Forcast()
		{
			if( _widget != null )
			{
				_widget.Forcast();
			}

            TyroUI.Instance.ShowTyro(false);
		}

		public void Touch()
		{
			_state = State.Touched;
			
			if( _widget != null )
			{
				_widget.Touch();
			}
			
			
		}

		/// <summary>
		/// Returns the event to New, so it can be touched again.
		/// </summary>
		public void PostTouch()
		{
			_state = State.New;

			if (_widget != null)
			{
				_widget.PostTouch();
			}
		}

		/// <summary>
		/// The activation request is not sent here but from PreOperaPostHandle, after any pre-drama
		/// ends.
		/// </summary>
		public void Activate()
		{
            PlayPreOpera();
		}
		
		/// <summary>
		/// Forwards the server result to the widget without changing the event state.
		/// </summary>
		public void PostActivate(CMD_MAPEVENT_RESULTSC result)
		{
			if( _widget != null )
			{
				_widget.PostActivate( result );
			}
		}

		public void Settle(CMD_MAPEVENT_RESULTSC result)
		{
			// State turns Disposed before any post-drama plays, so EventState already reads
			// Disposed while it runs.
			_state = State.Disposed;

            // On success the widget settles in PostOperaPostHandle after the drama; any other
            // result settles it at once.
            if (result.m_bResult == (byte)MapEventResultStatus.MER_SUCCESS)
                PlayPostOpera();
            else
            {
                if (_widget != null)
                    _widget.Settle();
            }
		}

        public void Refresh(MapEventUpdate update)
        {
            if (_widget != null)
            {
                _widget.Refresh(update);
            }
        }
		
		public void Purge()
		{
			// The widget is purged first because DestroyCarrier clears the _widget reference.
			if( _widget != null )
			{
				_widget.Purge();
			}
			
			DestroyCarrier();
		}
		
		public void MakeCarrier()
		{
			TeamController controller = Module<DungeonModule>.Instance.Team;
			// Without a team controller nothing is built and any existing carrier stays in place.
			if( controller == null )
				return;
				
			// 首先销毁该事件现有的载体	
			DestroyCarrier();
				
			Transform trans = controller.gizmos.transform;
			Transform root  = Module<DungeonModule>.Instance.EventRoot;
			
			// 创建事件gizmo
			GameObject prefab = PrefabCache.Instance.Load(_eventPrefabPrefix + _eventData.gizmo);
			// If the gizmo prefab is missing, _gizmo stays null after DestroyCarrier and the
			// widget gets a null gizmo.
			if( prefab != null )
			{
				GameObject item = UnityEngine.Object.Instantiate(prefab) as GameObject;
				Transform tran = item.transform;
				// Parented to the team's gizmos with an identity local transform, so the gizmo
				// sits exactly on the team.
				tran.parent = trans;
				tran.localPosition = Vector3.zero;
				tran.localRotation = Quaternion.identity;
	    		tran.localScale    = Vector3.one;
	    		
	    		_gizmo = item.GetComponent<SurfaceEvent>();
			}
			
			// 创建事件widget
			prefab = PrefabCache.Instance.Load(_eventPrefabPrefix + _eventData.widget);
			if( prefab != null )
			{
				GameObject item = UnityEngine.Object.Instantiate(prefab) as GameObject;
				item.transform.parent = root;
				// For example type 3 and id 12 give the name Event_3_12.
				item.name = string.Format("Event_{0}_{1}", _eventType, _eventId);
				
				_widget = item.GetComponent<TraverseEvent>();
				if( _widget != null )
				{
					_widget.Event = this;
					_widget.Gizmo = _gizmo != null ? _gizmo.gameObject : null;
					_widget.InitEvent( !_random );
					
					BattlePreloader.OnAddLinkEvent(_widget);
				}
				
				// The node lookup runs even when the prefab has no TraverseEvent, so the object is
				// still placed on its node.
				LinkNode node = Module<DungeonModule>.Instance.State.GetLinkNode(NodeId);
				if( node != null )
				{
					node.AddEvent( EventId );
					
					bool against = false;		// 事件是否面向某一邻居节点
					// Monster, assess-big-event and big-event carriers turn toward the node's
					// neighbours; others keep their rotation.
					if( EventType == (int)EVENTTYPE.EVENTTYPE_MONSTER || 
					    EventType == (int)EVENTTYPE.EVENTTYPE_ASSESSBIGEVENT ||
					    EventType == (int)EVENTTYPE.EVENTTYPE_BIGEVENT)
					{
						against = true;
					}
					
					node.Reside(item, against, Vector3.zero);
				}
			}
		}
		
		public void DestroyCarrier()
		{
	    	if( _gizmo != null )
	    	{
	    		// Unity destroys the object at the end of the frame, but the field is cleared at
	    		// once so later calls see no carrier.
	    		UnityEngine.Object.Destroy(_gizmo.gameObject);
	    		_gizmo = null;
	    	}
		
			if( _widget != null )
			{
				UnityEngine.Object.Destroy(_widget.gameObject);
				_widget = null;
			}
		}

        /// <summary>
        /// Recovers only when the opera manager is not showing and more than 10 seconds have
        /// passed; for example a start at 100.0 and a check at 110.5 give 10.5.
        /// </summary>
        public void CheckJammed()
        {
            Assets.GameLogic.GameModules.OperaModule.OperaManager opera = Module<Assets.GameLogic.GameModules.OperaModule.OperaModule>.Instance.operaMgr;

            // 超时后发生的单机戏剧播放故障，手动恢复
            if (!opera.IsShowing && Time.realtimeSinceStartup - _operaStartTime > 10.0f)
            {
                if (_playingPreDrama)
                {
                    PreOperaPostHandle();
                }
                else if (_playingPostDrama)
                {
                    PostOperaPostHandle();
                }
            }
        }

        private void PreOperaPostHandle()
        {
            _playingPreDrama = false;

            // Resuming before the request is sent undoes the Suspend from PlayPreOpera even when
            // no widget exists.
            Module<DungeonModule>.Instance.State.Continue(false);

            // Unsubscribing keeps a later drama's end from firing this handler again; when no
            // drama played it was never added and removal does nothing.
            Module<Assets.GameLogic.GameModules.OperaModule.OperaModule>.Instance.operaMgr.postHandle -= _preOperaPostHandle;

            // Without a widget no activation request is sent to the server.
            if (_widget != null)
            {
                CMD_MAPEVENT_ACTIVATECS req = new CMD_MAPEVENT_ACTIVATECS();

                req.Cmd = (ushort)GameCmd.CMD_MAPEVENT_ACTIVATECS;

                req.m_dwEventID = (uint)_eventId;

                GameOnlineManager.MainConnection.SendMsg(req);

                _widget.Activate();
            }

        }

        private void PostOperaPostHandle()
        {
            _playingPostDrama = false;

            // Undoes the Suspend from PlayPostOpera.
            Module<DungeonModule>.Instance.State.Continue(false);

            Module<Assets.GameLogic.GameModules.OperaModule.OperaModule>.Instance.operaMgr.postHandle -= _postOperaPostHandle;

            if (_widget != null)
            {
                _widget.Settle();
            }
        }

        private void PlayPreOpera()
        {
            // The dungeon state is suspended in every case; the end handler resumes it, either
            // after the drama or immediately.
            Module<DungeonModule>.Instance.State.Suspend();

            Assets.GameLogic.GameModules.OperaModule.OperaManager opera = Module<Assets.GameLogic.GameModules.OperaModule.OperaModule>.Instance.operaMgr;

            // A drama id of 0 means no drama, and the end handler runs synchronously inside this
            // call.
            if (_preDramaId != 0)
            {
                _playingPreDrama = true;
                _operaStartTime = Time.realtimeSinceStartup;

                opera.postHandle += _preOperaPostHandle;

                // The id is narrowed to short for loadDrama, which must run before showDrama.
                opera.loadDrama((short)_preDramaId);
                opera.showDrama();
            }
            else
            {
                PreOperaPostHandle();
            }
        }

        private void PlayPostOpera()
        {
            // Same pattern as PlayPreOpera, ending in PostOperaPostHandle.
            Module<DungeonModule>.Instance.State.Suspend();

            Assets.GameLogic.GameModules.OperaModule.OperaManager opera = Module<Assets.GameLogic.GameModules.OperaModule.OperaModule>.Instance.operaMgr;

            if (_postDramaId != 0)
            {
                _playingPostDrama = true;
                _operaStartTime = Time.realtimeSinceStartup;

                opera.postHandle += _postOperaPostHandle;

                opera.loadDrama((short)_postDramaId);
                opera.showDrama();
            }
            else
            {
                PostOperaPostHandle();
            }
        }
	}
	
}
