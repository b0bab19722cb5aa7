/*
 * Shows buff effects on one fighter together with the HP change that came with them. addBuff
 * records one buff per bind-point name and either plays it now or waits for a later run call. run
 * instantiates each pending effect under its bind point, shows the stored HP change on the HUD,
 * and starts the death clip when damage left the fighter dead. delBuff destroys and removes a buff
 * by ID, and Update logs the death once that clip ends.
 */
using UnityEngine;
using Assets.Core;
using Assets.GameLogic.GameModules.DataModule;
using Assets.GameLogic.Data;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.BattleModule;
using System.Collections.Generic;

public class BuffManager : MonoBehaviour {

	private class Buff{
		public int ID;
		public string resPath;
		public Transform bindPoint;
		public bool bRun;
		public GameObject effect;
	};
	
	//按照绑定的位置存储buff信息
	private Dictionary<string, BuffManager.Buff> _buffTable = new Dictionary<string, BuffManager.Buff>();
	/// <summary>
	/// Only the latest addBuff value is kept; run shows it and then resets it to 0, so it is never
	/// shown twice.
	/// </summary>
	private int _diffHP;
	
	//用于表示 它的Owner已经死亡（攻击者或者受到负面buff的人，处于抽搐状态。
	bool effect_die = false;
	/// <summary>
	/// Throws GameException when the ID has no buff data. The effect binds to the named point from
	/// the animation event handler when one exists, otherwise to the fighter's own transform.
	/// </summary>
	public void addBuff(int buffID, int diffHP, bool delay){
		this._diffHP = diffHP;
		//去表里查这个特效的信息
		BuffData data = Module<BuffDataManager>.Instance.GetBuffData((short)buffID);
		if (data == null){
			throw new GameException("the buffData of " + buffID + " is not found.");
		}
		
		Transform bindPoint = this.gameObject.transform;
		
		//检查绑定点
		FightBase fb = this.gameObject.GetComponent<FightBase>();
		if( fb != null){
			AnimationEventHandler aeh = fb.getAnimationEventHandler();
			if(aeh != null && aeh.getBindPointbyName(data.bindPoint) != null){
				bindPoint = aeh.getBindPointbyName(data.bindPoint);
			}
		}
		//生成Buff信息，并设置位置
		BuffManager.Buff buff = new Buff();
		buff.ID = buffID;	//产生buff的技能的ID
		buff.resPath = data.resPath;
		buff.bindPoint = bindPoint;
		buff.bRun = false; //作为不重复调用的标志
		
		//加入到bufftable表里
		if(!this._buffTable.ContainsKey(data.bindPoint)){
			this._buffTable.Add(data.bindPoint, buff);
		}
		if(!delay){
			
			run();
		}
		//播放buff
	}
	
	public void delBuff(int buffID){
		if(this._buffTable.Count <= 0){
			return;
		}
		//判断是否需要播放buff
		foreach(KeyValuePair<string, BuffManager.Buff> kvp in this._buffTable)
		{
			//检查bufftable里的id 是否等于 当前的id
			BuffManager.Buff buff = kvp.Value;
			if(buff.ID == buffID){
				//already exist, stop this buff
				if(buff.effect != null){
					UnityEngine.Object.Destroy(buff.effect);
				}
				// The dictionary is modified during its own enumeration, so the loop must break
				// right after Remove. Only the first buff with this ID goes.
				this._buffTable.Remove(kvp.Key);
				break;
			}
		}
	}
	
	protected bool findBuff(int buffID){
		bool res = false;
		if(this._buffTable.Count > 0){
			foreach(KeyValuePair<string, BuffManager.Buff> kvp in this._buffTable)
			{
				//检查bufftable里的id 是否等于 当前的id
				BuffManager.Buff buff = kvp.Value;
				if(buff.ID == buffID){
					res = true;
				}
			}
		}
		return res;
	}
	
	public void run(){
		foreach(KeyValuePair<string, BuffManager.Buff> kvp in this._buffTable)
		{
			BuffManager.Buff buff = kvp.Value;
			// bRun marks buffs already instantiated, so repeated run calls create each effect
			// once.
			if(buff.bRun == false){
				//loadEffect
				GameObject gameObject = Module<BattleModule>.Instance.LoadEffect(buff.resPath);
				GameObject gameObjectClone = GameObject.Instantiate(gameObject, buff.bindPoint.position, Quaternion.identity) as GameObject;
				// The clone is spawned at the bind point's world position and then parented, so it
				// follows that point.
				gameObjectClone.transform.parent = buff.bindPoint;
				
				//使用动画特效
				if( gameObjectClone.animation != null ){		//播放血条下悬挂的特效 
					gameObjectClone.animation.wrapMode = WrapMode.Loop;
					gameObjectClone.animation.Play();
				}
				
				//替换Buff中绑定的gameobject
				buff.effect = gameObjectClone;
				
				//set flag
				buff.bRun = true; 
			}
		}
		
		//bind the footHUD
		if(this._diffHP != 0){
			//计算文字出现时的偏移量 在prefab中设定
			CharactorTextHUD ctHUD = this.gameObject.GetComponent<CharactorTextHUD>();
			if(ctHUD != null){
				// Positive differences show as heals and negative ones as hits; zero never reaches
				// here.
				if(this._diffHP > 0){
					ctHUD.Hud.AddHeal(this._diffHP);
				}else if(this._diffHP < 0){
					ctHUD.Hud.AddHit(this._diffHP);
				}
			}
			
			FightBase host = this.gameObject.GetComponent<FightBase>();
			
			// Needs a child named Appearance with an Animation component.
			if(this._diffHP < 0 && host != null && !host.isAlive()){
				
				GameObject gameObject = this.gameObject.transform.Find("Appearance").gameObject;
				gameObject.animation.CrossFade("die");
				gameObject.animation.wrapMode = WrapMode.Once;
				
				effect_die = true;
			}
			
			//clean HP
			this._diffHP = 0;
		}
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		FightBase host = this.gameObject.GetComponent<FightBase>();
		
		//处理死动作的判断
		if(effect_die && host != null && !host.isAlive()){
			GameObject gameObject = this.gameObject.transform.Find("Appearance").gameObject;
			// effect_die stays true, so after the die clip stops this logs on every frame while HP
			// is 0 or below.
			if(!gameObject.animation.isPlaying){
				int curHp = host.CurrentHP;
				if(curHp <= 0){
					string str = "the " + host.posIdx + " fighter is dead.";
					UnityEngine.Debug.Log(str);
				}
			}
		}
	}
}
