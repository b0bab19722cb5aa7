/*
 * Drives one world map tile: its lock, player and fly flags set its colour and decide whether
 * choosing it warps the airship to the tile's link map, a nearby map or the main city. WaitVerify
 * marks the tile selected, which OnEnter requires before it calls ConfirmTransmit; that checks the
 * player's SP attribute and then calls Judge. Judge picks a target type, EnterLinkmap finds a
 * transmit point and tweens the airship there, and EndAnimation starts the warp and subscribes to
 * the scene-loaded event. Update polls the shared _isLoaded and _zoomEnd flags and, once both are
 * set, hides the map UI and restores the tile through ResetMethod. In PVP the tile also shows a
 * bar, and clicks lead to bidding or a direct warp.
 */
using UnityEngine;

using System;

using System.Collections.Generic;
using System.Threading;

using Assets.Core;
using Assets.Core.Helper;

using Assets.GameLogic.GameModules.Worldmap;
using Assets.GameLogic.GameModules.ArmyGroupModule;
using Assets.GameLogic.GameModules.CharacterModule;

using CProto;

[AddComponentMenu ("DRAVEVAN/WorldMapTool/Map Tile")]
public class WorldMapTile : MonoBehaviour
{
	public enum Direct
	{
		LeftUp,
		LeftDown,
		RightUp,
		RightDown,
	}

	/// <summary>
	/// Copied into ID in Awake and Judge. Tile 0 is special: it targets the main city, is never
	/// highlighted and skips the SP check and the OnEnter notice.
	/// </summary>
	public int mapID = 0;//划片标识
	private uint ID;
	private uint _mainCityID;


	/// <summary>
	/// With isPlayer and isFly this decides what Judge does: a locked tile does nothing, the
	/// player's own tile only resets, a flyable tile warps to its link map (or the main city for ID
	/// 0), and an unlocked tile that is not flyable warps to its lowest-numbered adjoining map.
	/// </summary>
	public bool isLock = true;
	private int _mapTileCount = 30;
	public bool isPlayer = false;
	public bool isTask = false;
	public bool isFly = false;
	private bool _isSelect = false;
	private bool _isInitial = false;
	/// <summary>
	/// EnterLinkmap sets this and ResetMethod clears it. EndAnimation starts loading only while it
	/// is set.
	/// </summary>
	private bool _isConfirm = false;
	private uint _currentTaskID = 0;
	private uint _targetID;
	private List<MeshCollider> _meshGroup;
	private SceneMap _currentTile;
	private string _scenenName;
	private GameObject _lock = null;
	private GameObject _player = null;
	private Transform _playerTransform = null;
	private GameObject _thisObject = null;
	/// <summary>
	/// Caches the airship, its tweens and animation, and the map camera from the shared
	/// WorldMapView. When no view exists yet, these fields stay null.
	/// </summary>
	void Awake()
	{
		ID = (uint)mapID;
		if(WorldMapView.Instance != null)
		{
			WorldMapView view = WorldMapView.Instance;
			btnCloseBox = view.MsgBtnClose;
			_player = view.AirShipMap;
			_playerTransform = _player.transform;
			_twPosition = view.PlayerTW;
			_twScale = view.PlayerScale;
			_actionAnimation = view.PlayerAM;
			_cameraMap = view.CameraMap;
			_cmTWP = view.CameraTW;
		}
		_thisObject = gameObject;
		_material = _thisObject.renderer.material;
		InitialMeshColliderMethod();
	}
	public void Judge()
	{
		UnityEngine.Debug.Log("Judge state!");
		ID = (uint)mapID;
		ColliderEnable(false);
		SelectedTile(_thisObject, false);
		// The player's own tile counts as flyable and unlocked, but the airship is not sent
		// anywhere. The tile only resets and hides the world map UI block.
		if(isPlayer)
		{
			isFly = true;
			isLock = false;
			ResetMethod();
			MainUI.Instance.ShowUIBlock("WorldMap",false);
		}
		else if(isFly)
		{
			isLock = false;
		}

		if(!isLock)
		{
			if(isFly)
			{
				if(!isPlayer)
				{
					// Tile 0 sends the airship to the main city's point. Any other flyable tile
					// warps into its own link map, using its locationPoint as the target.
					if (ID == 0)	
					{
						EnterLinkmap(TargetType.MainCity);
					}
					else 	
					{
						EnterLinkmap(TargetType.ClickMap);
					}
				}
			}
			else if(!isFly)
			{
				EnterLinkmap(TargetType.NearMap);
			}
		}
	}

