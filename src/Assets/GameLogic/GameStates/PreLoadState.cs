/*
 * Drives the loading screen shown before login. OnEnter clears leftover GUI objects and the level
 * scene, loads the NewLogin scene and adds the PreloadUI scene, then waits until both scenes are
 * flagged before starting ResourceMgr. From there the wired handlers form a chain: URL setup leads
 * to platform SDK init, a successful init requests the resource version list, and onReady starts
 * the SDK account login and switches to GameBaseState. Progress arrives through SetSlider into
 * shared fields that Update reads each frame. Failures go through OnProgress, which offers a retry
 * that reruns the chain.
 */
using UnityEngine;
using Assets.Core.Helper;
using Assets.Core.PAL;
using Assets.Core.ResMgr;
using Assets.Core;


namespace Assets.GameLogic.GameStates
{
    public class PreloadState : IState
    {
        private SDKInitCallBack _sdkInitCallBack;
        private ResBundle _resBundle = null;
        /// <summary>
        /// Step and total counts stored by SetSlider; a total of 0 makes Update show a full bar.
        /// </summary>
        private int _nStep = 0;
        private int _nTotal = 0;
        /// <summary>
        /// Cleared by OnProgress so that Update stops overwriting a hint or error with progress
        /// text.
        /// </summary>
        private bool bShowSlider = false;
        private bool _bDownFromNet = false;
        /// <summary>
        /// Both flags must be true before InitResourceMgr does anything, whichever scene reports
        /// first.
        /// </summary>
        private bool _bLoginSceneOK = false;
        private bool _bLoginUIOK = false;

        public string Name()
        {
            return "PreloadState";
        }

        /// <summary>
        /// Reached through ResourceMgr.onSlider. It re-shows the slider and stores the values
        /// Update turns into a bar value. Setting bShowSlider undoes a hide made by an earlier
        /// OnProgress call.
        /// </summary>
        public void SetSlider(ResBundle resBundle, int nStep, int nTotal, bool bDownFromNet)
        {
            if(PreloadUI.Instance != null && PreloadUI.Instance.slider != null)
            {
                PreloadUI.Instance.slider.gameObject.SetActiveRecursively(true);
            }
            _resBundle = resBundle;
            _nStep = nStep;
            _nTotal = nTotal;
            bShowSlider = true;
            _bDownFromNet = bDownFromNet;
            
        }

        public bool IsState(string name)
        {
            string strName;
            strName = this.Name();
            return name == Name();
        }

        /// <summary>
        /// Finds objects by their full path under /GUI, so a renamed or moved object is left in
        /// place. DestroyImmediate removes them at once rather than at the end of the frame.
        /// </summary>
        private void UnloadGUIPreload()
        {
            GameObject go = GameObject.Find("/GUI/FrontUI");
            if(go != null)
            {
                GameObject.DestroyImmediate(go);
            }

            GameObject go2 = GameObject.Find("/GUI/CharacterHUDRoot");
            if(go2 != null)
            {
                GameObject.DestroyImmediate(go2);
            }

            GameObject go3 = GameObject.Find("/GUI/FrontUICamera");
            if(go3 != null)
            {
                GameObject.DestroyImmediate(go3);
            }

	    GameObject go4 = GameObject.Find("/GUI/HUDCamera");
	    if(go4 != null)
	    {
		GameObject.DestroyImmediate(go4);
	    }

            SceneManager.Instance.DestroyLevelScene();
        }

        public void OnEnter()
        {
			Debug.Log("Preload Enter");

            // Reset on every entry so that resource setup waits for both scenes again.
            _bLoginSceneOK = false;
            _bLoginUIOK = false;
			Debug.Log("Preload Enter 1");

            UnloadGUIPreload();
			Debug.Log("Preload Enter 2");

            SceneManager.Instance.ClearAll();
            WelnoRio.LowMemWaring = false;

            SceneManager.Instance.SceneLoadedEvent += this.OnSceneLoaded;

			Debug.Log("Preload Enter 3");
            
            // LoadLevel replaces the current scene; LoadLevelAdditive then adds the PreloadUI
            // scene on top of it.
            Application.LoadLevel("NewLogin");
            Application.LoadLevelAdditive("PreloadUI");
			Debug.Log("Preload Enter 4");

            // Marks the login scene loaded directly. The PreloadUI flag is left to the
            // SceneLoadedEvent handler subscribed above.
            OnSceneLoaded("NewLogin");

            GameObject obj = GameObject.Find("/GUI/UICamera");
            if (obj != null)
            {
                Camera cam = obj.GetComponent<Camera>();
                cam.enabled = true;
            }

			Debug.Log("Preload Enter end");
        }

        public void Update()
        {
            if (PreloadUI.Instance != null)
            {
                // A zero total gives a full bar and also keeps the divisions below from dividing
                // by zero.
                if (_nTotal == 0)
                {
                    PreloadUI.Instance.slider.sliderValue = 1.0f;
                }
                else if (bShowSlider)
                {
                    if (_resBundle != null)
                    {
                        if (_bDownFromNet)
                        {
                            // Network download: the bar shows only the current bundle's progress,
                            // and the label shows step and total.
                            PreloadUI.Instance.slider.sliderValue = _resBundle.progress;
                            PreloadUI.Instance.stateLabel.ShowState(string.Format(Localization.GetString("preload_downloadnetWifi"), _nStep, _nTotal));
                        }
                        else
                        {
                            float fProgress = (_resBundle == null) ? 0.0f : _resBundle.progress;
                            // Overall progress counts finished steps plus the current bundle's
                            // fraction; e.g. step 2, progress 0.5, total 4 gives (2 + 0.5) / 4 =
                            // 0.625.
                            PreloadUI.Instance.slider.sliderValue = (_nStep + fProgress) / _nTotal;
                            PreloadUI.Instance.stateLabel.ShowState(Localization.GetString("preload_downloadnet"));
                        }
                    }
                    else
                    {
                        // Without a bundle, only whole steps count, e.g. 3 of 4 gives 0.75. The
                        // label shows the package version and download speed.
                        PreloadUI.Instance.slider.sliderValue = (float)_nStep / _nTotal;
                        PreloadUI.Instance.stateLabel.ShowState(string.Format(Localization.GetString("preload_downpkg_progress"), UrlMgr.Instance.strPkgVer, DownLoadFile.fSpeed));
                    }
                }
            }
        }

