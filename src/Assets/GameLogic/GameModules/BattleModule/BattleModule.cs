/*
 * Drives a battle frame by frame. After a 1.5-second start delay, Update starts a new fight
 * whenever both the attack and beaten animations have finished. It forces a result once 10 seconds
 * pass without a new fight, and shows the normal result a second after actions and defenders are
 * done. The module owns the player, round, action and result managers, and it registers the
 * virtual pad and the skip-battle reply for message 13028 until Dispose. It also caches effect
 * prefabs by path and gives each assigned camera a controller. initialize records the master's
 * experience and level for later comparison.
 */
using System;
using UnityEngine;
using Assets.Core.Helper;
using System.Collections.Generic;
using Assets.Core;
using CProto;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.GameOnlineModule;


namespace Assets.GameLogic.GameModules.BattleModule
{	
	public class BattleModule:IDisposable,IVirtualPadReceiver
	{
		/// <summary>
		/// Forwards to Module&lt;BattleModule&gt;.Instance, so this class holds no singleton field
		/// of its own.
		/// </summary>
		public static BattleModule Instance { get { return Assets.Core.Module<BattleModule>.Instance; } }
		bool _roundStart = false;
		/// <summary>
		/// Counts fights started; Update will not judge the battle finished until this is above
		/// zero.
		/// </summary>
		int Round;
		//是否已经打开战斗结果界面
		bool _uiOpened = false;
		
		//战斗前的经验
		uint _preFightExp = 0;
		//战斗前的级别
		uint _preFightLevel = 0;
		
		public bool RoundStart
		{
			set{_roundStart = value;}
		}
		
		/// <summary>
		/// _timeToPlay is the per-fight time limit, reset to 10 at each BeginFight. _timeToStart
		/// counts down once and then stays at 0. _timeToEnd delays the normal result after
		/// everything has finished.
		/// </summary>
		float _timeToPlay = 10f;
		float _timeToStart = 1.5f;
		float _timeToEnd = 1f;

		BattleResultManager _resultManager = new BattleResultManager ();
		
		public BattleResultManager ResultManager {
			get {
				return _resultManager;
			}
			set {
				_resultManager = value;
			}
		}
		
		/// <summary>
		/// Both start true so the first fight can begin; other code updates them through the
		/// write-only setters below.
		/// </summary>
		bool _attackEnd = true;
		bool _beatenEnd = true;
		
        public bool attackEnd
        {
            set
            {
                _attackEnd = value;
            }
        }
		
        public bool beatenEnd
        {
            set
            {
                _beatenEnd = value;
            }
        }
		
		
		/// <summary>
		/// 战斗前的经验
		/// </summary>
		public uint preFightExp {
			get {
				return _preFightExp;
			}
			set {
				_preFightExp = value;
			}
		}
		
		/// <summary>
		/// 战斗前的级别
		/// </summary>
		public uint preFightLevel {
			get {
				return _preFightLevel;
			}
			set {
				_preFightLevel = value;
			}
		}
		
		/// <summary>
		/// 初始化
		/// </summary>
		public void initialize()
		{
			// Expects the master character to exist and to carry a Player component.
			GameObject masterpc = Module<CharacterModule.CharacterManager>.Instance.Master;
			Player player = masterpc.GetComponent<Player>();
			// The experience and level are kept for comparison once the fight is over.
			preFightExp = player.GetAttribute( CONSTANT.LIFEATT_EXP );	
			preFightLevel = player.GetAttribute( CONSTANT.LIFEATT_LEVEL );
		}
		
		public BattleModule()
        {
			VirtualPad.Activate( true );
			VirtualPad.RegisterReceiver( this );
            // Message 13028 is both the skip request sent by SendSkipBattle and the reply handled
            // by OnSkipBattle.
            GameOnlineManager.MainConnection.RegisterMsg(13028, OnSkipBattle);
        }
		