	/// <summary>
	/// Only marks the tile as initialised. ColliderEnable and WaitVerify call it lazily, and
	/// ResetMethod re-enables colliders only after it has run.
	/// </summary>
	private void InitialMeshColliderMethod()
	{
		_isInitial = true;
	
	}
	public void DisplayLock()
	{
		// The player's own tile stays white even when locked.
		if(isLock && !isPlayer)
		{
			_material.color = Color.gray;
		}
		else
		{
			_material.color = Color.white;
		}
	}
	public void DisplayPlayer()
	{
		UnityEngine.Debug.Log("Player state");
		UnityEngine.Debug.Log(ID);
		if(isPlayer && !isLock)
		{
			// The position tween is disabled first, so it no longer drives the airship once it has
			// been placed at locationPoint.
			if(_player != null)
			{
				Vector3 playerPosition = locationPoint.transform.localPosition;
				_twPosition.enabled = false;
				_playerTransform.localPosition = playerPosition;
				DoAction(idleAnimation);
				
			}
			else
			{
				UnityEngine.Debug.Log("prefab is NULL!");
			}
		}
	}

	/// <summary>
	/// The map lies in the x-z plane, so the tile's z drives the result's y. Example: tile x=15,
	/// z=-3 with the camera at x=1, y=2 gives x=-16, clamped to -12, and y=1.
	/// </summary>
	private Vector3 CalculateCenter(Transform para)
	{
		float x = -para.localPosition.x - _cameraMap.transform.localPosition.x;
		float y = -para.localPosition.z - _cameraMap.transform.localPosition.y;
		Vector3 vector = new Vector3(x, y, 0);
		vector.x = Mathf.Max(_minX, vector.x);
		vector.x = Mathf.Min(_maxX, vector.x);
		vector.y = Mathf.Max(_minY, vector.y);
		vector.y = Mathf.Min(_maxY, vector.y);
		return  vector;
	}
	/// <summary>
	/// Centres the camera on a tile at once. Example: a tile at x=5, z=20 gives (-5, -20), y is
	/// clamped to -11, and the camera goes to (-5, -12, -26).
	/// </summary>
	private void MoveCenterFast(Transform para)
	{
		UnityEngine.Debug.Log(para.localPosition);
		Vector3 vector = new Vector3(-para.localPosition.x, -para.localPosition.z, 0);
		UnityEngine.Debug.Log(vector);
		vector.x = Mathf.Max(_minX, vector.x);
		vector.x = Mathf.Min(_maxX, vector.x);
		vector.y = Mathf.Max(_minY, vector.y);
		vector.y = Mathf.Min(_maxY, vector.y);
		// The y offset of -1 and the z of -26 match _cmOrigineZ, the zoomed-out camera.
		_cameraMap.transform.localPosition = new Vector3(vector.x, vector.y - 1, -26);
	}

	void DisplayColor()
	{

	}

