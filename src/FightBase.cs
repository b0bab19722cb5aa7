/*
 * Keeps a battle character's stats, bars and effects in step with the server by sending each call
 * to its Monster component or its SimplePlayer component, chosen by the type code in _fighterType.
 * initData must run first: it stores the position index and type from the FightObject, adds a
 * CharacterTipController, copies HP and anger into the component, then turns the character toward
 * one side's focus object through InitFighter. After that, setFighterHP, calcDefenderHP and calcMP
 * change the same component fields. showBar, detachBeatenScript and detachAttackScript show or
 * hide bars and the looping power effect under the Appearance child's v_root bind point.
 */
using UnityEngine;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.BattleModule;
using Assets.GameLogic.GameModules.DataModule;
using Assets.GameLogic.Data;
 
public class FightBase : MonoBehaviour
{
	/// <summary>
	/// Type codes compared against _fighterType. 3 selects the Monster component, and 2 and 5 both
	/// select SimplePlayer. With any other value the dispatching methods do nothing and return 0,
	/// false or null.
	/// </summary>
	private const short MONSTER_SKILL = 3;
	private const short PLAYER_SKILL = 2;
	private const short MULTIUSER_SKILL = 5;
	
	private byte _posIdx;	//战斗位置
	/// <summary>
	/// Copied from FightObject.bType in initData; the public setter changes which component later
	/// calls go to.
	/// </summary>
	private short _fighterType;
	
	public byte posIdx{
		get{
			return _posIdx;
		}
	}
	