		public void Dispose()
        {
            GameOnlineManager.MainConnection.UnregisterMsg(13028, OnSkipBattle);

            _uiOpened = false;
            _BattlePlayerMgr.Dispose();
			_actionMgr.Dispose();
			_resultManager.Dispose();
			VirtualPad.UnregisterReceiver( this );
		}

        public void SendSkipBattle(uint count, uint type)
        {
            CMD_FIGHT_SKIPCS cs = new CMD_FIGHT_SKIPCS();
            cs.m_iUseType = type;
            cs.m_iVal = count;

            cs.Cmd = 13028;
            GameOnlineManager.MainConnection.SendMsg(cs);
        }

        /// <summary>
        /// Result 0 ends the battle through FightView, and 1 and 2 show localized warnings; any
        /// other value is ignored.
        /// </summary>
        void OnSkipBattle(ref byte[] data, int msgLen)
        {
            CMD_FIGHT_SKIPSC fightSkipCs = new CMD_FIGHT_SKIPSC();
            fightSkipCs.Decode(ref data, 0, msgLen);
            if (fightSkipCs.m_iResult == 0)
            {
                if (FightView.Instance != null)
                {
                    FightView.Instance.EndBattle();
                }
            }
            else if (fightSkipCs.m_iResult == 1)
            {
                UIMsgCenter.Warning(Localization.GetString("fight_skip_false"));
            }
            else if (fightSkipCs.m_iResult == 2)
            {
                UIMsgCenter.Warning(Localization.GetString("fight_skip_goldfalse"));
            }
        }

		bool _waitDrama = false;
		public bool waitDrama{
			get{return _waitDrama;}
			set{_waitDrama = value;}
		}
		
		//update
		public void Update ()
        {
			// While a CG controller instance exists or a drama is awaited, the whole update is
			// skipped, so every timer pauses too.
			if(CGController.Instance !=null)
				return;
			if(_waitDrama)
				return;
            PlayerMgr.Update();
			//战斗开始时间，第一次时等待1.5秒
			if(_timeToStart<= 0)
			{
                // If BeginFight returns false, Round and the time limit stay unchanged and the
                // attempt repeats on the next frame.
                if (_attackEnd && _beatenEnd && !ActionMgr.isActionEnd())
				{
					_uiOpened = false;	
					
					//起战斗动画
					if( ActionMgr.BeginFight())
					{
						Round++;
						_roundStart = true;
						_timeToPlay = 10f;
					}
				}
				_timeToStart = 0;
			}
			else
			{
				_timeToStart -= Time.deltaTime;
			}
			
			//10秒时间到，强制战斗结束
			_timeToPlay-=Time.deltaTime;
            if (_timeToPlay <= 0 && !ActionMgr.isActionEnd() && !_uiOpened)
			{
				PlayerMgr.FightOver ();
				if(_timeToPlay <=0 )
				{
					_resultManager.ShowBattleResult (true);
					_uiOpened =true;
				}
			}
			//攻防双方至少要进行过一轮才有可能判断结束
            if (Round > 0 && ActionMgr.isActionEnd() && _roundMgr.BeatenFinished && !_uiOpened)
			{
				PlayerMgr.FightOver ();
				if(_timeToEnd <= 0)
				{
					_resultManager.ShowBattleResult (false);
					_uiOpened =true;
				}
				_timeToEnd -=Time.deltaTime;
			}
		}
		
		BattlePlayerManager _BattlePlayerMgr = new BattlePlayerManager();
		public BattlePlayerManager PlayerMgr {
			get { return _BattlePlayerMgr;}
		}
		
		
		RoundManager _roundMgr = new RoundManager ();
		public RoundManager RoundMgr {
			get { return _roundMgr;}
		}
		
		FightActionManager _actionMgr = new FightActionManager ();
		public FightActionManager ActionMgr {
			get { return _actionMgr;}
		}
		