	/// <summary>
	/// The marker is kept in question so OnEnter can hide it later. It is placed one unit left of
	/// locationPoint and one unit further along z.
	/// </summary>
	public void DisplayQuestion(bool para, GameObject questionShow)
	{
		UnityEngine.Debug.Log("任务显示");
		question = questionShow;
		UnityEngine.Debug.Log(question);
		_questionAnimation = question.GetComponent<Animation>();
		if(para)
		{
			question.SetActiveRecursively(true);
			question.transform.localPosition = new Vector3(locationPoint.transform.localPosition.x-1, locationPoint.transform.localPosition.y,
					locationPoint.transform.localPosition.z + 1);
			
			_questionAnimation.Play();
			_questionAnimation.wrapMode = WrapMode.Loop;
		}
		else
		{
			question.SetActiveRecursively(false);
		}
	}
	/// <summary>
	/// Centres the camera on the target, then tweens the airship from its current spot to the
	/// target point and loops the move clip.
	/// </summary>
	private void TransitionMethod(GameObject para)
	{
		MoveCenterFast(para.transform);
		// _target is not null here. EnterLinkmap returns early when no transmit point is found,
		// for example a tile with no nearby maps or a missing "Point<id>" object.
		MoveTween(_twPosition, _playerTransform.localPosition, _target.transform.localPosition);
		DoAction(moveAnimation);
	}
	/// <summary>
	/// Reset comes before setting from and to, so each call restarts the tween from its beginning.
	/// </summary>
	private void MoveTween(TweenPosition tween, Vector3 from, Vector3 to)
	{
		tween.enabled = true;
		tween.Reset();
		tween.from = from;
		tween.to = to;
		tween.Play(true);
	}
	private void ScaleTween(TweenScale tween, Vector3 from, Vector3 to)
	{
		tween.enabled = true;
		tween.Reset();
		tween.from = from;
		tween.to = to;
		tween.Play(true);
	}

