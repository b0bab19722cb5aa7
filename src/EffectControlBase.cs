/*
 * Base for effects fired at a moment of a skill animation. Start and Update call the virtual init
 * and updateMotion, and init clears Triggered, which subclasses set once their effect has run.
 * OnHittingPoint routes a hit: with no battle module, to the skill preview's defenders. If the
 * host is a scene node or a pre-effect attacker, it goes to the round manager's defenders.
 * Otherwise doResult applies it to the host.
 */
using UnityEngine;
using Assets.Core;
using Assets.GameLogic.GameModules.BattleModule;


public class EffectControlBase : MonoBehaviour
{
	public bool inWorld = true;
	//use this to judge if the effect is trigger out
	private bool triggered = false;
	/// <summary>
	///  需要绑定的游戏对象.
	/// </summary>
	private GameObject _host;
	public bool Triggered {
		get {
			return this.triggered;	
		}		
		set {
			this.triggered = value;
		}
	}
	
	public GameObject Host {
		set {
			this._host = value;
		}
	}
	/// <summary>
	/// 动画特效触发时的回调处理。
	/// </summary>
	private CProto.FightSkillResult _skillResult;
	public CProto.FightSkillResult SkillResult{
	        set{
	                this._skillResult = value;
	        }
	}
	
	/// <summary>
	/// True only for a host whose name is one of the six side slot names, "4" or "13"; a null host
	/// gives false.
	/// </summary>
	private bool isSceneNode()
	{
		bool res = false;
		if(this._host != null){
			if(this._host.name == "left-front" ||
				this._host.name == "left-middle" ||
				this._host.name == "left-back" ||
				this._host.name == "right-front" ||
				this._host.name == "right-middle" ||
				this._host.name == "right-back" ||
				this._host.name == "4" ||
				this._host.name == "13"){
				res = true;
			}
		}
		return res;
	}
	
	public void OnHittingPoint()
	{
		//用于非战斗状态下的释放
		if(Module<BattleModule>.Instance == null){
			//用预览模式
			uScriptCustomEvent.CustomEventData _cEventData = new uScriptCustomEvent.CustomEventData("OnHit", null, this.gameObject);
			SkillPreview.Instance.preView.NotifyDefenders(_cEventData);
			
			return;
		}
		
		
		//create the event data
		uScriptCustomEvent.CustomEventData cEventData = new uScriptCustomEvent.CustomEventData("OnHit", null, this.gameObject);
		
		//check if the attacker
		uint curID = Module<BattleModule>.Instance.ActionMgr.AttackerPos;
		//get the object
		GameObject attacker = Module<BattleModule>.Instance.PlayerMgr.GetGameObjectByID(curID);
		// The current attacker is looked up by position, and when it is the host it must carry an
		// OnBattleEffect component.
		if(attacker == this._host){
			OnBattleEffect oBE = attacker.GetComponent<OnBattleEffect>();
			if(oBE.isPreEffect){
				Module<BattleModule>.Instance.RoundMgr.NotifyDefenders(cEventData);
			}else{
				doResult(cEventData);
			}
		}else if(this.isSceneNode()){
				Module<BattleModule>.Instance.RoundMgr.NotifyDefenders(cEventData);
		}else{
				doResult(cEventData);
		}		
	}
	
	// Use this for initialization
	private void Start ()
	{
		this.init();
	}
	
	// Update is called once per frame
	private void Update ()
	{
		this.updateMotion();
	}
	
	/// <summary>
	/// Does nothing without a host. The CustomEvent message, which needs no receiver, is sent
	/// before the round manager applies hit, buffs and damage display. SkillResult must be set
	/// beforehand, since it is passed on as is.
	/// </summary>
	public void doResult(uScriptCustomEvent.CustomEventData cEventdata){
		if(this._host != null ){
			//1.发送消息
			Vector3 origForward = this._host.gameObject.transform.right;
			this._host.SendMessage("CustomEvent", cEventdata, SendMessageOptions.DontRequireReceiver);

			//2.处理被攻击的动作和buff，以及伤害的显示
			Module<BattleModule>.Instance.RoundMgr.doResultInDefender(this._host, _skillResult, SkillEffectType.SKILL_EFFECT_TYPE_HIT);

			Vector3 curForward = this._host.gameObject.transform.right;
			if(curForward != origForward){
				Debug.Log("asdfasd");
			}
		}
	}
	
	public virtual void updateMotion ()
	{
	}
	
	/// <summary>
	/// Subclasses call this from their own init before resetting their timers.
	/// </summary>
	public virtual void init ()
	{
		this.triggered = false;
	}
}
