/*
 * Runs scene transitions behind a loading screen. LoadScene shows or hides the loading UI, enables
 * the component and starts StartLoading. That coroutine classifies the switch, may hand off to a
 * fade instead, may load an empty scene to free memory, and checks and downloads resources through
 * ResourceMgr. It then loads the target scene and, for checker scenes, an additive battle scene.
 * While _loading is true, Update blends these progress sources into the bar and rotates tips. Once
 * StartLoading or a fade callback clears _loading, the next Update fires the scene-loaded event,
 * disables the component and hides the UI.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Core.Helper;
using Assets.Core.PAL;
using Assets.Core;
using static Assets.GameLogic.GameDefines;
using Assets.GameLogic.GameModules.GameSettingModule;


public class SceneLoading : MonoBehaviour {
	
	/// <summary>
	/// Minimum seconds the loading screen stays up; Update ramps the bar against it and
	/// StartLoading waits out the remainder.
	/// </summary>
	public float		MinLoadingTime	= 1f;
	public UISlider		ProgressBar;
	public GameObject	RootObject;
	/// <summary>
	/// When not empty, this text replaces the random tips, and the bar shows only ResourceMgr's
	/// load progress.
	/// </summary>
	public string		_loadingTips = string.Empty;
	public UILabel		Tips;
	public Camera		UICamera;
	
	/// <summary>
	/// Battle scene whose resources were kept on the last checker-to-battle switch; empty after a
	/// switch that released memory.
	/// </summary>
	protected string	_lastUnloadScene = string.Empty;
	AsyncOperation		_async;
	AsyncOperation		_asyncLoadEmpty;
	AsyncOperation		_asyncLoadBattle;
	float				_startTime;
	string				_sceneName;
	bool				_showUI = false;
	bool				_loading = false;
	float				_randomTipsTime	= 0;
	/// <summary>
	/// Index into _signList of the spinner shown next; DisableLoading advances it with wrap-around.
	/// </summary>
	int					_curSign		= 0;
	bool				_bNeedReleaseMemory = true;
	SWITCHSCENETYPE		_switchtype = SWITCHSCENETYPE.SCT_BATTLE_CHECKER; 
	static SceneLoading _instance;
	
	List<Transform>		_signList = new List<Transform>();	// 用來旋轉的圖示
	bool				loadCombinedBattleScene;		// 記錄是否有合併讀取戰鬥場景		
	BattlePreloader		battlePreloader;
	Dictionary<string, BattleSceneLoadingData> _dictBatSceneLoadData = new Dictionary<string, BattleSceneLoadingData>();
	public BattleSceneLoadingData[] _combinedBattleData; // 記錄有合併讀取詳細資料		
    
    void Awake()
    {
        _instance = this;
        // Update must stay off until LoadScene or RunTask; otherwise its not-loading branch would
        // fire the loaded event at startup with no scene name.
        enabled = false;
		Application.backgroundLoadingPriority = ThreadPriority.Low;
		BattlePreloader.InitBattleSceneMap();
		
		foreach(BattleSceneLoadingData sceneData in _combinedBattleData)
		{
			// A later entry with the same strCheckerMap replaces an earlier one.
			_dictBatSceneLoadData[sceneData.strCheckerMap] = sceneData;
		}
		
		// 初始化頁面所需圖示
        Transform SignRoot = RootObject.transform.Find("Sign");
        int iChildCount = SignRoot.childCount;
        for (int i = 0; i < iChildCount; ++i)
        {
            // Children are looked up by the names "0", "1", …; a missing name still adds a null
            // entry so indices match _curSign.
            Transform t = SignRoot.Find(i.ToString());
            _signList.Add(t);
            if (t != null)
                t.gameObject.SetActive(false);
        }
    }
	
	public BattleSceneLoadingData GetBattleSceneData(string sceneName)
	{
		BattleSceneLoadingData battleData = null;
		// Returns null when the scene has no combined battle data.
		_dictBatSceneLoadData.TryGetValue(sceneName, out battleData);
		return battleData;
	}
	
    void Update()
    {
		// Loading進度條控制
        if (_loading && _showUI)
        {
            float    cur_time    = Time.time - _startTime;   //计算出目前 Loading 了多久
            float    show_progress = 1f;
			if(cur_time < MinLoadingTime)
			{
                // Caps the bar by elapsed time; with MinLoadingTime 1 and 0.5 s elapsed, the bar
                // shows at most half of the real progress.
                show_progress = cur_time / MinLoadingTime;
			}
			
			
			// 將實際載入資源的進度和讀取場景的進度結合
           
			float fLoadResProgress = 1.0f;      //資源下載部分進度
            float fLoadResTotalProgress = 1.0f;    //總進度
            float fLoadResTotalProgressWeight = 0.0f;//總下載佔所有下載的權重值， 用來計算狀態列顯示的真正狀態
            if (ResourceMgr.Instance != null)  //檢查素有下載和讀取資源           
            {
			    fLoadResProgress = ResourceMgr.Instance.LoadProgress;
                fLoadResTotalProgress = ResourceMgr.Instance.TotalLoadProgress;
                fLoadResTotalProgressWeight = ResourceMgr.Instance.TotalLoadProgressWeight;
            }

			float fLevelLoadProgress = 0;
			if(_async != null)
				fLevelLoadProgress = _async.progress;	            

			// Weighted average of level and resource progress, e.g. level 0.5, resources 1.0,
			// weight 1 gives (0.5 + 1) / 2 = 0.75; weight 0 leaves level progress alone.
			float totalProgress = (fLevelLoadProgress + fLoadResTotalProgress * fLoadResTotalProgressWeight) / (1 + fLoadResTotalProgressWeight); //總體進度條
			
			// 非常穷迭的workaround
			float fEmptySceneLoadProgress = 0.2f;	
			// Stays 0.2 when no empty-scene load has been started.
			if(_asyncLoadEmpty != null)	
				fEmptySceneLoadProgress = _asyncLoadEmpty.progress;
			
			// 若需要回收記憶體，就考慮，空場景的讀取時間
			if (_bNeedReleaseMemory)
                ProgressBar.sliderValue = (totalProgress + fEmptySceneLoadProgress) / 2.0f * show_progress;	
	        else
                ProgressBar.sliderValue = totalProgress / 1.0f * show_progress;		
			
			// 考慮戰鬥場景的讀取
			if(loadCombinedBattleScene && _asyncLoadBattle != null)
			{
                // The battle scene counts for a tenth, e.g. slider 0.8 and battle 0.5 give (0.8 +
                // 0.05) / 1.1 ≈ 0.77.
                ProgressBar.sliderValue = (ProgressBar.sliderValue + _asyncLoadBattle.progress * 0.1f) / 1.1f;
			}
			
			if (_loadingTips != string.Empty)
			{
				// During a download with tips shown, this overrides everything above, including
				// the minimum-time ramp.
				ProgressBar.sliderValue = fLoadResProgress;
			}
			
			// 每5秒 換一次 Loading 提示
			_randomTipsTime -= Time.deltaTime;
			if(_randomTipsTime < float.Epsilon)
			{
				// RandomTips resets the countdown to 5 seconds.
				RandomTips();
			}
        }
        else if (!_loading)	// 若是 Scene 的 load 過程完成          
        {		
            SpyBehavior.PostBehavior("LoadingEnd", _sceneName, (Time.time - SpyBehavior.fBeginLoadTime).ToString());
			Assets.Core.SceneManager.Instance.FireSceneLoadedEvent(_sceneName);
			// This branch runs once per load, because the component disables itself; the UI is
			// hidden 0.1 s later through Invoke.
			enabled = false;
            if (_showUI)
				Invoke("DisableLoading", 0.1f);
        }
    }
	
	public bool IsLoading()
	{
		return _loading;
	}
	
	public void ClearAll()
	{
		StopAllCoroutines();
		// Stopping the coroutines also stops StartLoading; if the component is still enabled, the
		// next Update then fires the loaded event.
		_loading = false;
	}
	
	public static SceneLoading Instance
	{
		get { return _instance;}
	}
	
	/// <summary>
	/// Loads the scene. For the new scene process, first reach and download the resource needed for the new scene, then load the scene
	/// </summary>
	/// <param name='sceneName'>
	/// targeted scene name
	/// </param>
	/// <param name='showUI'>
	/// if this scene is switched by the scene change or by the GUI clicking of the main view.
	/// </param>
	public void LoadScene(string sceneName, bool showUI, string oldScene)
	{
        // now in scene loading			
		_sceneName = sceneName;
		_showUI = showUI;
		
		/************enabled Scene Loading UI************/
		if (_showUI)
		{
			EnableLoading();
			ProgressBar.sliderValue = 0;
			
			_startTime = Time.time;
			RandomTips();
		}
		else
		{
			DisableLoading();
		}
		
		// StartCoroutine runs StartLoading up to its first yield, so _loading is already true
		// before Update can run.
		StartCoroutine(StartLoading(sceneName, oldScene));
		enabled = true;
	}
	
	/// <summary>
	/// Randoms the tips for the texts at loading view
	/// </summary>
	void RandomTips()
	{
		_randomTipsTime = 5;
        // The integer Range excludes its maximum, so tips 1 through LoadingTipsCount are picked.
        int iRand = UnityEngine.Random.Range(1,CSConfig.LoadingTipsCount+1);
		if(_loadingTips != string.Empty)
		{
			Tips.text = _loadingTips;
		}
		else
		{
		    Tips.text = Localization.GetString("loading_tips_" + iRand);
		}
	}
	
    /// <summary>
	/// open the Loading UI at the scene changing
	/// </summary>
	void EnableLoading()
	{
		RootObject.SetActive(true);
		UIRoot ui = RootObject.GetComponent<UIRoot>();
		// The normal UI camera is off while the loading root is up; DisableLoading turns it back
		// on.
		UICamera.enabled		= false;
		Teaching.SetLayer(false);
		// NGUI's setting
		
		Transform tmpSign = _signList[_curSign];
		if( tmpSign != null) 
			tmpSign.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// close the original UI during the scene changing
	/// </summary>

	void DisableLoading()
	{
		RootObject.SetActive(false);
		UICamera.enabled		= true;
		Teaching.SetLayer(true);
		// Hides the current spinner and then advances; with 3 signs, index 2 becomes 3 and wraps
		// to 0.
		Transform tmpSign = _signList[_curSign++];
		if( tmpSign != null) 
		{
			tmpSign.gameObject.SetActive(false);
		}
		_curSign %= _signList.Count;
	}
	
    //Loading動畫特效
	void StartShotCut()
	{
		string effectToPlay = null;
		GameSettingModule graphicSetting = Module<GameSettingModule>.Instance;
		if (graphicSetting != null && graphicSetting.VideoValue == 0)
		{
			effectToPlay = "FadeInOutEffect";
		}
		
		if (string.IsNullOrEmpty(effectToPlay))
		{
			// 切換時隨機出相關的思考動畫
	        bool twirl = UnityEngine.Random.Range(0, 2) == 0;
	        if (twirl)
	            effectToPlay ="TwirlMotionEffect";
			else
				effectToPlay ="FadeInOutEffect";
		}

		effectToPlay ="FadeInOutEffect";
		
		// The effect lasts 0.5 s, and SceneLoadingEffectWillDestroy is called when it is about to
		// be destroyed.
		IppManager.Instance.CreateImageEffect(null, effectToPlay, 0.5f, new IppEffectWillDestroy(SceneLoadingEffectWillDestroy), true);
	}	
	
	//FadeOut完成
	void OnFadeOut()
	{	
		// Fade callback from StartLoading's early exit; clearing _loading lets Update fire the
		// loaded event.
		if(battlePreloader != null)
			battlePreloader.BeginQuickLoad();
		
		_loading = false;
		SpyBehavior.PostBehavior("BeginQuickLoad", string.Empty, string.Empty);
		StartCoroutine(OnGUISwitchFadein());
	}
	
	/// <summary>
	/// On switch to new view, first show the FadeIn effect to make the natural transition. 
	/// Second, waitting 0.5 second, and switch view here insure the new view were ready to show.  
	/// </summary>	
	IEnumerator OnGUISwitchFadein()
	{
		// Marks a fade-in as pending so RealFadein acts only once; for checker-to-battle switches
		// it is delayed 0.5 s.
		_bWaitRealFadeIn = true;
		if(_switchtype == SWITCHSCENETYPE.SCT_CHECKER_BATTLE)
		{
			yield return new WaitForSeconds(0.5f); // 強制等待戰鬥場景讀取後在FadeIn	
			RealFadein();
		}
		else
		{
		RealFadein();
		}
		
		SpyBehavior.PostBehavior("OnGUISwitchFadein", string.Empty, string.Empty);
	}
	
	bool _bWaitRealFadeIn = false;
	public void RealFadein()
	{
		// Fades the overlay to transparent black over 0.5 s, only if a fade-in is still pending.
		if(_bWaitRealFadeIn)
		{
            //fadeout控制場景離開時的淡入淡出
	     	Color myColor = new Color();
		    myColor.a = 0;
		    fadeout.Instance.StartFade(myColor, 0.5f, null);		
		}
		_bWaitRealFadeIn = false;
	}

	// 控制場景離開時的淡入特效
	IEnumerator OnSwitchFadein(BaseCameraEffect ie)
	{
        //等待兩次讓資源加載順暢
		yield return 1;
		// Each yield of a plain value waits one frame, so the effect restarts two frames later
		// with parameter 2.1.
		yield return 1;				
		ie.effectDestroyHandler = SceneLoadingEffectWillDestroy;
		ie.SetParam(2.1f); //切場景特效	
	}	
	
	void SceneLoadingEffectWillDestroy(BaseCameraEffect ie)
	{
		// Below 1, the quick load starts and the effect restarts through OnSwitchFadein; otherwise
		// the effect component is destroyed.
		if(ie.GetParam() < 1f)
		{
			if(battlePreloader != null)
			{
				battlePreloader.BeginQuickLoad();
				_loading = false;
			}
			
			ie.effectDestroyHandler = null;
			StartCoroutine(OnSwitchFadein(ie));
		}
		else
		{
			ie.effectDestroyHandler = null;
			Destroy(ie);			
		}
	}

	/// <summary>
	/// Wifi warning MSG_BOX callback, when the user continue clicking.
	/// </summary>
	void OnMsgBoxResult(UIMsgBox.Result result)
	{
		if(result.ResultID == UIMsgBox.ResultID.YES)
		{
			// StartLoading polls this flag in its wait loop after showing the network prompt.
			ResourceMgr.bNoWifiButContiue = true;
		}
		else
		{
			// 回到進入遊戲前的狀態
			StateManager.Instance.PopAllState();
			// On any answer other than YES, the state stack is rebuilt to PreloadState.
			StateManager.Instance.PushState("PreloadState");
		}
	}
	
	
    /// <summary>
    /// main thread for the scene preload and loading 
    /// </summary>
	IEnumerator StartLoading(string sceneName, string oldScene)
	{
		SpyBehavior.PostBehavior("LoadingBegin", sceneName, oldScene);
		
		_loading = true;

        //計算 新老場景類型
		SCENETYPE stFrom = SCENETYPE.ST_MAIN, stTo = SCENETYPE.ST_MAIN;
		// The switch type also drives the memory-release rules and the delayed fade-in.
		_switchtype = JudgeSwitchType(sceneName, oldScene, out stFrom, out stTo);
		
		// 讀取場景前把相關的場景先初始化
		battlePreloader = new BattlePreloader(sceneName, oldScene, stFrom, stTo, _switchtype); //把原來的放到外部tools
		
		if(battlePreloader != null)
		{
			// 若無法計數通過，就調到周邊場景
			if(!battlePreloader.CheckerBattlePass())
			{
				// If the checker-battle check fails, the scene is not loaded here: the UI hides,
				// the screen fades to opaque over 0.4 s, and OnFadeOut clears _loading.
				DisableLoading();
				SpyBehavior.PostBehavior("StartFadeOut", sceneName, oldScene);	
				Color clrFade = new Color();
                clrFade.a = 1.0f;
		        fadeout.Instance.StartFade(clrFade, 0.4f, OnFadeOut);
				yield break;
			}
		}
		
		// Enables the battle term in Update's bar.
		if(stTo == SCENETYPE.ST_CHECKER)
			loadCombinedBattleScene = true;
		
		_bNeedReleaseMemory = true;         
		
		// 記憶體夠的情況下，就對老場景和記憶體狀況做展開判斷
		if (!WelnoRio.LowMemWaring && !WelnoRio.LowMemDevice)
		{
			if(_switchtype == SWITCHSCENETYPE.SCT_CHECKER_BATTLE)
			{
                //若是切入的戰鬥場景和老的戰鬥場景是同個場景時，資源就先不回收
				if(_lastUnloadScene == string.Empty)
				{
					_lastUnloadScene = sceneName;					
					_bNeedReleaseMemory	= false;					
				}
				else if(_lastUnloadScene == sceneName)
				{
					_bNeedReleaseMemory	= false;					
				}
			}
			
            //若是從戰鬥場景回到檢查場景，資源也是先不回收
			if(_switchtype == SWITCHSCENETYPE.SCT_BATTLE_CHECKER)
			{
				_bNeedReleaseMemory	= false;					
			}
		}
		
		// On Android the unload runs even when memory was meant to be kept.
		if (_bNeedReleaseMemory || Application.platform == RuntimePlatform.Android) // mission do unload in mobile devices
		{
			if (oldScene != null && sceneName != null)
				Debug.Log("Collect Garbage!" + oldScene + "-" + sceneName);
			
			// unload the current scene, here we load "EmptyScene" to release most origin scene resource
			SpyBehavior.PostBehavior("LoadingCollectGarbage", sceneName, oldScene);
			if(_showUI)
			{
				// The empty scene is loaded only with the UI shown, so its progress can feed the
				// bar.
				_asyncLoadEmpty = Application.LoadLevelAsync("EmptyScene");
				yield return _asyncLoadEmpty;
			}
			if(sceneName!="Login")
				WelnoRio.UnloadUnuseAndGC();

			// Cleared so the next checker-to-battle switch counts as a first visit.
			_lastUnloadScene = string.Empty;
		}
		
		if(sceneName == "CheckerMap0201")
		{
			TalkingDataFacade.Inst.OnEventFlowBegin(TalkingDataFacade.FRESH_FIRST_BATTLE);
			TalkingDataFacade.Inst.OnEventFlowEnd(TalkingDataFacade.FRESH_FIRST_BATTLE);
		}
		
		SpyBehavior.PostBehavior("LoadingResCheck", sceneName, (Time.time - SpyBehavior.fBeginLoadTime).ToString());
		// 開始跑ResourceMgr的預先檢查需求資源，和下載需求資源
		if (ResourceMgr.Instance != null && sceneName !="Login")
		{
            //下面是做資源準備及檢查，並且等待到資源Ready後才進行場景切換
			ResourceMgr.Instance.BeginCheck();    
			ResourceMgr.Instance.PrepareCheckQuestStatus();
			ResourceMgr.Instance.PrepareCheckCharacterRes(sceneName, true);    //貌似啥用都沒，但是千萬不要動，這個貌似調用了LoadBundle，製造出一個Fake的Level資源id
			ResourceMgr.Instance.PrepareLoadLevelBundle(sceneName);
			if(stTo == SCENETYPE.ST_CHECKER)
			{
				BattleSceneLoadingData battleData = GetBattleSceneData(sceneName);
				if(battleData != null)
				{
					// The combined battle map's bundle is prepared together with the checker
					// scene's.
					ResourceMgr.Instance.PrepareLoadLevelBundle(battleData.strBattleMap);
				}
			}
			SpyBehavior.PostBehavior("resourmgrCheckres", sceneName, oldScene);
			
			ResourceMgr.Instance.DoFilter();	// 做過濾可以下載的
			bool bRealDownLoad = ResourceMgr.Instance.GetRealDownFromNet();
			
            //在主城的Loading需要顯示進度條，顯示的話先要進入主城場景
			if (sceneName == "MainCity")
			{
				_loadingTips = string.Empty;
				// The main city is loaded before the download so the progress shows inside it; the
				// later load step skips it for this reason.
				_async = Application.LoadLevelAsync(sceneName);
				yield return _async;
			}

			// xiaomi 渠道下，若有需要下載且不是wifi，就觸發用戶詢問，wifi或3G的問題
			if (bRealDownLoad && PlatformAbstractLayer.Instance.GetSDKName() == "xiaomi" 
			    && !ResourceMgr.bNoWifiButContiue && Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork)
			{
				// 3G or Celluar network
				UIMsgCenter.MsgBox(Localization.GetString("preload_wifi"), UIMsgBox.ButtonType.YESNO, gameObject, null);
				// 等待回訊
				while(!ResourceMgr.bNoWifiButContiue)
				{
					yield return 0;
				}
			}
			
            //進行資源下載，並等待正確結果，資源正確後才進行場景切讀取切入
			IEnumerator pro = ResourceMgr.Instance.EndCheck();
			// EndCheck is stepped by hand so its string items can be read; every item is yielded
			// again so the steps still wait as the inner routine asked.
			while(pro.MoveNext())
			{
				if( pro.Current is string)
				{
					// 使用pro.Current作值，來傳遞下載的進度資訊。若有發生錯誤的情況
					string strErr = (string)pro.Current;
					if(strErr == ResourceMgr.ResourceMgrErrMagicString)
					{
						// The error string ends the coroutine without loading the scene.
						yield break;	
					}
					else if(strErr == ResourceMgr.ResourceMgrDownFromNetEndMagicString)
					{
						// 假如下載的情況完成以後，對loadtips字串作處理
						bRealDownLoad = false;
						_loadingTips = string.Empty;
					}
					
					if(bRealDownLoad)
					{
						// Any other string is download progress, shown after a localized prefix
						// while a real download is running.
						_loadingTips = Localization.GetString("preload_loadscene") + " " + strErr;
						if(_loadingTips != string.Empty) // 顯示下載進度
						{					
							Tips.text = _loadingTips;
						}
					}
				}
				yield return pro.Current;
			}
		}
		
		SpyBehavior.PostBehavior("realloadscene", sceneName, oldScene);
		_loadingTips = string.Empty;
		if(sceneName != "MainCity")
		{	
			// 資源處理都做完以後，才讀取場景呈現給玩家
			_async = Application.LoadLevelAsync(sceneName);
		    yield return _async;
		}
		else
		{
			ResourceMgr.bNoWifiButContiue = true;
		}
		
		// 有合併場景時，只在目的場景是檢查場景才做讀取	
		string strCombinedBattleSceneName = null;
		// A combined battle scene is looked up only when the target is a checker scene.
		if(stTo == SCENETYPE.ST_CHECKER)
		{
			BattleSceneLoadingData battleData = GetBattleSceneData(sceneName);
			if(battleData != null)
			{
				strCombinedBattleSceneName = battleData.strBattleMap;
			}
		}
		
		// 非低端機，且要讀取戰鬥場景時才做，否則直接實作戰鬥預先進場
		if(strCombinedBattleSceneName != null && !WelnoRio.LowMemDevice) 
		{
			// Skipped on low-memory devices, and OnBattleSceneloaded then is not called.
			_asyncLoadBattle = Application.LoadLevelAdditiveAsync(strCombinedBattleSceneName);
			yield return _asyncLoadBattle;
			battlePreloader.OnBattleSceneloaded(sceneName, strCombinedBattleSceneName);
		}
		
		battlePreloader.OnSceneloaded(sceneName, stTo);
		SpyBehavior.PostBehavior("battlepreloaderOnSceneLoaded", sceneName, oldScene);
		
		// to control if the loading view is shown enogh to the min loading time.
		float    LastedTime    = 0f;
		LastedTime	= Time.time - _startTime;
        if (LastedTime < MinLoadingTime)
            yield return new WaitForSeconds(MinLoadingTime - LastedTime);

		_async = null;
		// Hands off to Update, which fires the loaded event and hides the UI.
		_loading    =    false;
	}
	
	/// <summary>
	/// Loads the Upper UI scene. Load new scene to be a upper scene, keep the scene beneath. original scene unloading if needed.
	/// </summary>
	/// <param name='sceneName'>
	/// upper scene name.
	/// </param>
	public void LoadUIScene(string sceneName)
	{
		Debug.Log("Load UI Scene:" + sceneName);
		Application.LoadLevelAdditive(sceneName);
	}
	
	/// <summary>
	/// 非遊戲場景的UI場景讀取，想要向Web讀資源，但目前Server service有遺失該功能，先舍棄以前的Dll
	/// </summary>
	IEnumerator StartUILoading(string sceneName, int ver)
	{	
		string url = "http://levelbundle.example/LevelBundle/";
		
		url += sceneName;
		url += ".unity3d";
		
		// The cached bundle is reused only while ver matches the cached version.
		WWW www = WWW.LoadFromCacheOrDownload(url, ver);
		
		yield return www;
		Application.LoadLevelAdditive(sceneName);
	}
	
	public void RunTask(IEnumerator fun)
	{		
		StartCoroutine(fun);
		// Enabling the component means Update fires the loaded event for the last _sceneName once
		// _loading is false.
		enabled = true;		
	}
	
	
    /// <summary>
	/// 判斷場景切換的類型及新舊場景種類
	/// </summary>
    /// <param name = "strCurScene"> 即將切換的場景 </param>
	/// <param name = "strOldScene"> 切換之前的場景 </param>
	/// <param name = "stFrom"> 回傳舊場景的種類 </param>
	/// <param name = "stTo"> 回傳目的場景的種類 </param>
	SWITCHSCENETYPE JudgeSwitchType(string strCurScene, string strOldScene, out SCENETYPE stFrom, out SCENETYPE stTo)
	{
		// A null old scene makes both types and the switch NONE.
		if(strOldScene == null)
		{
			stFrom = SCENETYPE.ST_NONE;
			stTo = SCENETYPE.ST_NONE;
			return SWITCHSCENETYPE.SCT_NONE;
		}
		
		stFrom = SCENETYPE.ST_MAIN;
		stTo = SCENETYPE.ST_MAIN;
		
        //先判斷該場景的類型，用來判斷該場景是否有特殊需求的切場景時機 
		if (strCurScene.Contains("hecker"))
			stTo= SCENETYPE.ST_CHECKER;
		else if (strCurScene.Contains("attle"))
			stTo = SCENETYPE.ST_BATTLE;
		
		if (strOldScene.Contains("hecker"))
			stFrom= SCENETYPE.ST_CHECKER;
		else if (strOldScene.Contains("attle"))
			stFrom= SCENETYPE.ST_BATTLE;
		
        //根據不同的SCENETYPE和前一個場景的類型往回推斷這次切場景是哪個類型
		SWITCHSCENETYPE enumReturn = SWITCHSCENETYPE.SCT_MAIN_CHECKER;
		if(stFrom == SCENETYPE.ST_MAIN)
		{
			if(stTo == SCENETYPE.ST_BATTLE)
			{
				enumReturn = SWITCHSCENETYPE.SCT_MAIN_BATTLE;
			}
			else if(stTo == SCENETYPE.ST_CHECKER)
			{
				enumReturn = SWITCHSCENETYPE.SCT_MAIN_CHECKER;
			}
		}
		else if(stFrom == SCENETYPE.ST_CHECKER)
		{
			if(stTo== SCENETYPE.ST_MAIN)
			{
				enumReturn = SWITCHSCENETYPE.SCT_CHECKER_MAIN;
			}
			else if(stTo == SCENETYPE.ST_BATTLE)
			{
				enumReturn = SWITCHSCENETYPE.SCT_CHECKER_BATTLE;
			}
		}
		else if(stFrom == SCENETYPE.ST_BATTLE)
		{
			if(stTo == SCENETYPE.ST_MAIN)
			{
				enumReturn = SWITCHSCENETYPE.SCT_BATTLE_MAIN;
			}
			else if(stTo == SCENETYPE.ST_CHECKER)
			{
				enumReturn = SWITCHSCENETYPE.SCT_BATTLE_CHECKER;
			}
		}
		
		return enumReturn;
	}	
}