	/// <summary>
	/// 运动方法
	/// </summary>
	/// 
	public void ZoomIn()
	{
		Vector3 cameraPosition = _cameraMap.transform.localPosition;
		Vector3 cmOrigine = new Vector3(cameraPosition.x, cameraPosition.y, _cmOrigineZ.z);
		Vector3 cmZoom = new Vector3(cameraPosition.x, cameraPosition.y, _cmZoomZ.z);
		
		ScaleTween(_twScale, _playerRiseScale, _playerOrigineScale);
		MoveTween(_cmTWP, cmOrigine, cmZoom);
	}
	/// <summary>
	/// Acts only after EnterLinkmap found a target. It marks the zoom as done and starts the warp
	/// to _targetID, with FinishLoadScene as the loaded handler.
	/// </summary>
	public void EndAnimation()
	{
		UnityEngine.Debug.Log("结束动画");
		if(_isConfirm)
		{
			_zoomEnd = true;

			UnityEngine.Debug.Log(_targetID);
			StartLoadScene(_targetID, FinishLoadScene);
		}
	}
	/// <summary>
	/// Returns the camera, airship scale, colliders, highlight, selection, load flags and tweens to
	/// their resting state. Judge, EnterLinkmap with a missing target, and Update all rely on it.
	/// </summary>
	public void ResetMethod()
	{
		_cameraMap.transform.localPosition = _cmOrigineZ;
		_playerTransform.localScale = _playerOrigineScale;
		if(_isInitial)
		{
			ColliderEnable(true);
		}
		SelectedTile(_thisObject, false);
		_isSelect = false;
		// _isLoaded is written under this lock here and in FinishLoadScene, which runs when
		// SceneLoadedEvent fires.
		lock(this)
		{
			_isLoaded = false;
		}
		_zoomEnd = false;
		_isConfirm = false;
		ResetTween(false);
	}
	private void ResetTween(bool para)
	{
		_twPosition.enabled = para;
		_cmTWP.enabled = para;
		_twScale.enabled = para;
	}
	/// <summary>
	/// Runs the lazy initialisation, then toggles colliders through the shared view. Without a
	/// view, nothing is toggled.
	/// </summary>
	public void ColliderEnable(bool para)
	{
		if(!_isInitial)
		{
			InitialMeshColliderMethod();
		}

		if(WorldMapView.Instance != null)
		{
			WorldMapView.Instance.ColliderEnable(para);
		}
	}
	/// <summary>
	/// c is the angle of the start-to-target offset from the x axis, 0 to 90 degrees. Each quadrant
	/// maps it into its own 90-degree band of yaw. Example: start at x=0, z=0 and target at x=3,
	/// z=3 gives c=45 and the left-down yaw 90-45=45.
	/// </summary>
	private void RotateAnimate(GameObject target, GameObject start)
	{
		start.transform.localEulerAngles = new Vector3(0f,0f,0f);
		float a = Mathf.Abs(start.transform.localPosition.x - target.transform.localPosition.x);
		float b = Mathf.Abs(start.transform.localPosition.z - target.transform.localPosition.z);
		float c = Mathf.Atan2(b,a)*Mathf.Rad2Deg;
		if(start.transform.localPosition.x > target.transform.localPosition.x)
		{
			if(start.transform.localPosition.z > target.transform.localPosition.z)
			{
				_playerTransform.localEulerAngles = new Vector3(0f,270-c,0f);//right up
				UnityEngine.Debug.Log("rightup");
			}
			else
			{
				_playerTransform.localEulerAngles = new Vector3(0f,270+c,0f);//right down
				UnityEngine.Debug.Log("rightdown");
			}
		}
		else
		{
			if(start.transform.localPosition.z > target.transform.localPosition.z)
			{
				_playerTransform.localEulerAngles = new Vector3(0f,c+90f,0f);//left up
				UnityEngine.Debug.Log("leftup");
			}
			else
			{
				_playerTransform.localEulerAngles = new Vector3(0f,90f-c,0f);//left down
				UnityEngine.Debug.Log("leftdown");
			}
		}
	}
	private enum TargetType
	{
		ClickMap,
		NearMap,
		MainCity,
	}
	private void EnterLinkmap(TargetType para)
	{
		UnityEngine.Debug.Log("开始传送");
		UnityEngine.Debug.Log(ID);
		// Clears the load and zoom flags and arms _isConfirm so EndAnimation can start the warp.
		// ResetMethod clears them again when no target is found.
		_zoomEnd = false;
		_isLoaded = false;
		_isConfirm = true;
		_target = TransmitTarget(para);
		if(_target == null)
		{
			ResetMethod();
			return;
		}
		TransitionMethod(_target);

		if(WorldMapView.Instance != null)
		{
			WorldMapView.Instance.SetBlackholeEffShow(false);
		}
	}
	private GameObject TransmitTarget(TargetType para)
	{
		GameObject target = null;
		switch(para)
		{
		case TargetType.ClickMap:
		{
			_scenenName = "LinkMap";
			_targetID = ID;
			target =  FindTransmitPoint(_scenenName, 0);
				
		}
			break;
		case TargetType.NearMap:
		{
			_scenenName = "NearMap";
			_currentTile = Module<WorldmapModule>.Instance.GetSceneMap(ID);
			if(_currentTile.AdjoinMaps.Count > 0)//存在近域图
			{
				// Sorted ascending, so the smallest adjoining ID wins. Example: [7, 3, 5] picks 3,
				// and the point searched for is "Point3".
				_currentTile.AdjoinMaps.Sort();
				_targetID = _currentTile.AdjoinMaps[0];
				target =  FindTransmitPoint(_scenenName, _targetID);
			}
		}
			break;
		case TargetType.MainCity:
		{
			_scenenName = "MainCityMap";
			// The warp goes to the main city's ID, but the point looked up always uses id 0, that
			// is "Point0".
			_targetID = Module<WorldmapModule>.Instance.MainCity.Id;
			target =  FindTransmitPoint(_scenenName, 0);
		}
			break;
		default:
			break;
		}
		// This uses Unity's object test, so a destroyed object comes back as plain null.
		if(target)
		{
			return target;	
		}
		return null;

	}
	/// <summary>
	/// LinkMap uses this tile's own locationPoint. The other two scenes search the scene for an
	/// object named _prePoint followed by the id.
	/// </summary>
	private GameObject FindTransmitPoint(string sceneName, uint id)
	{
		GameObject vector = null;
		switch(sceneName)
		{
		case "LinkMap":
			vector = locationPoint;
			break;
		case "NearMap":
			string nearMapPointName = _prePoint + id;
			vector = GameObject.Find(nearMapPointName);
			break;
		case "MainCityMap":
			string mainCityPointName = _prePoint + id;
			vector = GameObject.Find(mainCityPointName);
			break;
		default:
			break;
		}
		if(vector)
		{
			return vector;	
		}
		return null;
	}