    public short FighterType
    {
        get
        {
            return _fighterType;
        }
        set
        {
            _fighterType = value;
        }
    }

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	/// <summary>
	/// Adds the looping power_max effect under v_root only once. A child named "power" marks it, so
	/// repeated calls while anger stays full do not stack copies. getAnimationEventHandler throws
	/// GameException if the Appearance child or its handler is missing.
	/// </summary>
	public void addAngryEffect()
	{
		AnimationEventHandler aEH = getAnimationEventHandler();
		if(null != aEH)
		{
			if(null != aEH.getBindPointbyName("v_root"))
			{
				Transform tf = aEH.getBindPointbyName("v_root");
				if(null == tf.FindChild("power"))
				{
					GameObject prefab = Module<BattleModule>.Instance.LoadEffect("Prefabs/Effect/buff/power_max");
					GameObject effect = Instantiate(prefab, tf.position, Quaternion.identity) as GameObject;
        			// This name is what the FindChild check above looks for; parenting to v_root
        			// keeps the effect on the bind point.
        			effect.name = "power";
					effect.transform.parent = tf;
					if(null != effect.animation)
					{
						effect.animation.wrapMode = WrapMode.Loop;
						effect.animation.Play();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Destroys every child of v_root that has no EffectControlBase component, not only the one
	/// named power. Unity defers Destroy to the end of the frame, so the children stay in place
	/// while the loop counts over them.
	/// </summary>
	public void removeAngryEffect()
	{
		AnimationEventHandler aEH = getAnimationEventHandler();
		if(null != aEH)
		{
			Transform tf = aEH.getBindPointbyName("v_root");
			if(null != tf && tf.GetChildCount() >0)
			{
				for(int i=0; i<tf.GetChildCount(); i++)
				{
					Transform effect = tf.GetChild(i);
					if(null != effect && null == ((GameObject)effect.gameObject).GetComponent<EffectControlBase>())
						Destroy(effect.gameObject);
				}
			}
		}
	}
	
	//重置攻击/反击结束时的角色状态
	public void ResetFighter()
	{
		// Re-runs InitFighter (facing, ready animation, HUD and trail setup) when HP is zero or
		// more, so a fighter at exactly 0 HP is also reset. A monster also hides its bars when
		// HpShowType is 1.
		if(_fighterType == MONSTER_SKILL)
		{
			Monster target = gameObject.GetComponent(typeof(Monster)) as Monster;
			if(target.HP >=0)
				InitFighter();
			
			if(Module<BattleModule>.Instance.HpShowType == 1)							//如果此阶段是Boss战阶段，不显示小怪的血条
				showBar(false);
		}
		else if(_fighterType == PLAYER_SKILL || _fighterType == MULTIUSER_SKILL)
		{
			SimplePlayer target = gameObject.GetComponent(typeof(SimplePlayer)) as SimplePlayer;
			if(target.HP >=0)
				InitFighter();
		}
	}
	
	//显示/隐藏血条/怒气条
	public void showBar(bool bShow)
	{
		if(_fighterType == MONSTER_SKILL)
		{
			Monster target = gameObject.GetComponent(typeof(Monster)) as Monster;
			
			// HpShowType 1 keeps monster bars hidden whatever bShow says.
			if(Module<BattleModule>.Instance.HpShowType == 1)
				target.showAllBar(false);
			else
				target.showAllBar(bShow);
			
			// The power effect is added only while bars are being shown and anger has reached
			// MaxMP, and removed once anger is zero or below; between those it is left as it is.
			if(target.MP >= target.MaxMP && bShow)
				addAngryEffect();
			
			if(target.MP <=0)
				removeAngryEffect();
		}
		else if(_fighterType == PLAYER_SKILL || _fighterType == MULTIUSER_SKILL)
		{
			SimplePlayer target = gameObject.GetComponent(typeof(SimplePlayer)) as SimplePlayer;
			target.showAllBar(bShow);
			
			if(target.MP >= target.MaxMP && bShow)
				addAngryEffect();
			
			if(target.MP <=0)
				removeAngryEffect();
		}
	}
	
	protected void DetachScriptComponent(string ScriptName)
    {
        // Looks the component up by its type name string; a missing component is skipped.
        Component script = gameObject.GetComponent(ScriptName);
        if (script != null)
        {
            Destroy(script);
            script =  null;
        }
    }
	
	/// <summary>
	/// Runs after a hit reaction. It removes the hit scripts, then re-adds the power effect if
	/// anger is full, whether or not bars are shown. At HP zero or below it removes the effect and
	/// hides the character.
	/// </summary>
	public void detachBeatenScript()
	{
		DetachScriptComponent("onBeaten_Component");
		DetachScriptComponent("uScript_CustomEvent");
		
		if(_fighterType == MONSTER_SKILL)
		{
			Monster target = gameObject.GetComponent(typeof(Monster)) as Monster;
			
			if(target.MP >= target.MaxMP)
					addAngryEffect();
			
			if(target.HP <=0)
			{
				removeAngryEffect();
				target.ShowMonster(false);
			}
		}
		else if(_fighterType == PLAYER_SKILL || _fighterType == MULTIUSER_SKILL)
		{
			SimplePlayer target = gameObject.GetComponent(typeof(SimplePlayer)) as SimplePlayer;
			
			if(target.MP >= target.MaxMP)
					addAngryEffect();
			
			if(target.HP <=0)
			{
				removeAngryEffect();
				target.ShowPlayer(false);
			}
		}
		
	}
	
	public void detachAttackScript()
	{
		// ResetFighter runs before showBar(true). In an HpShowType 1 stage, monster bars still end
		// up hidden because of showBar's own check. The five attack script components are then
		// removed.
		ResetFighter();
		showBar(true);
		DetachScriptComponent("stuntlongrangeattack_Component");
		DetachScriptComponent("longrangeattack_Component");
		DetachScriptComponent("stuntshortattack_Component");
		DetachScriptComponent("shortattack_Component");
		DetachScriptComponent("uScript_Global");
	}
	
	/// <summary>
	/// 初始化战斗对象数据
	/// </summary>
	public void initData( CProto.FightObject fo, byte posIdx )
	{
		_posIdx = posIdx;
		
		//update equip state
		CharacterAppearance ca = this.gameObject.GetComponentInChildren<CharacterAppearance>();
		if (ca) {
			ca.RebindWeapon(true);
		}
		
		// Must be set before initFighterData, which dispatches on it. The tip controller added
		// next must also exist before initFighterData reads it to set the level.
		_fighterType = fo.bType;
		
		gameObject.AddComponent<CharacterTipController>();
		
		initFighterData(fo);
		InitFighter();
	}
	
	protected void initFighterData(CProto.FightObject fo)
	{
		CharacterTipController ctc = gameObject.GetComponent<CharacterTipController>();
		// MaxMP is fixed at 100 for both kinds, so anger runs on a 0 to 100 scale. Only the
		// monster branch calls showBar and refreshes the boss HP and MP on FightView; the player
		// branch turns its bars on directly.
		if(_fighterType == MONSTER_SKILL)
		{
			Monster monsterInfo = gameObject.GetComponent(typeof(Monster)) as Monster;
			monsterInfo.HP = (int)fo.monster.dwHP;
			monsterInfo.MaxHP = (int)fo.monster.dwMaxHP;
			monsterInfo.MP = fo.monster.wAnger;
			monsterInfo.MaxMP = 100;
			monsterInfo.UpdateBar();
			showBar(true);
			
			ctc.level = fo.monster.wLevel;
			
			FightView.Instance.refreshBossHP(monsterInfo.MaxHP, monsterInfo.HP);
			FightView.Instance.refreshBossMP(monsterInfo.MaxMP, monsterInfo.MP);
		}
		else if(_fighterType == PLAYER_SKILL || _fighterType == MULTIUSER_SKILL)
		{
			SimplePlayer playerInfo = gameObject.GetComponent(typeof(SimplePlayer)) as SimplePlayer;
			playerInfo.HP = (int)fo.player.dwHP;
			playerInfo.MaxHP = (int)fo.player.dwMaxHP;
			playerInfo.MP = fo.player.wAnger;
			playerInfo.MaxMP = 100;
			playerInfo.showAllBar(true);
			playerInfo.UpdateBar();
			
			ctc.level = fo.player.wLevel;
		}
	}
	
	public FightParam getFightParambyID(short fightParamID)
	{
		FightParam FP = Module<FightParamMgr>.Instance.GetFightParam(fightParamID);
		return FP;
	}
	
	/// <summary>
	/// Returns the FightParam found by the id in the component's data. It returns null for a
	/// monster object without a Monster component or for an unknown type code.
	/// </summary>
	public FightParam getFightParam()
	{
		FightParam FP = null;
		if(_fighterType == MONSTER_SKILL)
		{
			Monster monsterInfo = gameObject.GetComponent(typeof(Monster)) as Monster;
			if(null != monsterInfo)
			{
				FP = getFightParambyID(monsterInfo.Data.fightParam);
			}
		}
		else if(_fighterType == PLAYER_SKILL || _fighterType == MULTIUSER_SKILL)
		{
			SimplePlayer playerInfo = gameObject.GetComponent(typeof(SimplePlayer)) as SimplePlayer;
			FP = getFightParambyID(playerInfo.RoleBaseInfo.fightParam);
		}
		
		return FP;
	}
	
	/// <summary>
	/// Only the monster branch refreshes the boss MP display. Neither branch redraws the
	/// character's bar; updateBar does that.
	/// </summary>
	public void setAngryValue(uint dwAnger)
	{
		if(_fighterType == MONSTER_SKILL)
		{
			Monster monsterInfo = gameObject.GetComponent(typeof(Monster)) as Monster;
			if(null != monsterInfo)
			{
				monsterInfo.MP = (int)dwAnger;
				FightView.Instance.refreshBossMP(monsterInfo.MaxMP, monsterInfo.MP);
			}
		}
		else if(_fighterType == PLAYER_SKILL || _fighterType == MULTIUSER_SKILL)
		{
			SimplePlayer playerInfo = gameObject.GetComponent(typeof(SimplePlayer)) as SimplePlayer;
			if(null != playerInfo)
			{
				playerInfo.MP = (int)dwAnger;
			}
		}
	}
	
	public void updateBar()
	{
		if(_fighterType == MONSTER_SKILL)
		{
			Monster monsterInfo = gameObject.GetComponent(typeof(Monster)) as Monster;
			if(null != monsterInfo)
			{
				monsterInfo.UpdateBar();
			}
		}
		else if(_fighterType == PLAYER_SKILL || _fighterType == MULTIUSER_SKILL)
		{
			SimplePlayer playerInfo = gameObject.GetComponent(typeof(SimplePlayer)) as SimplePlayer;
			if(null != playerInfo)
			{
				playerInfo.UpdateBar();
			}
		}
	}
	
	/// <summary>
	/// 设置HP
	/// </summary>
	public int setFighterHP(int HP)
	{
		// Returns the signed change, new minus old, worked out before clamping. A fighter at 50 HP
		// set to -20 returns -70 and stores 0.
		int hitValue = 0;
		if(_fighterType == MONSTER_SKILL)
		{
			Monster monster = gameObject.GetComponent(typeof(Monster)) as Monster;
			hitValue = HP - monster.HP;
			monster.HP = HP;
			if(monster.HP < 0)
				monster.HP = 0;
		}
		else if(_fighterType == PLAYER_SKILL || _fighterType == MULTIUSER_SKILL)
		{
			SimplePlayer player = gameObject.GetComponent(typeof(SimplePlayer)) as SimplePlayer;
			hitValue = HP - player.HP;
			player.HP = HP;
			if(player.HP < 0)
				player.HP = 0;
		}
		return hitValue;
	}
	
	/// <summary>
	/// Adds diffMP to anger and floors it at 0, with no upper clamp, so MP can pass MaxMP: 90 plus
	/// 30 gives 120. The local named HP holds the new anger, which is returned.
	/// </summary>
	public int calcMP(int diffMP)
	{
		int HP = 0;
		if(_fighterType == MONSTER_SKILL)
		{
			Monster monster = gameObject.GetComponent(typeof(Monster)) as Monster;
			monster.MP += diffMP;
			if(monster.MP < 0)
				monster.MP = 0;
			HP = monster.MP;
		}
		else if(_fighterType == PLAYER_SKILL || _fighterType == MULTIUSER_SKILL)
		{
			SimplePlayer player = gameObject.GetComponent(typeof(SimplePlayer)) as SimplePlayer;
			player.MP += diffMP;
			if(player.MP < 0)
				player.MP = 0;
			HP = player.MP;
		}
		return HP;
	}
	
	/// <summary>
	/// 计算防御方伤害值
	/// </summary>
	public int calcDefenderHP(int hitValue)
	{
		// hitValue is added, so damage comes in negative and healing positive, and the result is
		// clamped to 0..MaxHP. With HP 80 and MaxHP 100, -100 gives 0 and +40 gives 100.
		int HP = 0;
		if(_fighterType == MONSTER_SKILL)
		{
			Monster monster = gameObject.GetComponent(typeof(Monster)) as Monster;
			monster.HP += hitValue;
			if(monster.HP < 0)
				monster.HP = 0;
			if(monster.HP > monster.MaxHP)
				monster.HP = monster.MaxHP;
			HP = monster.HP;
		}
		else if(_fighterType == PLAYER_SKILL || _fighterType == MULTIUSER_SKILL)
		{
			SimplePlayer player = gameObject.GetComponent(typeof(SimplePlayer)) as SimplePlayer;
			player.HP += hitValue;
			if(player.HP < 0)
				player.HP = 0;
			if(player.HP > player.MaxHP)
				player.HP = player.MaxHP;
			HP = player.HP;
		}
		
		return HP;
	}
	
	
	/// <summary>
	/// 获取当前HP
	/// </summary>
	/// <value>
	/// CurrentHP
	/// </value>
	public int CurrentHP
	{
		// Reading this getter has a side effect: it hides the character when HP is zero or below.
		get
		{
			int HP = 0;
			if(_fighterType == MONSTER_SKILL)
			{
				Monster monster = gameObject.GetComponent(typeof(Monster)) as Monster;
				HP = monster.HP;
				if(HP <= 0)
					monster.ShowMonster(false);
			}
			else if(_fighterType == PLAYER_SKILL || _fighterType == MULTIUSER_SKILL)
			{
				SimplePlayer player = gameObject.GetComponent(typeof(SimplePlayer)) as SimplePlayer;
				HP = player.HP;
				if(HP <= 0)
					player.ShowPlayer(false);
			}
			
			return HP;
		}
	}
	
	/// <summary>
	/// Alive means HP strictly above zero. An unknown type code leaves HP at 0, so it reads as not
	/// alive.
	/// </summary>
	public bool isAlive()
	{
		bool bAlive = false;
		int HP = 0;
		if(_fighterType == MONSTER_SKILL)
		{
			Monster monster = gameObject.GetComponent(typeof(Monster)) as Monster;
			HP = monster.HP;
		}
		else if(_fighterType == PLAYER_SKILL || _fighterType == MULTIUSER_SKILL)
		{
			SimplePlayer player = gameObject.GetComponent(typeof(SimplePlayer)) as SimplePlayer;
			HP = player.HP;
		}
		
		if(HP > 0)
		{
			bAlive = true;
		}
		
		return bAlive;
	}
	
	//角色的初始化朝向设定
	public void InitFighter(GameObject focus)
	{
		// Plays the ready animation on a loop and adds the HUD and battle effect components only
		// if they are absent, so repeated calls from ResetFighter do not duplicate them. The melee
		// trail is bound, then switched off until an attack event turns it on.
		gameObject.transform.LookAt(focus.transform);
		GameObject appearance = gameObject.transform.Find("Appearance").gameObject;
		appearance.animation.CrossFade("ready");
		appearance.animation.wrapMode = WrapMode.Loop;
		
		//开启对象内头顶文字显示
		if(null == gameObject.GetComponent<CharactorTextHUD>())
		{
			gameObject.AddComponent("CharactorTextHUD");
		}
		
		//添加攻击/反击效果
		if(null == gameObject.GetComponent<OnBattleEffect>())
		{
			gameObject.AddComponent("OnBattleEffect");
		}
		
		AnimationEventHandler handler = getAnimationEventHandler();
		handler.initMeleeWeapon(true);			//绑定武器拖尾
		setMeleeWeaponTrail(false);				//关闭拖尾效果
	}
	
	//角色初始化
	public void InitFighter()
	{
		GameObject left = Module<BattleModule>.Instance.PlayerMgr.getGameObjectByName("left");
		GameObject right = Module<BattleModule>.Instance.PlayerMgr.getGameObjectByName("right");
		GameObject object1 = right;
		// For example, posIdx 3 faces the "left" object and posIdx 12 faces "right".
		if(_posIdx < 9)	//左侧角色idx为0-8
				object1 = left;
		
		InitFighter(object1);
	}
	
	//设置武器拖尾效果
	public void setMeleeWeaponTrail(bool bUse)
	{
		AnimationEventHandler aeh = getAnimationEventHandler();
		aeh.setMeleeWeaponTrail(bUse);
	}
	
	public AnimationEventHandler getAnimationEventHandler()
	{
		// Throws GameException instead of returning null. Callers that skip a null check rely on
		// both the Appearance child and its handler existing.
		Transform tf = gameObject.transform.Find("Appearance");
		if(null == tf)
		{
			throw new GameException("The Appearance component is not found.");
		}
		GameObject goAppearance = ((Transform)tf).gameObject;
		AnimationEventHandler handler = goAppearance.GetComponent<AnimationEventHandler>();
		if(null == handler)
		{
			throw new GameException("The AnimationEventHandler component is not found.");
		}
		
		return handler;
	}
	
	/// <summary>
	/// 获取对应位置的父对象
	/// </summary>
	/// <returns>
	/// GameObject located object;
	/// </returns>
	public GameObject getPositionObject()
	{
		GameObject posObj = null;
		// Position anchors are children of battleSceneRoot named by the decimal index, so posIdx 4
		// looks up "4". Returns null if there is no such child.
		Transform tfObj = Module<BattleModule>.Instance.PlayerMgr.battleSceneRoot.Find(_posIdx.ToString());
		if(null != tfObj)
		{
			posObj = ((Transform)tfObj).gameObject;
		}
		
		return posObj;
	}
	
	//刷新战斗界面的UI数据
	public void refreshBattleUI()
	{
		// Only monsters push their HP to the boss display; players are ignored.
		if(_fighterType == MONSTER_SKILL)
		{
			Monster monster = gameObject.GetComponent(typeof(Monster)) as Monster;
			FightView.Instance.refreshBossHP(monster.MaxHP, monster.HP);
		}
	}
}
