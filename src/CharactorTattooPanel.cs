/*
 * Shows one player in a character panel: a coloured name, the occupation, a live render of a copy
 * of the player's appearance model, and the worn tattoo table. Initialize binds the panel to a
 * player and creates the render texture. It also builds the handlers for the player's info and
 * tattoo container events but does not attach them, so callers attach and detach them with
 * RegisterEventHandler and UnRegisterEventHandler. Once attached, either event calls RefreshPanel
 * and RefreshTattooTable again.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.PackModule;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic;

public class CharactorTattooPanel : MonoBehaviour{
	
	public UILabel Name;
	public UILabel OcupationName;
	public UISprite InFormation;
	
	public UITexture AppearanceUI;
	public GameObject AppearanceRoot;
	public Camera AppearanceCamera;
	
	public Player Player{ get; set; }
	
	int _index;
	public int Index{
		get{ return _index; }
	}
	GameObject _appearance;
	RenderTexture _appearanceTexture;
	Player.PlayerInfoChange _infoChangeEvent;
	
	PackObjContainer.ContainerChangeEventHandler _tattooChangeEvent;

	public void Initialize( int index, Player player, bool inFormation ){
		if( player == null )
		{	
			Debug.LogError("Error player initialized to character panel.");
			return;
		}
		
		_index = index;
					
		// On a player switch, handlers are detached from the old player before DestroyAppearance
		// clears Player, because UnRegisterEventHandler only works while Player is set.
		// DestroyAppearance also releases the texture, so it is rebuilt below.
		if( player != this.Player ){
			UnRegisterEventHandler();
			DestroyAppearance();
			
			Player = player;
			_infoChangeEvent = new Player.PlayerInfoChange( OnPlayerInfoChange );
			_tattooChangeEvent = new PackObjContainer.ContainerChangeEventHandler( RefreshTattooTable );
		}
		
		if( ! _appearanceTexture )
		{
			// The texture is 340x560 with a 32-bit depth buffer. The camera renders into it and
			// the UI texture displays it.
			_appearanceTexture = new  RenderTexture(340, 560, 32);
			_appearanceTexture.name = "appTexure"+_index;
			_appearanceTexture.Create();
			AppearanceCamera.targetTexture = _appearanceTexture;
			AppearanceUI.mainTexture = _appearanceTexture;
			AppearanceCamera.gameObject.active = false;
			AppearanceCamera.gameObject.active = true;
		}
		
		InFormation.enabled = inFormation;
		
		RefreshPanel();
		RefreshTattooTable();
	}
	
	public void DestroyAppearance(){
		AppearanceCamera.targetTexture = null;
		AppearanceUI.material = null;
		if( _appearanceTexture ){
			_appearanceTexture.Release();
			_appearanceTexture = null;
		}

		Player = null;
		_tattooChangeEvent = null;
		_infoChangeEvent = null;
	}
	
	public void RegisterEventHandler()
	{
		if( Player )
		{
			Player.PlayerInfoChangeEvent += _infoChangeEvent;
			Player.TattooContainer.ContainerChangeEvent += _tattooChangeEvent;
		}
	}
	
	public void UnRegisterEventHandler()
	{
		if( Player )
		{
			Player.PlayerInfoChangeEvent -= _infoChangeEvent;
			Player.TattooContainer.ContainerChangeEvent -= _tattooChangeEvent;
		}
	}
	
	void OnDestroy()
	{
		UnRegisterEventHandler();
		
		if( _appearanceTexture ){
			_appearanceTexture.Release();
		}
	}

	void RefreshPanel(){
		if( Player.IsMaster )
			Name.text = "[" + NGUITools.EncodeColor(new Color(209/255f,209/255f,209/255f)) + "]" + Player.Name;
		else
			Name.text = "[" + NGUITools.EncodeColor(GameDefines.QualityTextColor(Player.RoleBaseInfo.roleType-1)) + "]" + Player.Name;
		// Occupation is 1-based, so occupation 1 reads entry 0 of OcupationName.
		OcupationName.text = Localization.GetString( GameDefines.OcupationName[Player.RoleBaseInfo.ocupation - 1] );
		
		//Clear appearance.
		while( AppearanceRoot.transform.GetChildCount() > 0 )
		{ 
			// DestroyImmediate removes the child at once, so the child count drops and the loop
			// ends. A deferred destroy would leave child 0 in place on every pass.
			GameObject g = AppearanceRoot.transform.GetChild(0).gameObject;
			Object.DestroyImmediate( g );
		}
		
		// The player's Appearance child is copied under AppearanceRoot and moved to that root's
		// layer, so the panel shows a copy and leaves the player's own model where it is.
		GameObject appareanceModel = Player.gameObject.transform.FindChild( "Appearance" ).gameObject;
		GameObject appearance = NGUITools.AddChild(AppearanceRoot, appareanceModel );
		WelnoRio.SetLayer( appearance, AppearanceRoot.layer );
		WelnoRio.UnlitMaterial(appearance);
		
		if( appearance != null && appearance.animation != null )
		{
			appearance.animation[ "stand" ].wrapMode = WrapMode.Loop;
			appearance.animation.Play( "stand" );
			appearance.SetActiveRecursively( true );
		}
	}
	
	//Refresh tattoo wearing table.
	public WearTattooTable WearTable;
	public void RefreshTattooTable()
	{
		// Only the panel whose player is selected in TattooBagView fills WearTable, so the table
		// shows just that player's tattoos.
		if( TattooBagView.Instance.currentPlayer == Player )
			WearTable.InitialTable( Player.TattooContainer.Objects );
	}
	
	//Recept player info module.
	public void OnPlayerInfoChange( Player player )
	{
		// A mismatch is only logged. The panel still refreshes from its own Player.
		if( player != Player )
		{ 
			Debug.LogError("Recept error player info change event.");
		}
		
		RefreshPanel();
		RefreshTattooTable();
	}
}