	private void FinishLoadScene(string para)
	{
		lock(this) 
		{
			_isLoaded = true;
		}
	}
	void Update()
	{
		// The loaded callback and the end of the zoom can arrive in either order, so the map
		// closes only once both flags are set. The handler is then removed so it does not fire
		// again for later loads.
		if(_isLoaded && _zoomEnd)//地图加载完毕并且转场动画播放完毕
		{
			UnityEngine.Debug.Log("close UI");
			SceneManager.Instance.SceneLoadedEvent -= FinishLoadScene;
			MainUI.Instance.ShowUIBlock("WorldMap",false);
			ResetMethod();
		}
	}

	/// <summary>
	/// Clips are looped, so the move and idle clips keep playing until another DoAction call.
	/// </summary>
	private void DoAction(string name)
	{
		if(_actionAnimation != null)
		{
			_actionAnimation.Play(name);
			_actionAnimation.wrapMode = WrapMode.Loop;
		}
	}
	private void SelectedTile(GameObject para, bool change)
	{
		// With change false, or for tile 0, the plain shader and the Normal clip are restored.
		if(change && mapID != 0)
		{
			WelnoRio.SetMaterialShader(para, "DRAVEVAN/HighLight With Alpha Ref", 4000);
			if(para.animation != null)
			{
				para.animation.Play("HLAnimation");
			}
		}
		else
		{
			WelnoRio.SetMaterialShader(para, "DRAVEVAN/Pure Texture", 4000);
			if(para.animation != null)
			{
				para.animation.Play("Normal");
			}
		
		}
	}
	private void AirShipRise()
	{
		_playerTransform.localScale = _playerRiseScale;
	}


	public void OnClick()
	{
		// The view records this tile's ID on every click, even when the tile is locked.
		WorldMapView.Instance.mapID = ID;
		UnityEngine.Debug.Log("click respond");
		UnityEngine.Debug.Log(ID);
		if(!isLock)
			Send("SelectMapTile");
		// In PVP the player's army-group role decides the outcome. Without a role, the transfer is
		// reported as cancelled.
		if (WorldMapView.Instance.IsPVP && !isLock) {
			Player player = Module<CharacterManager>.Instance.MasterPlayer ();
			GangRole role = Module<ArmyGroupManager>.Instance.GetAGRoleData ((int)player.GetRoleDBID ());
			if (role != null)
				DoPVPTips (role);
			else
				UIMsgCenter.Notify (Localization.GetString ("armygroup_transfer_cancel"));
		}
	}

