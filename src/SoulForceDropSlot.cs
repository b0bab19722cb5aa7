/*
 * Drop target that takes a soul dragged out of the soul grid and drops it into the tattoo bag
 * through TattooModule, refusing with a notice when the bag is full. Each frame it checks whether
 * any cell is being dragged and plays the ear pod tweens forward or back when that changes.
 * Hovering with a droppable cell plays the shutter tweens. During the tattoo teaching step, each
 * drag start or end also moves the teaching arrow.
 */
using UnityEngine;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.TattooModule;
using Assets.GameLogic.GameModules.TeachingModule;

public class SoulForceDropSlot : IconDropSlot {
	public GameObject earPod;
	public GameObject shutters;
	
	UITweener[] _earPodtweeners;
	UITweener[] _shuttertweeners;
	
	void Awake(){
		// The tweens are collected and disabled so they stay still until played.
		_earPodtweeners = earPod.GetComponentsInChildren<UITweener>();
		_shuttertweeners = shutters.GetComponentsInChildren<UITweener>();
		
		foreach( UITweener t in _earPodtweeners)
			t.enabled = false;
		foreach( UITweener t in _shuttertweeners)
			t.enabled = false;
	}
	
	protected override bool CanDropIn(IconCell cell){
		bool b = cell is SoulCell;
		return b;
	}
	
	protected override void OnDropedIn(IconCell cell){
		SoulCell sc = cell as SoulCell;
		if( sc )
		{
			if( Module<TattooModule>.Instance.TattooBag.IsBagFull() ){
				UIMsgCenter.Notify( Localization.GetString("tattoo_soul_drop_fullpack_notify"), false );
			}
			else
			{
				Module<TattooModule>.Instance.DoDropSoul( sc.Soul.Pos );
			}
		}
	}
	
	bool _showDrop;
	void Update(){
		// Polled every frame, but ShowEarPod acts only when the drag state differs from _showDrop.
		ShowEarPod( DragController.DragedCell != null );
	}
	
	protected override void ShowDropedIn(bool show)
	{
		foreach( UITweener t in _shuttertweeners)
			t.Play( show );
	}
	
	void ShowEarPod( bool show )
	{
		if( show != _showDrop )
		{
			foreach( UITweener t in _earPodtweeners)
				t.Play( show );
			
			//Teaching
			TeachingManager teach = Module<TeachingManager>.Instance;
			if( teach.Prompt == PromptType._tattoo )
			{ 
				// A full bag advances the teaching step and points the arrow at ToTattoo. A drag
				// start points it at this slot, and a drag end points it back at the first
				// occupied soul cell.
				if( Module<TattooModule>.Instance.TattooBag.IsBagFull() )
				{
					teach.UpdatePrompt();
					Transform goBack = WelnoRio.GetChildRecursively( SoulCatchView.Instance.gameObject, "ToTattoo" );
					Module<TeachingManager>.Instance
							.showHorizonPrompt( goBack.gameObject, 130, showMode._left, 0, ArrowLocation.noSpecify );
					teach.setHorizonText( Localization.GetString("teach_goto_tattoo_bag") );
				}
				else if( show )
				{ 
					Module<TeachingManager>.Instance
						.showHorizonPrompt( gameObject, 130, showMode._right, 0, ArrowLocation.noSpecify );
					teach.setHorizonText( Localization.GetString("teach_drop") );
				}
				else
				{ 
					SoulCell first = SoulCatchView.Instance.soulContainerView.GetFirstSoulCell();
					if( first != null )
					{ 
						Module<TeachingManager>.Instance
							.showHorizonPrompt( first.gameObject, 130, showMode._right, 0, ArrowLocation.noSpecify );
						teach.setHorizonText( Localization.GetString("teach_drag") );
					}
				}
			}
			
			// Stored last, so the block above runs once per change instead of every frame.
			_showDrop = show;
		}
	}
}
