/*
 * Serializes scene loads through SceneLoading. When a request arrives while a load is running or
 * others are waiting, it is queued, and Update starts one queued request per call. The constructor
 * looks up the "GUI" and "Interchange" roots and throws if either is missing, so Instance can only
 * be used once the root scene holding them is loaded. Level loads record the current level name,
 * so the previous level can be passed along for unloading. Loaded UI scenes are attached under the
 * GUI root and announced through SceneLoadedEvent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Assets.Core.PAL;
using Assets.Core.Helper;
using Assets.Core.ResMgr;

namespace Assets.Core
{
	public class SceneManager 
	{
	    public static readonly SceneManager Instance = new SceneManager();
	    public delegate void SceneLoadedEventHandler(string sceneName);
	    public event SceneLoadedEventHandler SceneLoadedEvent;
	    private Transform _guiRoot;
	    private Transform _interchangeRoot;
	    private string _currentLevelScene;
		
		/// <summary>
		/// A deferred load request; UIScene selects LoadUIScene over LoadScene when it is dequeued.
		/// </summary>
		private struct ToLoadLevel
		{
			public string Name;
			public bool ShowUI;
			public bool UIScene;
		}
		
		private List<ToLoadLevel> _toLoadLevels = new List<ToLoadLevel>();
	
	    /// <summary>
	    /// Runs when Instance is first initialized, and throws GameException if the root objects
	    /// aren't in the scene yet.
	    /// </summary>
	    private SceneManager()
	    {
	        GameObject go = GameObject.Find("GUI");
	        GameObject inter = GameObject.Find("Interchange");
	        if (go == null || inter == null)
	            throw new GameException("Root scene load error!");
	        _guiRoot = go.transform;
	        _interchangeRoot = inter.transform;
	    }
	
	    public Transform guiRoot
	    {
	        get { return _guiRoot; }
	    }
	
	    /// <summary>
	    /// Drops pending requests but leaves _currentLevelScene as it is.
	    /// </summary>
	    public void ClearAll()
	    {
	        if (SceneLoading.Instance != null)
	            SceneLoading.Instance.ClearAll();
			_toLoadLevels.Clear();
	    }
	
	    public void LoadLevelScene(string sceneName, bool showLodingUI = true)
	    {
	        // Animation loading runs even when the request is only queued, and depends on the
	        // state at request time, not load time.
	        if (StateManager.Instance.CurrentState().Name() == "BattleState")
	        {
	            AnimationMgr.instance.LoadAllAni();
	        }
	        else
	        {
	            AnimationMgr.instance.UnloadAni();
	        }

			// Loads at once only when nothing is loading and the queue is empty, so requests still
			// start in the order they were made.
			if (!Application.isLoadingLevel && !SceneLoading.Instance.IsLoading()
				&& _toLoadLevels.Count == 0)
			{
				string unloadName = _currentLevelScene;
				_currentLevelScene = sceneName;
				SceneLoading.Instance.LoadScene(sceneName, showLodingUI, unloadName);
			}
			else
			{
				// Matches on name only, so a queued UI scene with the same name also blocks this
				// level request. The load already in progress is not checked.
				foreach (ToLoadLevel tll in _toLoadLevels)
				{
					if (tll.Name == sceneName)
						return; //ignore it
				}
				
				ToLoadLevel tl = new ToLoadLevel();
				tl.Name = sceneName;
				tl.ShowUI = showLodingUI;
				tl.UIScene = false;
				
				_toLoadLevels.Add(tl);
			}
	    }
	
	    public string CurrentLevelScene()
	    {
	        return _currentLevelScene;
	    }
	
	    public void LoadUIScene(string sceneName)
	    {
			if (!Application.isLoadingLevel && !SceneLoading.Instance.IsLoading()
				&& _toLoadLevels.Count == 0
				)
			{
				//if the device is low meme device or the unity waring, unload ome unused asset
			    if (WelnoRio.LowMemWaring || WelnoRio.LowMemDevice)
				     WelnoRio.UnloadUnuseAndGC();
				
				SceneLoading.Instance.LoadUIScene(sceneName);
			}
			else
			{
				foreach (ToLoadLevel tll in _toLoadLevels)
				{
					if (tll.Name == sceneName)
						return; //ignore it
				}
				
				ToLoadLevel tl = new ToLoadLevel();
				tl.Name = sceneName;
				tl.ShowUI = false;
				tl.UIScene = true;
				
				_toLoadLevels.Add(tl);
			}
	    }
	
	    /// <summary>
	    /// Resets position and scale after reparenting so the UI sits at the GUI root's origin.
	    /// Listeners receive the GameObject's name.
	    /// </summary>
	    public void OnUISceneLoaded(Transform uiScene)
	    {
	        uiScene.parent = _guiRoot;
	        uiScene.localPosition = Vector3.zero;
	        uiScene.localScale = Vector3.one;
	        FireSceneLoadedEvent(uiScene.gameObject.name);
	    }
	
	    public void FireSceneLoadedEvent(string name)
	    {
	        if (SceneLoadedEvent != null)
	            SceneLoadedEvent(name);
	    }

        /// <summary>
        /// Parked objects are deactivated. RemoveInterchangeObject only reactivates objects that
        /// are still under this root.
        /// </summary>
        public void AddInterchangeObject(GameObject obj)
        {
            obj.transform.parent = _interchangeRoot;
            obj.SetActiveRecursively(false);
        }

        public void RemoveInterchangeObject(GameObject obj)
        {
            if (obj.transform.IsChildOf(_interchangeRoot))
            {
                obj.transform.parent = null;
                obj.SetActiveRecursively(true);
            }
        }

        /// <summary>
        /// Destroy is deferred to the end of the frame, so the children being iterated stay valid
        /// during the loop.
        /// </summary>
        public void DeleteAllInterchangeObject()
        {
            if (_interchangeRoot != null)
            {
				foreach (Transform child in _interchangeRoot)
				{
					UnityEngine.Object.Destroy(child.gameObject);
				}
            }
        }
	
		/// <summary>
		/// If the UI is not loaded yet, its pending request is removed from the queue instead. A
		/// warning is logged only when neither is found.
		/// </summary>
		public void DestroyUIScene(string uiRoot)
		{
			if (_guiRoot != null)
			{
				bool bFind = false;
				Transform ui = _guiRoot.FindChild(uiRoot);
				if (ui != null)
				{
					UnityEngine.Object.DestroyImmediate(ui.gameObject);   // at once: the UI goes before the state's modules it reads (and, at quit, before the GUI's camera)
					bFind = true;
				}
				else
				{
					foreach (ToLoadLevel tll in _toLoadLevels)
					{
						if (tll.Name == uiRoot)
						{
							_toLoadLevels.Remove(tll);
							bFind = true;
							break;
						}
					}
		
					if(!bFind)
						Debug.LogWarning("Destory ui error:" + uiRoot);
				}
			}
		}
		
	    /// <summary>
	    /// Destroys every root GameObject not tagged "NotDestroy", and children go with their
	    /// roots. It collects them first so nothing is destroyed during the search.
	    /// </summary>
	    public void DestroyLevelScene()
	    {
	        List<GameObject> garbageList = new List<GameObject>();
	        GameObject[] allObj = UnityEngine.Object.FindObjectsOfType(typeof(GameObject)) as GameObject[];
	        foreach (GameObject o in allObj)
	        {
	            if (o.CompareTag("NotDestroy"))
	                continue;
	            if (o.transform.parent == null)
	            {
					garbageList.Add(o);
	            }
	        }
	        foreach (GameObject go in garbageList)
	        {
	            UnityEngine.Object.DestroyImmediate(go);
	        }
	    }
	
	    /// <summary>
	    /// Starts at most one queued request per call, in first-in-first-out order. A queued level
	    /// load updates _currentLevelScene the same way a direct load does.
	    /// </summary>
	    public void Update()
	    {
			if (!Application.isLoadingLevel && SceneLoading.Instance && !SceneLoading.Instance.IsLoading() && _toLoadLevels.Count > 0)
			{
				ToLoadLevel tl = _toLoadLevels[0];
				_toLoadLevels.RemoveAt(0);
				if (tl.UIScene)
				{
					SceneLoading.Instance.LoadUIScene(tl.Name);
				}
				else
				{
					string unloadName = _currentLevelScene;
					_currentLevelScene = tl.Name;
					SceneLoading.Instance.LoadScene(tl.Name, tl.ShowUI, unloadName);
				}
			}
	    }
	}
}