	public void OnEnter(int count)
	{
		if(_isSelect && !WorldMapView.Instance.IsPVP)
		{
			// The notice is only shown; the transmit still goes ahead.
			if(ID != 0 && !isPlayer && count <= 2)
			{
				UIMsgCenter.Notify(Localization.GetString("bag_full"));
			}
			Send("InitialTips");
			if(null != question)
			{
				question.SetActiveRecursively(false);
			}
			ConfirmTransmit();
		}
	}
	/// <summary>
	/// Falls back to this tile's own object when no managerTarget is set. The tile object is passed
	/// as the argument, and a missing receiver is not an error.
	/// </summary>
	private void Send(string functionName)
	{
		if(string.IsNullOrEmpty(functionName))
		{
			return;
		}
		if(managerTarget == null)
		{
			managerTarget = gameObject;
		}
		managerTarget.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
	/// <summary>
	/// Marks the tile selected so OnEnter will act. It then raises the airship to scale 0.2, stops
	/// its tweens, turns it toward locationPoint and highlights the tile.
	/// </summary>
	public void WaitVerify()
	{
		_isSelect = true;//被选中

		if(!_isInitial)
		{
			InitialMeshColliderMethod();
		}

		AirShipRise();
		ResetTween(false);
		RotateAnimate(locationPoint, _player);
		SelectedTile(_thisObject, true);
	}
	public void CancelWait()
	{
		SelectedTile(_thisObject, false);
		_isSelect = false;
	}

	public void ConfirmTransmit()
	{
		UnityEngine.Debug.Log("二次确认");
		uint actionNum = Module<CharacterManager>.Instance.MasterPlayer().GetAttribute (CONSTANT.LIFEATT_SP);
		// With SP below 5 on any tile but 0, only the prompt appears and Judge is not called.
		// Example: SP 3 on tile 4 prompts, while SP 3 on tile 0 goes straight to Judge.
		if (actionNum < 5 && ID != 0) {
			UIMsgCenter.MsgBox (Localization.GetString ("autobattle_hintstrength"), UIMsgBox.ButtonType.YESNO, EnsureSP);
		} else {
			Judge ();
		}
	}
	/// <summary>
	/// A result ID of 0 adds SP; any other result does nothing.
	/// </summary>
	void EnsureSP(UIMsgBox.Result result) {
		if ((int)result.ResultID == 0) {
			MasterInfoView.Instance.AddSP();
		}
	}

	public WorldMapBar Bar{ get; set; }

	public void InitialBar(PVPMapInfo info, bool own){
		Bar.gameObject.SetActiveRecursively (true);
		// PVP state 1 passes false as ResetBar's second argument; every other state passes true.
		if (Module<WorldmapModule>.Instance.CurrentPVPState == 1) {
			Bar.ResetBar (info, false, own);
		} else {
			Bar.ResetBar (info, true, own);
		}
	}
	/// <summary>
	/// Builds the bar only once. The prefab goes under the HUD root, follows locationPoint and
	/// shares CompeteBox's layer.
	/// </summary>
	public void CreateBar(){
		if (Bar == null) {
			GameObject prefab = NGUITools.AddChild(HUDRoot.go, ResourceMgr.Load("Prefabs/WorldMapBar")as GameObject);
			Bar = prefab.GetComponentInChildren<WorldMapBar>();
			UIFollowTarget follow = prefab.GetComponent<UIFollowTarget>();
			follow.target = locationPoint.transform;
			follow.ResetCamera ();
			follow.gameObject.layer = WorldMapView.Instance.CompeteBox.layer;
		}
	}
	public void DisBar(){
		if (Bar != null) {
			Bar.gameObject.SetActiveRecursively(false);
		}
	}
	private PVPMapInfo _pvpInfo;
	/// <summary>
	/// A null info keeps the previous _pvpInfo. States 1 and 2 unlock the tile and mark it flyable,
	/// differing only in the own flag passed to the bar. Any other state leaves the flags unchanged
	/// and only refreshes the colour.
	/// </summary>
	public void ResetPVPTile(int state, PVPMapInfo info = null){
		if (info != null) {
			_pvpInfo = info;
		}
		switch (state) {
		case 0:
			isFly = false;
			isLock = true;
			isPlayer = false;
			DisBar();
			break;
		case 1:
			isFly = true;
			isLock = false;
			isPlayer = false;
			InitialBar(info, true);
			break;
		case 2:
			isFly = true;
			isLock = false;
			isPlayer = false;
			InitialBar(info, false);
			break;
		}
		DisplayLock();
	}
	public void DoPVPTips(GangRole data){
		// && binds tighter than ||, so bidding opens in state 2, or in state 0 for role type 2.
		if (Module<WorldmapModule>.Instance.CurrentPVPState == 0 && data.m_dwRoleType == 2 
		    || Module<WorldmapModule>.Instance.CurrentPVPState == 2) {
			// Can bid
			WorldMapView.Instance.CompeteBox.SetActiveRecursively(true);
			CompeteBiddingBox cmp = WorldMapView.Instance.CompeteBox.GetComponent<CompeteBiddingBox>();
			cmp.InitialBox(_pvpInfo);
		} else if(Module<WorldmapModule>.Instance.CurrentPVPState == 1){
			// Can change scene
			if(_pvpInfo.MapData.m_dwChallengeGangID != 0){
				// A PVP scene ID is the tile's mapID plus 10100. For example, mapID 3 gives 10103. The map
				// closes on the way, as it does after the warp to a PVE map.
				Module<WorldmapModule>.Instance.Warp((uint)(mapID + 10100), 0, 100, 0);
				WorldMapView.Instance.CloseWorldMap();
			} else {
				 UIMsgCenter.Notify(Localization.GetString("armygroup_nobattle"));
			}
		}else{
			UIMsgCenter.Notify(Localization.GetString("armygroup_transfer_cancel"));
		}
	}
	/// <summary>
	/// Takes the higher of the current bid and the base bid and compares it with the master army
	/// group's count, which is 0 when there is no group. Example: bid 50, base 30 and count 40
	/// gives true.
	/// </summary>
	private bool CheckCount(){
		bool can = false;
		int infoCount = 0;
		int memberCount = 0;
		if (_pvpInfo.MapData.m_dwBid > _pvpInfo.BaseData.baseBid) {
			infoCount = (int)_pvpInfo.MapData.m_dwBid;
		} else {
			infoCount = _pvpInfo.BaseData.baseBid;
		}
		if (Module<ArmyGroupManager>.Instance.GetMasterAGInfo() != null) {
			memberCount = Module<ArmyGroupManager>.Instance.GetMasterAGInfo ().JuLongCount;
		}
		if(infoCount > memberCount){
			can = true;
		}
		return can;
	}
	public void CompeteBidding(){
		WorldMapView.Instance.CompeteBox.SetActiveRecursively(true);
		CompeteBiddingBox cmp = WorldMapView.Instance.CompeteBox.GetComponent<CompeteBiddingBox>();
		cmp.ResetBox();
	}
	private delegate void MapSceneLoadingHandler(uint para, SceneManager.SceneLoadedEventHandler eventHandler);
	/// <summary>
	/// Completes a BeginInvoke call by reading the handler from the result's AsyncState and calling
	/// EndInvoke on it.
	/// </summary>
	private void FinishLoadedScene(IAsyncResult result)
	{
		MapSceneLoadingHandler handler = (MapSceneLoadingHandler)result.AsyncState;
		handler.EndInvoke(result);
	}
	private void StartLoadScene(uint para, SceneManager.SceneLoadedEventHandler eventHandler)
	{
		UnityEngine.Debug.Log("Loading!!!");
		Module<WorldmapModule>.Instance.ShowLoading = true;
		Module<WorldmapModule>.Instance.Warp(para, 0, 0, 0);
		SceneManager.Instance.SceneLoadedEvent += eventHandler;
	}
	/// <summary>
	/// Runs StartLoadScene through the delegate's BeginInvoke on a thread-pool thread, with no
	/// callback and no state.
	/// </summary>
	private void AsyncLoading(uint para, SceneManager.SceneLoadedEventHandler eventHandler)
	{
		MapSceneLoadingHandler handler = new MapSceneLoadingHandler(StartLoadScene);	
		IAsyncResult result = handler.BeginInvoke(para, eventHandler, null, null); 
	}
	/// <summary>
	/// Runs LoadingScene.StartLoadScene on a background, lowest-priority thread, so that thread
	/// does not keep the process alive.
	/// </summary>
	private void MultithreadLoading(uint para, SceneManager.SceneLoadedEventHandler eventHandler)
	{
		LoadingScene loading = new LoadingScene(para, eventHandler);
		Thread t = new Thread(loading.StartLoadScene);
		t.IsBackground = true;
		t.Priority = System.Threading.ThreadPriority.Lowest;
		t.Start();
	}

	private string  _preMapTile = "MapTile";
	private string _prePoint = "Point";
	private string msgBtnCloseName = "WMCancle";
	private string _playerName = "AirShipMap";

	/// <summary>
	/// Bounds that CalculateCenter and MoveCenterFast clamp the camera's x and y into.
	/// </summary>
	private float _minX = -12;
	private float _maxX = 12;
	private float _minY = -11;
	private float _maxY = 11;

	/// <summary>
	/// Clip names that DoAction plays while moving and while idle.
	/// </summary>
	string moveAnimation = "enable";
	string idleAnimation = "normal";
	
	/// <summary>
	/// Resting airship scale. WaitVerify raises it to _playerRiseScale, and ZoomIn and ResetMethod
	/// bring it back.
	/// </summary>
	Vector3 _playerOrigineScale = new Vector3(0.1f, 0.1f, 0.1f);
	Vector3 _playerRiseScale = new Vector3(0.2f, 0.2f, 0.2f);//the size in rising

	private string _cameraName = "CameraMap";
	
	/// <summary>
	/// ResetMethod restores this whole vector, while ZoomIn uses only its z and the z of _cmZoomZ.
	/// </summary>
	Vector3 _cmOrigineZ = new Vector3(0,-1,-26f);//the origine Z value
	Vector3 _cmZoomZ = new Vector3(0f,-1f,-12f);//the focus Z value

	public BoxCollider btnCloseBox;
	
	
	GameObject msg;
	GameObject msgLabel;
	
	private GameObject _target = null;//目标
	
	private bool _isLoaded = false;//加载LinkMap的状态
	
	public string HUDIcon;
	
	private Material _material = null;//设置MapTile材质
	public GameObject managerTarget = null;
	
	/// <summary>
	/// Where the airship lands on this tile. It is used for placement, rotation, the question
	/// marker and the bar, and as the LinkMap transmit point.
	/// </summary>
	public GameObject locationPoint = null;
	
	public GameObject question = null;
	
	private Animation _questionAnimation = null;
	
	/// <summary>
	/// Set by EndAnimation and cleared by EnterLinkmap and ResetMethod. Update needs it together
	/// with _isLoaded.
	/// </summary>
	private bool _zoomEnd = false;//动画完毕判断
	
	private Animation _actionAnimation = null;
	
	private TweenPosition _twPosition = null;
	private TweenScale _twScale = null;
	private Camera _cameraMap = null;
	private TweenPosition _cmTWP = null;
	
	private ParticleSystem _airshipPS = null;

	private static Dictionary<string, int> gk;

}

/// <summary>
/// Carries a map ID and a loaded handler so a separate thread can run the warp. Unlike the tile's
/// own StartLoadScene, it sets ShowLoading to false.
/// </summary>
public class LoadingScene
{
	public uint mapID;
	public SceneManager.SceneLoadedEventHandler loadingEventHandler;
	public LoadingScene(uint para, SceneManager.SceneLoadedEventHandler eventHandler)
	{
		mapID = para;
		loadingEventHandler = eventHandler;
	}

	public void StartLoadScene()
	{
		Module<WorldmapModule>.Instance.ShowLoading = false;
		Module<WorldmapModule>.Instance.Warp (mapID, 0, 0, 0);
		SceneManager.Instance.SceneLoadedEvent += loadingEventHandler;
	}
}
