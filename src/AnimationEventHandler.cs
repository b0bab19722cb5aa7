/*
 * Handles animation events on a battle character and tracks its weapon points. Awake caches named
 * child transforms in a bind-point table that every later lookup reads. OnHitPoint and
 * OnEffectPoint pass hit and effect notices to the battle module's managers, or to the skill
 * preview when there is no battle module. initMeleeWeapon must run after Awake: it finds the "v_1"
 * emit points that AttackCount, the trail toggles, dispose and enableMeleeWeapon rely on. The
 * remaining attack count comes from those emit points, or else from "v_attack" points, which
 * getAttackPoint also stores in the shared table.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Core.Helper;

public class AnimationEventHandler : MonoBehaviour
{
	/// <summary>
	/// The four flag properties only store and return their backing fields; nothing in this class
	/// changes them itself.
	/// </summary>
	public bool IsAttack
	{
		set
		{
			_isAttack = value;
		}
		get
		{
			return _isAttack;
		}
	}
	
	public bool IsNotified
	{
		set
		{
			_isNotified = value;
		}
		get
		{
			return _isNotified;
		}
	}
	
	public bool IsAttacked
	{
		set
		{
			_isAttacked = value;
		}
		get
		{
			return _isAttacked;
		}
	}
	
	public bool IsEmit
	{
		set
		{
			_isEmit = value;
		}
		get
		{
			return _isEmit;
		}
	}
	
	/// <summary>
	/// Names not found under this object are left out of the table, so later code must look them up
	/// through getBindPointbyName or ContainsKey.
	/// </summary>
	private void Awake()
	{
		initBindPoint( "v_Lweapon" );
		initBindPoint( "v_Rweapon" );
		
		initBindPoint( "v_Back_L" );
		initBindPoint( "v_Back_R" );
		initBindPoint( "v_Back" );
		initBindPoint( "v_body" );
		initBindPoint( "v_root" );
		
		initBindPoint( "v_head" );
		initBindPoint( "v_hud" );
	}
	
	/// <summary>
	/// Only transforms that were found are stored; each name is registered once in Awake, so Add
	/// never meets a duplicate key here.
	/// </summary>
	void initBindPoint( string hangName )
	{
		Transform trans = WelnoRio.GetChildRecursively( gameObject, hangName );
		if( trans != null )
		{
			_bindPointTable.Add( hangName, trans );
		}
	}
	
	/// <summary>
	/// Returns null when root has no child with that name; unlike initBindPoint it stores nothing.
	/// </summary>
	GameObject getHangPointbyName( GameObject root, string hangName )
	{
		GameObject target = null;
		Transform _trans = WelnoRio.GetChildRecursively( root, hangName );
		if( _trans != null) target = _trans.gameObject;
		return target;		
	}
	

	
	/// <summary>
	/// Filled by initMeleeWeapon and resetResidueAttackCount; other code may overwrite it through
	/// this setter.
	/// </summary>
	public int residueAttackCount
	{
		get
		{
			return _residueAttackCount;
		}
		set
		{
			_residueAttackCount = value;
		}
	}
	
	/// <summary>
	/// Counts the emit points found by initMeleeWeapon, giving 0, 1 or 2; for example, only the
	/// left weapon having a "v_1" child gives 1.
	/// </summary>
	public int AttackCount
	{
		get
		{
			int count = 0;
			if ( _lWeaponEmitPoint != null ) count++;
			if ( _rWeaponEmitPoint != null ) count++;	
			return count;
		}
	}
	
	/// <summary>
	/// Sends an "OnHit" event with this object as the sender. The round manager is used only when
	/// both the module and RoundMgr exist; otherwise the skill preview is used. The sound plays
	/// even when neither receiver is present.
	/// </summary>
	public void OnHitPoint()
	{
		uScriptCustomEvent.CustomEventData onHitEventData = new uScriptCustomEvent.CustomEventData("OnHit", null, this.gameObject );
		if( Assets.Core.Module<Assets.GameLogic.GameModules.BattleModule.BattleModule>.Instance != null && Assets.Core.Module<Assets.GameLogic.GameModules.BattleModule.BattleModule>.Instance.RoundMgr != null )
		{
			Assets.Core.Module<Assets.GameLogic.GameModules.BattleModule.BattleModule>.Instance.RoundMgr.NotifyDefenders( onHitEventData );
		}
		else if( SkillPreview.Instance != null )
		{
			SkillPreview.Instance.preView.NotifyDefenders( onHitEventData );
		}
		AudioManager.Instance.PlayEffect("E9",false);
		
	}
	
	public void OnEffectPoint()
	{
		// The OnBattleEffect sits on this object's parent and spawns its effect only when it is
		// flagged as a pre-effect.
		GameObject parentGO = transform.parent.gameObject ;
		if( parentGO != null )
		{
			OnBattleEffect effect = parentGO.GetComponent<OnBattleEffect>();
			if( effect != null )
			{
				if( effect.isPreEffect )
				{
					effect.spawnEffect();
				}
			}
		}
		// Unlike OnHitPoint, only the module instance is checked here, not its ActionMgr.
		if (  Assets.Core.Module<Assets.GameLogic.GameModules.BattleModule.BattleModule>.Instance != null )
		{
			Assets.Core.Module<Assets.GameLogic.GameModules.BattleModule.BattleModule>.Instance.ActionMgr.onEffect();
		}
		else if( SkillPreview.Instance != null )
		{
			SkillPreview.Instance.preView.onEffect();
		}
	}

	
	/// <summary>
	/// Both trail helpers take an emit point whose parent object carries the MeleeWeaponTrail; this
	/// one sets only Use.
	/// </summary>
	protected void useMeleeWeaponTrail( GameObject root, bool use )
	{
		if( root != null )
		{
			Transform trans = root.transform;
			GameObject weapon = trans.parent.gameObject;
			if( weapon != null )
			{
				MeleeWeaponTrail trail = weapon.GetComponent<MeleeWeaponTrail>();	
				if( trail != null )
				{
	    			trail.Use = use;	
				}
			}
		}
	}
	
	/// <summary>
	/// Turning Emit on also turns Use on, so the trail never emits while unused; turning it off
	/// leaves Use as it was.
	/// </summary>
	protected void setMeleeWeaponTrail( GameObject root, bool Emit )
	{
		if( root != null )
		{
			Transform trans = root.transform;
			GameObject weapon = trans.parent.gameObject;
			if( weapon != null )
			{
				MeleeWeaponTrail trail = weapon.GetComponent<MeleeWeaponTrail>();	
				if( trail != null )
				{
	    			trail.Emit = Emit;
					if ( Emit ) trail.Use = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Acts only on the emit points that initMeleeWeapon found.
	/// </summary>
	public void setMeleeWeaponTrail( bool Emit )
	{
		if( _lWeaponEmitPoint != null )
		{
			setMeleeWeaponTrail( _lWeaponEmitPoint, Emit );
		}
		if( _rWeaponEmitPoint != null )
		{
			setMeleeWeaponTrail( _rWeaponEmitPoint, Emit );
		}
	}

	/// <summary>
	/// In battle, emit points are the "v_1" children of the hand weapon bind points, and their
	/// trails are enabled. Outside battle, back bind points are used, and their trails are switched
	/// off and stop emitting.
	/// </summary>
	public void initMeleeWeapon( bool bInBattle = false )
	{
		if( bInBattle )
		{
			// The null check guards the dictionary indexer on the next line, which would throw for
			// a missing key.
			if( getBindPointbyName( "v_Lweapon" ) != null )
			{
				Transform lWeapon = _bindPointTable["v_Lweapon"];
				_lWeaponEmitPoint = getHangPointbyName(lWeapon.gameObject, "v_1" );
				InitMeleeWeapon( _lWeaponEmitPoint );
			}
			
			if( getBindPointbyName( "v_Rweapon" ) != null )
			{
				Transform rWeapon = _bindPointTable["v_Rweapon"];
				_rWeaponEmitPoint = getHangPointbyName( rWeapon.gameObject, "v_1" );
				InitMeleeWeapon( _rWeaponEmitPoint );
			}
			
			// Emit points take priority: two hand weapons with "v_1" give 2. With no emit points,
			// the number of "v_attack" points found is used instead.
			if( AttackCount != 0 )
			{
				_residueAttackCount = AttackCount;
			}
			else
			{
				List<Transform> attackPointList = new List<Transform>();
				getAttackPoint( ref attackPointList );
				// getAttackPoint adds at most two points, so the byte cast keeps the value.
				_residueAttackCount = (byte)attackPointList.Count;
			}
		}
		else
		{
			// "v_Back" and "v_Back_L" both write the left emit point, so when both exist the later
			// "v_Back_L" result replaces it, even with null. The "v_Back" trail has still been
			// switched off by then.
			if( _bindPointTable.ContainsKey( "v_Back" ))
			{
				Transform trans = _bindPointTable["v_Back"];
				if( trans != null )
				{
					_lWeaponEmitPoint = getHangPointbyName( trans.gameObject, "v_1" );
    				useMeleeWeaponTrail( _lWeaponEmitPoint, false );
					setMeleeWeaponTrail( _lWeaponEmitPoint, false );
				}
			}
			
			if( _bindPointTable.ContainsKey( "v_Back_L" ))
			{
				Transform trans = _bindPointTable["v_Back_L"];
				if( trans != null )
				{
					_lWeaponEmitPoint = getHangPointbyName( trans.gameObject, "v_1" );
    				useMeleeWeaponTrail( _lWeaponEmitPoint, false );
					setMeleeWeaponTrail( _lWeaponEmitPoint, false );
				}
			}
			
			if( _bindPointTable.ContainsKey( "v_Back_R" ))
			{
				Transform trans = _bindPointTable["v_Back_R"];
				if( trans != null )
				{
					_rWeaponEmitPoint = getHangPointbyName( trans.gameObject, "v_1" );
    				useMeleeWeaponTrail( _rWeaponEmitPoint, false );
					setMeleeWeaponTrail( _rWeaponEmitPoint, false );
				}
			}
		}
	}
	
	/// <summary>
	/// Disables the trail component outright; InitMeleeWeapon below turns it back on.
	/// </summary>
	protected void deInitMeleeWeapon( GameObject root )
	{
		if( root != null )
		{
			Transform trans = root.transform;
			GameObject weapon = trans.parent.gameObject;
			if( weapon != null )
			{
				MeleeWeaponTrail trail = weapon.GetComponent<MeleeWeaponTrail>();	
				if( trail != null )
				{
    				trail.enabled = false;
				}
			}
		}
	}

	protected void InitMeleeWeapon( GameObject root )
    {
		if( root != null )
		{
			Transform trans = root.transform;
			GameObject weapon = trans.parent.gameObject;
			if( weapon != null )
			{
				MeleeWeaponTrail trail = weapon.GetComponent<MeleeWeaponTrail>();	
				if( trail != null )
				{
	    			trail.enabled = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Only disables the trails; emit points and the bind table are kept, so enableMeleeWeapon can
	/// turn the trails on again.
	/// </summary>
	public void dispose()
	{
		if( _rWeaponEmitPoint != null )
		{
			deInitMeleeWeapon( _rWeaponEmitPoint );
		}
		if( _lWeaponEmitPoint != null )
		{
			deInitMeleeWeapon( _lWeaponEmitPoint );
		}
	}
	
	public void enableMeleeWeapon()
	{
		if( _rWeaponEmitPoint != null )
		{
			InitMeleeWeapon( _rWeaponEmitPoint );
		}
		if( _lWeaponEmitPoint != null )
		{
			InitMeleeWeapon( _lWeaponEmitPoint );
		}
	}

	
	/// <summary>
	/// Returns null for names that are missing from the table.
	/// </summary>
	public Transform getBindPointbyName( string bindpoint )
	{
		Transform tgTransfrom = null ;
		if( _bindPointTable.ContainsKey( bindpoint ) )
		{
			tgTransfrom = _bindPointTable[bindpoint];
		}
		
		return tgTransfrom ;
	}
	
	/// <summary>
	/// Appends to the caller's list without clearing it. When both hands have a "v_attack" point,
	/// the right one is the one left in the table.
	/// </summary>
	public void getAttackPoint( ref List<Transform> attackPointlist )
	{
		Transform[] weaponslot = new Transform[2];
		weaponslot[0] = getBindPointbyName("v_Lweapon");
		weaponslot[1] = getBindPointbyName("v_Rweapon");
		
		if( weaponslot[0] != null )
		{
			Transform trans = WelnoRio.GetChildRecursively(weaponslot[0].gameObject, "v_attack");
			if (trans!=null)
			{
				attackPointlist.Add(trans);
				_bindPointTable["v_attack"] = trans;
			}
		}
		
		if( weaponslot[1] != null )
		{
			Transform trans = WelnoRio.GetChildRecursively(weaponslot[1].gameObject, "v_attack");
			if (trans!=null)
			{
				attackPointlist.Add(trans);
				_bindPointTable["v_attack"] = trans;
			}
			
		}
		
		// The whole-object search runs only when neither hand bind point exists and no "v_attack"
		// has been cached yet. A repeat call with a cached entry therefore adds nothing to the
		// list.
		if( weaponslot[0] == null && weaponslot[1] == null && ! _bindPointTable.ContainsKey( "v_attack" ) )
		{	
			Transform trans = WelnoRio.GetChildRecursively(this.gameObject, "v_attack");
			if (trans!=null)
			{
				attackPointlist.Add(trans);
				_bindPointTable["v_attack"] = trans;
			}
		}
	}
	
	/// <summary>
	/// Uses the same order as initMeleeWeapon. If nothing is found and nothing is cached, the count
	/// is left unchanged.
	/// </summary>
	public void resetResidueAttackCount()
	{
		if( AttackCount != 0 )
		{
			_residueAttackCount = AttackCount;
		}
		else
		{
			List<Transform> attackPointList = new List<Transform>();
			getAttackPoint( ref attackPointList );
			if( attackPointList.Count != 0 )
			{
				_residueAttackCount = (byte)attackPointList.Count;
			}
			else if( _bindPointTable.ContainsKey("v_attack"))
			{
				_residueAttackCount = 1;
			}
		}
	}
	
	private bool _isAttack = false;
	private bool _isNotified = false;
	
	private bool _isAttacked = false;
	private bool _isEmit = false;
	
	/// <summary>
	/// Set by initMeleeWeapon; they stay null when no "v_1" child was found.
	/// </summary>
	private GameObject _lWeaponEmitPoint;
	private GameObject _rWeaponEmitPoint;

	/// <summary>
	/// Keyed by child name. Awake fills it, and getAttackPoint may add or replace the "v_attack"
	/// entry later.
	/// </summary>
	private Dictionary<string, Transform> _bindPointTable = new Dictionary<string, Transform>();
	int _residueAttackCount = 0;
}
