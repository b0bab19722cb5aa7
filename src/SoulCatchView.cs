/*
 * Drives the soul catching screen. Its buttons catch one soul, start or stop repeated catching,
 * hire a catcher and convert souls, each through TattooModule, and TattooModule change events
 * refresh the catcher and soul container views. The change handler is attached when the UI block
 * opens and detached when it closes, and closing also stops repeated catching. While the tattoo
 * teaching step is active, several handlers point the teaching arrow at the next control to use.
 */
using UnityEngine;
using System.Collections;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.TattooModule;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.VIPModule;
using Assets.GameLogic.GameModules.TeachingModule;


public class SoulCatchView : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so it holds the most recently awakened view. Other components use it to reach
	/// this screen.
	/// </summary>
	public static SoulCatchView Instance;
	
	public CatcherView catcherView;
	public SoulContainerView soulContainerView;
	
	/*funcs*/
	public GameObject catchFunc;
	public GameObject convertFunc;
	public GameObject catchAllFunc;
	public GameObject hireFunc;
	
	public float catchAllInterval;
	public Transform seniorCatcher;
	public GameObject effectPrefab;
	
	TattooModule.Change _changeEvent;
	/// <summary>
	/// True while the repeated catch coroutine should keep running. While it is set, single
	/// catches, hiring and conversion are ignored.
	/// </summary>
	bool _repeatCatch;
	
	bool _showCatchAll = true;
	bool _showHire = true;
	
	/// <summary>
	/// When true, converting or hiring first asks for confirmation. Ticking the box in that dialog
	/// turns the prompt off.
	/// </summary>
	bool _hintConvert = true;
	bool _hintHire = true;
	
	void Awake()
	{
		Instance = this;
	}
	
	void Start()
	{
		// The delegate is created once so the same instance can be removed from ChangeEvent when
		// the block closes.
		_changeEvent = new TattooModule.Change( OnTattooModuleChange );
	}
	
	void OnDestroy()
	{
	}
	
	public void ShowHireEffect()
	{
		// The effect is parented to seniorCatcher, moved to its layer, and placed at its origin at
		// unit scale.
		GameObject eff = Instantiate( effectPrefab ) as GameObject;
		eff.transform.parent = seniorCatcher;
		WelnoRio.SetLayer( eff, seniorCatcher.gameObject.layer );
		eff.transform.localPosition = Vector3.zero;
		eff.transform.localScale = Vector3.one;
	}
	
	void OnTattooModuleChange( TattooModule.ChangeReason reason )
	{
		if( reason == TattooModule.ChangeReason.Init )
		{
			RefreshView();
		}
		else if( reason == TattooModule.ChangeReason.CatchSoul )
		{
			// Only the cell of the soul just caught is refreshed, using the soul's position as the
			// cell index.
			TattooObj catchedSoul = Module<TattooModule>.Instance.RencentCatched;
			if( catchedSoul != null )
			{	
				soulContainerView.RefreshCell( catchedSoul );
				
				//Teach drag.
				TeachingManager teachManager = Module<TeachingManager>.Instance;
				if( teachManager.Prompt == PromptType._tattoo )
				{
					// Teaching: after a catch, the arrow moves to the first occupied soul cell to
					// show dragging.
					SoulCell first = soulContainerView.GetFirstSoulCell();
					if( first != null )
					{ 
						Module<TeachingManager>.Instance
							.showHorizonPrompt( first.gameObject, 130, showMode._right, 0, ArrowLocation.noSpecify );
						teachManager.setHorizonText( Localization.GetString("teach_drag") );
					}
				}
			}
			
			catcherView.RefreshView();
		}
		else if( reason == TattooModule.ChangeReason.DropSoul )
		{
			RefreshView();
			
			//Teaching
			TeachingManager teach = Module<TeachingManager>.Instance;
			if( teach.Prompt == PromptType._tattoo ){
				Transform goBack = WelnoRio.GetChildRecursively( Instance.gameObject, "ToTattoo" );
				Module<TeachingManager>.Instance
					.showHorizonPrompt( goBack.gameObject, 130, showMode._left, 0, ArrowLocation.noSpecify );
				teach.setHorizonText( Localization.GetString("teach_goto_tattoo_bag") );
			}
		}
		else if( reason == TattooModule.ChangeReason.ConvertSouls )
		{
			RefreshView();
		}
		else if( reason == TattooModule.ChangeReason.Hire )
		{
			catcherView.RefreshView();
		}
	}
	
	void OnUIToggle(UIBlock ui)
	{ 
		if( ui.Opened ){
			Module<TattooModule>.Instance.ChangeEvent += _changeEvent;
			RefreshView();
			
			//Teaching entrance ensure.
			TeachingManager teachManager = Module<TeachingManager>.Instance;
			if( teachManager.Prompt == PromptType._tattoo )
			{
					Module<TeachingManager>.Instance
					.showHorizonPrompt( catchFunc, 130, showMode._right, 0, ArrowLocation.noSpecify );
				teachManager.setHorizonText( Localization.GetString("teach_call_tattoo") );
			}
		}
		else{
			// Clearing the flag lets a running CatchSoulRepeat leave its loop at its next check.
			_repeatCatch = false;
			Module<TattooModule>.Instance.ChangeEvent -= _changeEvent;	
		}
	}
	
	void OnCatchSoul()
	{ 
		if( !_repeatCatch )
			Module<TattooModule>.Instance.DoCatchSoul();
	}
	
	void OnCatchSoulAll()
	{
		if (VipOneKeyFunction())
		{
			UILabel label = catchAllFunc.GetComponentInChildren<UILabel>();
			// The button label doubles as the toggle state. The start text means idle, and
			// anything else means a repeat is running.
			if( label.text == Localization.GetString("tattoo_soul_catchall") )
			{
				_repeatCatch = true;
				label.text = Localization.GetString("tattoo_soul_catchall_stop");
				// Stopping first means at most one CatchSoulRepeat runs at a time.
				StopCoroutine("CatchSoulRepeat");
				StartCoroutine("CatchSoulRepeat", catchAllInterval);
			}
			else
			{
				_repeatCatch = false;
				label.text = Localization.GetString("tattoo_soul_catchall");
			}
		}
		else
		{
			NotifyVipOneKeyFunction();
		}
	}
	
	void EnsureVIP( UIMsgBox.Result result)
	{
		if (result.ResultID == UIMsgBox.ResultID.YES)
		{
			MainUI.Instance.ToggleUIBlock("VIPShow");
		}
	}

	IEnumerator CatchSoulRepeat( float interval )
	{
		UILabel label = catchAllFunc.GetComponentInChildren<UILabel>();
		TattooModule module = Module<TattooModule>.Instance;
		// Catches at once, then waits interval seconds before the next catch. It stops when the
		// flag is cleared or DoCatchSoul returns false, then resets the flag and the label. For
		// example, an interval of 0.5 gives about two catches per second.
		while( _repeatCatch && module.DoCatchSoul() )
		{
			yield return new WaitForSeconds( interval );
		}
		_repeatCatch = false;
		label.text = Localization.GetString("tattoo_soul_catchall");
	}
	
	void OnHireCatcher()
	{ 
		if( VipHireFunction() )
		{
			if( !_repeatCatch )
			{
				Player master = Module<CharacterManager>.Instance.MasterPlayer();
				uint gold = master.GetAttribute( CProto.CONSTANT.LIFEATT_GOLD );
				int cost = GameDefines.CSConfig.HireCatcherCost;
				// Gold is compared as uint against the cast cost, so a cost of 500 needs at least
				// 500 gold.
				if( gold >= (uint)cost )
				{ 
					SoulCatcherData data = Module<TattooModule>.Instance.GetCatcherData( GameDefines.CSConfig.HireCatcherID );
					string catcherName = data.name;
					
					// Hiring goes ahead only when the current catcher id is below the hire catcher
					// id. Otherwise a warning says hiring is unnecessary.
					if( Module<TattooModule>.Instance.CurrentCatcher < GameDefines.CSConfig.HireCatcherID )
					{
						if( _hintHire )
						{
							UIMsgCenter.MsgBox( 
								string.Format( Localization.instance.Get("tattoo_soul_hire_hint"), catcherName, cost)
								, UIMsgBox.ButtonType.YESNO_CHECK
								, new UIMsgBox.OnMsgBoxResult(OnConfirmHireCatcher)
								, null 
								);
						}
						else
						{
							Module<TattooModule>.Instance.DoHireCatcher();
						}			
					}
					else
					{
						UIMsgCenter.Warning( 
							string.Format( Localization.instance.Get("tattoo_soul_hire_cond_unnecessary"), catcherName)
						);
					}
				}
				else
				{ 
					UIMsgCenter.Warning( Localization.GetString("tattoo_soul_catch_cond_lackgold") );
				}
			}
		}
		else
		{
			NotifyVipHireFunction();
		}
	}
	
	void OnConfirmHireCatcher( UIMsgBox.Result result )
	{ 
		if( result.ResultID == UIMsgBox.ResultID.YES )
		{
			Module<TattooModule>.Instance.DoHireCatcher();
			
			// Yes with the box ticked turns the hint off. No turns it back on.
			_hintHire = !result.Checked;
		}
		else
		{
			_hintHire = true;
		}
	}
	
	void OnConvertSoul()
	{ 
		if( !_repeatCatch )
		{
			// Confirmation is asked only when there are souls. With zero souls, conversion runs
			// straight away.
			if( _hintConvert && Module<TattooModule>.Instance.SoulWorksInst.SoulCount != 0 )
			{ 
				UIMsgCenter.MsgBox( 
				
					string.Format( Localization.instance.Get("tattoo_soul_convert_hint") )
					, UIMsgBox.ButtonType.YESNO_CHECK
					, new UIMsgBox.OnMsgBoxResult(OnConfirmConvertSoul)
					, null 
				);
			}
			else
			{	
				Module<TattooModule>.Instance.DoConvertSouls();
			}
		}
	}
	
	void OnConfirmConvertSoul( UIMsgBox.Result result )
	{ 
		if( result.ResultID == UIMsgBox.ResultID.YES )
		{
			Module<TattooModule>.Instance.DoConvertSouls();
			
			_hintConvert = !result.Checked;
		}
		else
		{
			_hintConvert = true;
		}
	}
	
	void OnOpenTattooBag()
	{
		MainUI.Instance.ToggleUIBlock( "TattooBag" );
	}

	private bool VipOneKeyFunction()
	{
		bool result = Module<VIPManager>.Instance.CurrentVipInfo.BasData.openTattooOnekey != 0?true:false;
		return result;
	}
	
	private bool VipHireFunction()
	{
		bool result = Module<VIPManager>.Instance.CurrentVipInfo.BasData.openTattooHire != 0?true:false;
		return result;
	}
	
	private void NotifyVipOneKeyFunction()
	{
		VIPManager vip = Module<VIPManager>.Instance;
		short level = 1;
		// Finds the lowest VIP level that enables one-key catching. If no level does, the tip
		// shows level 1. For example, flags off at levels 0 to 2 and on at 3 gives 3.
		for (short lv = 0; lv < VIPManager.VipLevelCount; lv++)
		{
			VIPInfo info = vip.GetVipInfo(lv);
			if (info.BasData.openTattooOnekey != 0)
			{
				level = lv;
				break;
			}
		}
		UIMsgCenter.Notify(string.Format(Localization.GetString("vip_function_tip"),level), false);
	}
	
	private void NotifyVipHireFunction()
	{
		VIPManager vip = Module<VIPManager>.Instance;
		short level = 1;
		// Same search as above, using the hire flag.
		for (short lv = 0; lv < VIPManager.VipLevelCount; lv++)
		{
			VIPInfo info = vip.GetVipInfo(lv);
			if (info.BasData.openTattooHire != 0)
			{
				level = lv;
				break;
			}
		}
		UIMsgCenter.Notify(string.Format(Localization.GetString("vip_function_tip"),level), false);
	}
	
	
	void RefreshView(){
		catcherView.RefreshView();
		soulContainerView.RefreshView();
	}
	
	public bool Opened()
	{
		UIBlock ui = GetComponent<UIBlock>();
		return ui.Opened;
	}
}