        /// <summary>
        /// Adds the GUI preload scene, removes the PreloadUI scene and detaches the handlers so
        /// that ResourceMgr, SceneManager and the retry button stop calling into this state.
        /// </summary>
        public void OnExit()
        {
            Application.LoadLevelAdditive("GUIPreloadScene");
            SceneManager.Instance.DestroyUIScene("PreloadUI");

            ResourceMgr.Instance.onReady -= this.OnResMgrReady;
            ResourceMgr.Instance.onProgress -= this.OnProgress;
            ResourceMgr.Instance.onSlider -= this.SetSlider;
            SceneManager.Instance.SceneLoadedEvent -= this.OnSceneLoaded;

            if (PreloadUI.Instance != null)
            {
                PreloadUI.Instance.onClickRetry -= this.OnClickRetry;
            }

            if (Localization.instance != null)
            {
                Localization.instance.Reload();
            }
            
            Assets.Core.ResMgr.BundleOnlineLoader.Instance.Destroy();
        }

        public void OnOverlap()
        {

        }

        public void OnResume()
        {

        }

        private void OnSceneLoaded(string sceneName)
        {
            if (sceneName == "NewLogin")
            {
                _bLoginSceneOK = true;
                InitResourceMgr();
            }
            if (sceneName == "PreloadUI")
            {
                _bLoginUIOK = true;
                InitResourceMgr();
            }
        }

        private void InitResourceMgr()
        {
            if (_bLoginSceneOK && _bLoginUIOK)
            {
                Debug.Log("Preload InitResourceMgr");

                // Clearing the delegates before adding means a retry or a second entry does not
                // register the handlers twice.
                ResourceMgr.Instance.onReady = null;
                ResourceMgr.Instance.onProgress = null;
                ResourceMgr.Instance.onUrlMgrInit = null;

                ResourceMgr.Instance.onSlider = this.SetSlider;

                ResourceMgr.Instance.onReady += this.OnResMgrReady;
                ResourceMgr.Instance.onProgress += this.OnProgress;
                ResourceMgr.Instance.onUrlMgrInit += this.OnUrlMgrInit;

                ResourceMgr.Instance.Init();
                // Start time that OnUrlMgrInit subtracts to report how long URL setup took.
                WelnoRio.fGetCurverStartTime = Time.time;
                WelnoRio.PostLoginProfilerInfo("GetCurverStart", 0);
            }
        }

        private void OnUrlMgrInit(bool bOK)
        {
            WelnoRio.fGetCurverEndTime = Time.time;
            WelnoRio.PostLoginProfilerInfo("GetCurverEnd", 
                WelnoRio.fGetCurverEndTime - WelnoRio.fGetCurverStartTime);

            PlatformAbstractLayer.Instance.Init(this.OnSDKInit);
        }

        private void OnSDKLogin(bool bOK, string strErr)
        {
            
            WelnoRio.fLogin91End = Time.time;
            WelnoRio.PostLoginProfilerInfo("fLogin91End", 
                WelnoRio.fLogin91End - WelnoRio.fLogin91Begin);
        }

        private void OnSDKInit(bool bInit, string strErr)
        {
            
            WelnoRio.fInitND91EndTime = Time.time;
            // Measured from the end of URL setup, so it covers only the platform init.
            WelnoRio.PostLoginProfilerInfo("Init91End", 
                WelnoRio.fInitND91EndTime - WelnoRio.fGetCurverEndTime);
            if (bInit)
            {
                ResourceMgr.Instance.GetResVerListAsyn();
            }
            else
            {
                // A failed init is shown as an error with bOK false, which also wires the retry
                // button.
                OnProgress(strErr, bInit);
            }
        }

        /// <summary>
        /// On failure nothing happens here. On success the account login is started, and the state
        /// changes at once without waiting for OnSDKLogin, which only records timing.
        /// </summary>
        private void OnResMgrReady(bool bOK)
        {
            if (bOK)
            {
                WelnoRio.fLogin91Begin = Time.time;
                WelnoRio.PostLoginProfilerInfo("fLogin91Begin", 0);
                PlatformAbstractLayer.Instance.LoginSDKAccount(this.OnSDKLogin);

                StateManager.Instance.ChangeState("GameBaseState");
            }
        }

        /// <summary>
        /// Forces both scene flags so InitResourceMgr reruns the whole setup chain without
        /// reloading the scenes.
        /// </summary>
        private void OnClickRetry(int nParam)
        {
            _bLoginSceneOK = true;
            _bLoginUIOK = true;
            InitResourceMgr();
        }

        private void OnProgress(string strHint, bool bOK, PreloadUI.OnClickRetry retryCB = null, string strOKLabel = null)
        {
            if (PreloadUI.Instance != null)
            {
                bShowSlider = false;
                PreloadUI.Instance.SetShowState(strHint, bOK, strOKLabel);
                if (!bOK)
                {
                    // Uses the caller's retry callback if it is given, otherwise a retry that
                    // restarts resource setup.
                    PreloadUI.Instance.SetClickCallBack((retryCB != null) ? retryCB : this.OnClickRetry);
                }
            }
        }
    }
}