		/// <summary>
		/// Ends the fight actions at once; QuickEndTime reports a fixed one second.
		/// </summary>
		public void QuickEnd()
		{
			ActionMgr.endFightAction();
		}
		
		public float QuickEndTime()
		{
			return 1f;
		}
		
		#region IVirtualPadReceiver

        /// <summary>
        /// 血条显示类型
        /// </summary>
        public byte HpShowType { get; set; }

        public void OnPlayBegin()
        {

        }

        public void OnPlayEnd()
        {

        }

        /// <summary>
        /// Down shows the formation and Up hides it; other directions do nothing.
        /// </summary>
        public void OnDirectionChange(GameDefines.Dir dir)
        {
            if (dir == GameDefines.Dir.Down)
            {
                PlayerMgr.showFormation(true);
            }
            else if (dir == GameDefines.Dir.Up)
            {
                PlayerMgr.showFormation(false);
            }
        }
        #endregion

        /// <summary>
        /// Takes its starting value from WelnoRio.fightSpeed when the module is created.
        /// </summary>
        private float _speedFactor = WelnoRio.fightSpeed;
        public float speedFactor
        {
            set
            {
                _speedFactor = value;
            }
            get
            {
                return _speedFactor;
            }
        }
		
		GameObject _mainCamera = null;
		public GameObject mainCamera{
			get{return _mainCamera;}
			set{
				_mainCamera = value;
				// Each assignment runs attachCameraController, which does nothing for a camera
				// that already has a BattleCameraController.
				attachCameraController(_mainCamera);
			}
		}
		
		GameObject _secondCamera = null;
		public GameObject secondCamera{
			get{return _secondCamera;}
			set{
				_secondCamera = value;
				attachCameraController( _secondCamera );
			}
		}
		
		/// <summary>
		/// saveCamera runs right after the controller is added, so resetCamera can later restore
		/// the camera's state at this moment. The MotionBlur component is added disabled, with
		/// blurAmount 0.3 and the "Hidden/MotionBlur" shader.
		/// </summary>
		private void attachCameraController( GameObject camera )
		{
			if( camera != null && camera.GetComponent<BattleCameraController>() == null )
			{
				Camera cam = camera.GetComponent<Camera>();
				camera.AddComponent<BattleCameraController>();
				BattleCameraController bctr = camera.GetComponent<BattleCameraController>();
				bctr.saveCamera();
				
				if( camera.GetComponent<MotionBlur>() == null )
				{
				    camera.AddComponent<MotionBlur>();
				    MotionBlur blur = camera.GetComponent<MotionBlur>();
				    blur.blurAmount = 0.3f;  
					
					Shader shader = Shader.Find( "Hidden/MotionBlur" );
					blur.shader = shader;
				    blur.enabled = false;
				}
			}
		}
		
		SkillData _curSkillData = null;
		public SkillData curSkillData
		{
			set{_curSkillData = value;}
			get
            {
                return _curSkillData;
            }
		}
		
		/// <summary>
		/// Caches loaded prefabs by path. A failed load is not stored, so the next request for that
		/// path tries again.
		/// </summary>
		Dictionary<string, GameObject> _effectTable = new Dictionary<string, GameObject>();
		public void addEffect(string path)
		{
			if( !_effectTable.ContainsKey( path ) )
			{
				GameObject effect = ResourceMgr.Load(path) as GameObject;
				if( effect != null )
				{
					_effectTable.Add(path, effect);
				}
			}
		}
		
		/// <summary>
		/// Returns null when the path cannot be loaded.
		/// </summary>
		public GameObject LoadEffect(string path)
		{
			GameObject effect = null;			
			if ( _effectTable.ContainsKey(path) )
			{
				effect = _effectTable[path];
			}
			else
			{
				addEffect( path );
				_effectTable.TryGetValue( path, out effect );
			}
			
			return effect;
		}
	}
}
