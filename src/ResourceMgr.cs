/*
 * Builds and drives the registry of resource bundles. Init throws away earlier state, reads the
 * local version list, and starts a coroutine that loads the URL map and runs the bulletin checks.
 * GetResVerList, started through GetResVerListAsyn, then fetches the net version list.
 * OnNetVerListReady merges the local and net entries into _BundleName2Bundle, maps resource,
 * prefab, treasure and dungeon names onto those bundles, and downloads the start-up set. The
 * remaining remote bundles go to _downInGame and to a LoadMgr background loader, and before each
 * level BeginCheck, the Prepare methods, DoFilter, GetRealDownFromNet and EndCheck choose and load
 * what that level needs. Load resolves a name to a bundle by path prefix or pattern and falls back
 * to Resources.Load, while the onProgress, onSlider, onReady and onUrlMgrInit delegates report
 * progress, prompts and results.
 */
using System.Text.RegularExpressions;
using Assets.GameLogic.GameModules.CharacterModule;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using Assets.Core.Helper;
using CProto;
using Assets.Core.PAL;

using Assets.Core;
using Assets.Core.ResMgr;
using ResMgr = Assets.Core.ResMgr;
using System;
using Assets.GameLogic;

/// <summary>
/// Runs as a MonoBehaviour so it can start coroutines and poll load timeouts every frame in Update;
/// the static Load overloads always go through the static Instance, so an instance must exist
/// before they are called.
/// </summary>
public class ResourceMgr : MonoBehaviour
{
    /// <summary>
    /// Set when the user chooses to continue on the prompt shown off the local-area network; once
    /// true, OnNetVerListReady no longer stops for that prompt. Being static, it survives Clear and
    /// later Init calls.
    /// </summary>
    public static bool bNoWifiButContiue = false;
    public bool bDynamicRes = false;
    /// <summary>
    /// Names listed here are loaded with "_" plus the SDK name appended unless the SDK name is
    /// "common"; for example "ui/logo" with SDK name "abc" is looked up as "ui/logo_abc". The
    /// constructor clears it.
    /// </summary>
    public static List<string> _dataResDependsPlat = new List<string>();
    /// <summary>
    /// Yielded by EndCheck after a bundle fails its integrity check.
    /// </summary>
    public static string ResourceMgrErrMagicString = "ResErrMagic";
    /// <summary>
    /// Yielded by EndCheck once the network-only stage has finished, before the remaining prepared
    /// bundles are loaded.
    /// </summary>
    public static string ResourceMgrDownFromNetEndMagicString = "DownFromNetEnd";
    public static ResourceMgr Instance = null;
    /// <summary>
    /// Keyed by resource name or path prefix; LookupBundleByResName tries each prefix that ends
    /// before a '/' against these keys.
    /// </summary>
    public Dictionary<string, ResBundle> _ResName2Bundle = new Dictionary<string, ResBundle>();
    /// <summary>
    /// Holds the entries whose key contains '*'; each key is passed unchanged to Regex.IsMatch with
    /// IgnoreCase, in insertion order.
    /// </summary>
    public List<ResNameHasRegExp2Bundle> _ResNameHasRegExp2Bundle = new List<ResNameHasRegExp2Bundle>();
    /// <summary>
    /// Master map from bundle file name to bundle. Local bundles are added first and net entries
    /// overwrite them only when their version is higher; Clear hands the whole map to
    /// ResBundleCache before emptying it.
    /// </summary>
    public Dictionary<string, ResBundle> _BundleName2Bundle = new Dictionary<string, ResBundle>();

    /// <summary>
    /// Prefab name to the bundles it depends on; dependency names with no matching bundle are
    /// skipped with a warning.
    /// </summary>
    protected Dictionary<string, CPrefab2BundleMap> _PrefabName2DepBundle =
        new Dictionary<string, CPrefab2BundleMap>();

    /// <summary>
    /// Bundles that must be loaded before preload reports success; each network download that
    /// succeeds removes its bundle from this list so the second stage does not load it again.
    /// </summary>
    protected List<ResBundle> _bundleDownAtBegin = new List<ResBundle>();
    /// <summary>
    /// Holds the bundles named in the net list's later-download section, but only those already
    /// present in the master map.
    /// </summary>
    public List<ResBundle> _bundleDownLater = new List<ResBundle>();
    public List<ResBundle> _bundleTreasure = new List<ResBundle>();
    /// <summary>
    /// Dungeon key to its bundles; names that do not resolve are dropped without a warning.
    /// </summary>
    public Dictionary<int, List<ResBundle>> _dungeonBundles = new Dictionary<int, List<ResBundle>>();
    /// <summary>
    /// Every non-local bundle outside the start-up set. It is sorted with SortBundle and given to
    /// LoadMgr, it is read by DoFilter and the character checks, and EndCheck removes each bundle
    /// it loads.
    /// </summary>
    protected List<ResBundle> _downInGame = new List<ResBundle>();
    /// <summary>
    /// Bundles picked for the next level. The bool value is passed to CheckResBundleIntegrity as
    /// bStopAllWhenDownFalse, so an entry stored as true turns a failed load into a restart prompt.
    /// </summary>
    protected Dictionary<ResBundle, bool> _prepareDownList = new Dictionary<ResBundle, bool>();
    /// <summary>
    /// Bundles whose load time Update checks for a timeout.
    /// </summary>
    protected List<ResBundle> _bundleInLoading = new List<ResBundle>();
    public float _CheckPriorProgress = 0f;
    /// <summary>
    /// Fraction of _prepareDownList that EndCheck has finished, from 0 to 1.
    /// </summary>
    public float _CheckLevelProgress = 0f;

    public ResMgr.LoadMgr _loadMgr;
    public ResMgr.LocalVerList _localVerList;
    public ResMgr.NetVerList _netVerList;
    /// <summary>
    /// Rules added by the Prepare methods; DoFilter applies them in insertion order and then clears
    /// them.
    /// </summary>
    protected List<LoadRuleBase> _loadRule = new List<LoadRuleBase>();


    // preload states
    public delegate void OnReady(bool bOK);

    /// <summary>
    /// Called with true after the start-up bundles have loaded, and with false when the net version
    /// list fails.
    /// </summary>
    public OnReady onReady;

    public delegate void OnUrlMgrInit(bool bOK);

    /// <summary>
    /// Called with true when the URL map and bulletin checks allow the resource version list to be
    /// fetched.
    /// </summary>
    public OnUrlMgrInit onUrlMgrInit;

    /// <summary>
    /// strHint carries either localised text or a marker string such as "wifi", "okcancel" or
    /// "downpkg_err"; bOK false signals a stop, and retryCB is attached with strLabel as its label.
    /// </summary>
    public delegate void OnProgress(string strHint, bool bOK, PreloadUI.OnClickRetry retryCB = null,
        string strLabel = null);

    public OnProgress onProgress;

    /// <summary>
    /// nStep and nTotal count bundles during preload; during the package download they carry byte
    /// counts instead, with a null bundle.
    /// </summary>
    public delegate void OnSlider(ResBundle resBundle, int nStep, int nTotal, bool bDownFromNet);

    public OnSlider onSlider;

    /// <summary>
    /// Each new instance replaces the static Instance and empties the static platform list, so
    /// entries from an earlier instance do not carry over.
    /// </summary>
    public ResourceMgr()
    {
        ResourceMgr.Instance = this;
        _dataResDependsPlat.Clear();
    }



    /// <summary>
    /// Set when a bundle times out or fails its integrity check; Update then shows the error prompt
    /// once, guarded by _bMsgBoxOpened, and stops checking timeouts.
    /// </summary>
    protected bool _bNeedRestart = false;
    protected bool _bMsgBoxOpened = false;
    /// <summary>
    /// Timeouts count only while this is true; OnNetVerListReady and the second stage of EndCheck
    /// set it for the time they load.
    /// </summary>
    protected bool _showMsgBoxWhenTimeOut = true;

    /// <summary>
    /// When false, the error prompt's button does not lead back to login.
    /// </summary>
    public bool _CanRecover = true;
    string strLastResVer = "";

    /// <summary>
    /// Starts from the local version and, once a net list exists, takes the higher build number of
    /// the two. For example, local build 12 and net build 15 give 15; on a tie the net value is
    /// taken, which is the same number.
    /// </summary>
    public ElbeRex GetCurrentResVersion
    {
        get
        {
            ElbeRex ret = LocalVerList._ver;
            if (_netVerList != null)
                ret.buildVer = (LocalVerList._ver.BuildVerCompareTo(_netVerList._ver)) > 0
                                   ? LocalVerList._ver.buildVer
                                   : _netVerList._ver.buildVer;
            return ret;
        }
    }

    void Awake()
    {
    }

    /// <summary>
    /// Registering a bundle twice is ignored, so its load timer is reset only on the first
    /// registration.
    /// </summary>
    public void RegisterLoadingBundle(ResBundle resBundle)
    {
        if (!_bundleInLoading.Contains(resBundle))
        {
            resBundle.ClearLoadingTime();
            _bundleInLoading.Add(resBundle);
        }
    }

    public void UnRegisterLoadingBundle(ResBundle resBundle)
    {
        if (_bundleInLoading.Contains(resBundle))
        {
            _bundleInLoading.Remove(resBundle);
        }
    }

    protected ResBundle _bundleDowning = null;

    /// <summary>
    /// Works in two stages: it first shows the error prompt once per restart request, routing it
    /// through onProgress when no UIMsgCenter exists. Only while no restart is pending does it scan
    /// the loading bundles, and every bundle that has timed out in the same frame posts its own
    /// report.
    /// </summary>
    void Update()
    {
        if (_bNeedRestart == true && _bMsgBoxOpened == false)
        {
            if (UIMsgCenter.Instance != null)
            {
                UIMsgCenter.Instance.MessageBox.BoxHideType = UIMsgBox.HideType.LoseFocus;
                UIMsgCenter.MsgBox(Localization.GetString("resourcemgr_downloadingerror"),
                                   UIMsgBox.ButtonType.OK,
                                   UIReturnToLogin,
                                   null);
            }
            else
            {
                if (onProgress != null)
                    onProgress(Localization.GetString("resourcemgr_downloadingerror"), false);
            }
            _bMsgBoxOpened = true;
        }
        if (_bNeedRestart == false)
        {
            foreach (var it in _bundleInLoading)
            {
                if (it.CheckLoadTimeOut(Time.time) && _showMsgBoxWhenTimeOut)
                {
                    SpyBehavior.PostBehavior("downerr timeout", it.Name, string.Empty);
                    _bNeedRestart = true;
                }
            }
        }
    }

    /// <summary>
    /// Ignores the result value; only _CanRecover decides whether the prompt leads back to login.
    /// </summary>
    public void UIReturnToLogin(UIMsgBox.Result result)
    {
        if (_CanRecover == false)
            return;
        ReturnToLogin(0);
    }

    /// <summary>
    /// nParam is ignored. During preload this only reports the fetch error through onProgress; in
    /// any other state it destroys both UI scenes, pops every state and pushes PreloadState so that
    /// preload starts again.
    /// </summary>
    public void ReturnToLogin(int nParam)
    {
        // when resource is not init ok, return to preload state to re-install, etc.
        if (StateManager.Instance.CurrentStateName == "PreloadState")
        {
            if (onProgress != null)
                onProgress(Localization.GetString("preload_fetcherror"), false);
        }
            // otherwise, direct return to login
        else
        {
            SceneManager.Instance.DestroyUIScene("LoginUI");
            SceneManager.Instance.DestroyUIScene("PreloadUI");
            StateManager.Instance.PopAllState();
            StateManager.Instance.PushState("PreloadState");
        }
    }

    /// <summary>
    /// The steps run in order: flags reset, object deactivated, bundles handed to the cache before
    /// the maps are emptied, coroutines stopped and unused assets unloaded, so the cache receives
    /// the bundles while they are still listed.
    /// </summary>
    private void Clear()
    {
        _netVerList = null;

        _CanRecover = true;
        _bundleInLoading.Clear();
        _bMsgBoxOpened = false;
        _bNeedRestart = false;
        gameObject.SetActiveRecursively(false);

        ResBundleCache.Instance.StoreBundles(_BundleName2Bundle);
        StopAllCoroutines();

        Resources.UnloadUnusedAssets();

        _ResName2Bundle.Clear();
        _ResNameHasRegExp2Bundle.Clear();
        _BundleName2Bundle.Clear();

        _bundleDownAtBegin.Clear();
        _downInGame.Clear();

        _PrefabName2DepBundle.Clear();
        _prepareDownList.Clear();
        _bundleTreasure.Clear();
        _dungeonBundles.Clear();

        if (_loadMgr != null)
            _loadMgr.Clear();
        _loadRule.Clear();

        LoadRuleLater.bHasDownload = false;
    }

    /// <summary>
    /// Clear deactivates the object, and Unity cannot start a coroutine on an inactive GameObject,
    /// so the object is reactivated before GetNetVerList starts.
    /// </summary>
    public void Init()
    {
        bDynamicRes = true;
        Clear();
        gameObject.SetActiveRecursively(true);
        GetLocalVerList();
        StartCoroutine(GetNetVerList());
    }

    /// <summary>
    /// Follows the same URL-map step as GetNetVerList but skips the bulletin; it checks the
    /// forced-reinstall and server-state conditions directly.
    /// </summary>
    public IEnumerator GetNetVerListForTest()
    {
        // 加载url映射表
        var eUrlInit = UrlMgr.Instance.Init();
        // Drives the inner enumerator by hand and forwards every value it yields, so this
        // coroutine waits exactly as the inner one does.
        while (eUrlInit.MoveNext())
            yield return eUrlInit.Current;

        // 如果加载映射表都没有成功
        if (UrlMgr.Instance.InitOK == false)
        {
            if (onProgress != null)
                onProgress(Localization.GetString("preload_fetcherror"), false);
            yield break;
        }

        // 如果必须重新下载整包
        if (UrlMgr.Instance.IsForceReinstall(LocalVerList._ver))
        {
            onProgress(Localization.GetString("preload_reinstall"), false,
                       OnClickInstall,
                       Localization.GetString("preload_reinstall_download"));
            yield break;
        }
        // 如果服务器不可用
        if (UrlMgr.Instance.strServerState == "0")
        {
            onProgress(UrlMgr.Instance.bulletin.text, false,
                       ReturnToLogin,
                       Localization.GetString("ok"));
            yield break;
        }

        if (onUrlMgrInit != null)
            onUrlMgrInit(true);
    }

    /// <summary>
    /// Runs synchronously, so _localVerList is ready before GetNetVerList and CheckNewIntaller read
    /// LocalVerList._ver.
    /// </summary>
    public void GetLocalVerList()
    {
        if (onProgress != null)
            onProgress(Localization.GetString("preload_getlist"), true);

        // get local list
        _localVerList = new ResMgr.LocalVerList();
        _localVerList.Init();
    }

    /// <summary>
    /// When the bulletin applies to the local version, this coroutine ends after prompting, and the
    /// callbacks decide whether onUrlMgrInit fires. If the bulletin applies but bShow is false, it
    /// ends without calling onUrlMgrInit at all.
    /// </summary>
    public IEnumerator GetNetVerList()
    {
        if (onProgress != null)
            onProgress(Localization.GetString("preload_getlist"), true);

        // 加载url映射表
        var eNetVer = UrlMgr.Instance.Init();
        while (eNetVer.MoveNext())
            yield return eNetVer.Current;

        // 如果加载映射表都没有成功
        if (UrlMgr.Instance.InitOK == false)
        {
            if (onProgress != null)
                onProgress(Localization.GetString("preload_fetcherror"), false);
            yield break;
        }

        // 是否显示公告，ok:下载，cancel：退出
        if (UrlMgr.Instance.bulletin.CanShow(LocalVerList._ver.GetVersion()))
        {
            if (UrlMgr.Instance.bulletin.bShow)
            {
                // For the "okcancel" type the marker string is sent instead of the text, and
                // OnContinueCancelClick receives the user's choice.
                if (UrlMgr.Instance.bulletin.type == "okcancel")
                    onProgress("okcancel", false,
                               OnContinueCancelClick,
                               UrlMgr.Instance.bulletin.oktext);
                else
                    onProgress(UrlMgr.Instance.bulletin.text, false,
                               OnClickRetry,
                               UrlMgr.Instance.bulletin.oktext);

            }
            yield break;
        }

        if (onUrlMgrInit != null)
            onUrlMgrInit(true);
    }

    public void GetResVerListAsyn()
    {
        StartCoroutine(GetResVerList());
    }

    /// <summary>
    /// When the bulletin allows continuing, the resource fetch goes on; otherwise the flow returns
    /// to login and opens the bulletin URL if one is set.
    /// </summary>
    private void OnClickRetry(int nParam)
    {
        if (UrlMgr.Instance.bulletin.canContinue)
        {
            if (onUrlMgrInit != null)
                onUrlMgrInit(true);
        }
        else
        {
            ReturnToLogin(nParam);
            if (UrlMgr.Instance.bulletin.url != string.Empty)
                UnityEngine.Application.OpenURL(UrlMgr.Instance.bulletin.url);
        }
    }

    /// <summary>
    /// A strUseSelfInstall value of "1" downloads and installs the package in the app through
    /// DownloadAPK; any other value opens the installer URL in the browser.
    /// </summary>
    public void OnClickInstall(int nParam)
    {
        if (UrlMgr.Instance.strUseSelfInstall == "1")
            DownloadAPK();
        else
        {
            Application.OpenURL(UrlMgr.Instance.GetInstallerUrl());
            ReturnToLogin(nParam);
        }
    }

    /// <summary>
    /// An nParam of 1 means continue: the static flag is set so the next preload pass skips the
    /// prompt. Every other value quits, and ReturnToLogin runs in both cases.
    /// </summary>
    public void OnWifiContinueClick(int nParam)
    {
        if (nParam == 1)
        {
            bNoWifiButContiue = true;
        }
        else
        {
            Application.Quit();
        }
        ReturnToLogin(nParam);
    }

    /// <summary>
    /// An nParam of 2 behaves like the retry button. Any other value returns to login and then,
    /// with NoForceUpdateSwitch "1", installs or opens the installer; otherwise it opens the
    /// bulletin URL when one is set.
    /// </summary>
    public void OnContinueCancelClick(int nParam)
    {
        if (nParam == 2)
        {
            OnClickRetry(nParam);
        }
        else
        {
            ReturnToLogin(nParam);
            if (UrlMgr.Instance.NoForceUpdateSwitch == "1")
            {
                if (UrlMgr.Instance.strUseSelfInstall == "1")
                    DownloadAPK();
                else
                    Application.OpenURL(UrlMgr.Instance.GetInstallerUrl());
            }
            else if (UrlMgr.Instance.bulletin.url != string.Empty)
                UnityEngine.Application.OpenURL(UrlMgr.Instance.bulletin.url);
        }

    }

    /// <summary>
    /// Drives NetVerList.Init step by step. A local/net build mismatch stops the coroutine after a
    /// prompt, a failed init reports the error and calls onReady(false), and success runs
    /// OnNetVerListReady inline in this same coroutine.
    /// </summary>
    public IEnumerator GetResVerList()
    {
        _netVerList = new ResMgr.NetVerList(UrlMgr.Instance);
        var e = _netVerList.Init();
        while (e.MoveNext())
        {
            // 如果本地gamedata,localver都存在，但两者build不对应
            if (ResMgr.NetVerList.IsLocalNewErr(e))
            {
                if (UIMsgCenter.Instance != null)
                {
                    UIMsgCenter.Instance.MessageBox.BoxHideType = UIMsgBox.HideType.Manual;
                    UIMsgCenter.Instance.MessageBox.Show(Localization.GetString("preload_localnew"),
                                                         UIMsgBox.ButtonType.OK,
                                                         OnLocalVersionNewMsgBoxResult,
                                                         null,
                                                         Localization.GetString("ok"),
                                                         Localization.GetString("cancle"),
                                                         string.Empty);
                }
                else
                {
                    onProgress(Localization.GetString("preload_localnew"), false,
                               OnClickRetry,
                               Localization.GetString("ok"));
                }
                yield break;
            }
            yield return e.Current;
        }
        WelnoRio.fGetSerververEndTime = Time.time;
        WelnoRio.PostLoginProfilerInfo("GetSerververEnd",
                                         (WelnoRio.fGetSerververEndTime - WelnoRio.fInitND91EndTime));

        if (_netVerList.InitOK == false)
        {
            // return to Login, until success
            if (onProgress != null)
                onProgress(Localization.GetString("preload_fetcherror"), false);

            if (onReady != null)
                onReady(false);
            yield break;
        }
        var eOnReady = OnNetVerListReady();
        while (eOnReady.MoveNext())
            yield return eOnReady.Current;
    }

    /// <summary>
    /// Does all its work only when CheckNewIntaller finds no reinstall or server stop. The order
    /// is: local bundles, net bundles overriding them, name and map resolution, dependencies, the
    /// in-game list, start-up downloads, and finally the background loader and the onReady(true)
    /// call.
    /// </summary>
    public IEnumerator OnNetVerListReady()
    {
        _showMsgBoxWhenTimeOut = true;
        // local versions
        if (CheckNewIntaller() == false)
        {
            // Collects the local pairs first and then the net pairs; Dictionary.Add throws on a
            // duplicate key, so one resource name present in both lists raises an exception.
            Dictionary<string, string> resName2BundleName = new Dictionary<string, string>();
            CreateLocalBundles(resName2BundleName);

            // net sbundle
            CreateNetBundles(resName2BundleName);

            ResBundleCache.Instance.UnloadResetBundle();

            // convert resource to full path
            foreach (var bundlePair in resName2BundleName)
            {
                // Resolved only after both merges, so each name points at whichever bundle version
                // won in the master map.
                ResBundle bundle = LookupBundleByBundleName(bundlePair.Value);
                if (bundle != null)
                {
                    _ResName2Bundle[bundlePair.Key] = bundle;
                    // fuzzy match
                    if (bundlePair.Key.Contains("*"))
                    {
                        ResNameHasRegExp2Bundle starName = new ResNameHasRegExp2Bundle();
                        starName.strName = bundlePair.Key;
                        starName.bundle = bundle;
                        _ResNameHasRegExp2Bundle.Add(starName);
                    }
                }
                else
                    Debug.LogWarning("OnNetVerListReady cannot map res name:" + bundlePair.Key + "2 bundle:" +
                                     bundlePair.Value);
            }

            // convert prefab name to bundlename
            foreach (SPrefabMap prefabIter in _netVerList._prefabMap)
            {
                // The entry is stored even when none of its dependencies resolve, leaving an empty
                // bundle list.
                CPrefab2BundleMap prefabMapObj = new CPrefab2BundleMap();
                prefabMapObj.resName = prefabIter.resName;
                _PrefabName2DepBundle[prefabIter.resName] = prefabMapObj;

                // lookup dep bundle
                foreach (string prefabDep in prefabIter.bundleNames)
                {
                    ResBundle bundle = LookupBundleByBundleName(prefabDep);
                    if (bundle != null)
                        prefabMapObj.bundles.Add(bundle);
                    else
                        Debug.LogWarning("OnNetVerListReady cannot map prefab res name:" + prefabIter.resName +
                                         "2 bundle:" + prefabDep);
                }
            }

            // treasure map
            foreach (string treasure in _netVerList._treasureList)
            {
                ResBundle bundle = LookupBundleByBundleName(treasure);
                if (bundle != null)
                    _bundleTreasure.Add(bundle);
            }

            // dunegon map
            foreach (KeyValuePair<int, SDungeonMonMap> iterDungeon in _netVerList._dungeonMon)
            {
                List<ResBundle> bundles = new List<ResBundle>();
                SDungeonMonMap SDungeonIter = iterDungeon.Value;
                // lookup dep bundle
                foreach (string strName in SDungeonIter.bundleNames)
                {
                    ResBundle bundle = LookupBundleByBundleName(strName);
                    if (bundle != null)
                    {
                        bundles.Add(bundle);
                    }
                }
                _dungeonBundles[iterDungeon.Key] = bundles;
            }



            // mapping dependency
            DecideDependency();

            int nTotalDownNum = 0;

            // make a background downloading list
            foreach (KeyValuePair<string, ResBundle> bundlePair in _BundleName2Bundle)
            {
                // 如果是本地bundle
                if (bundlePair.Value.Local)
                    continue;

                // 如果该文件需要在起始的时候下载，则在此不进行处理
                if (_bundleDownAtBegin.Contains(bundlePair.Value))
                    continue;

                // 否则，进行游戏下载任务列表存储
                _downInGame.Add(bundlePair.Value);
            }

            // 检查_bundleDownAtBegin中是否有资源网络尚未下载
            List<ResBundle> downFromNetList = new List<ResBundle>();
            // A start-up bundle needs the network only when it is not cached, not streamed and not
            // local.
            bool bDownFromNet = false;
            foreach (ResBundle res in _bundleDownAtBegin)
            {
                if (!res.IsAlreadyCaching() && !res.Streamed && !res.Local)
                {
                    Debug.Log("ResourceMgr DownFromNet:" + res.Name);
                    bDownFromNet = true;
                    downFromNetList.Add(res);
                }
            }

            // The non-LAN prompt appears only for one particular SDK name, only when at least one
            // network download is pending, and only until the user has chosen to continue.
            if (bDownFromNet == true
                && PlatformAbstractLayer.Instance.GetSDKName() == "xiaomi"
                && bNoWifiButContiue == false
                && Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                // 非wifi环境，弹框询问是否继续
                onProgress("wifi", false,
                           OnWifiContinueClick);
                yield break;
            }

            // The index advances only after a successful load, and a failure ends the coroutine.
            // For three bundles onSlider receives steps 0, 1 and 2 out of 3, and each loaded
            // bundle leaves _bundleDownAtBegin.
            for (int nNetCnt = 0; nNetCnt < downFromNetList.Count; )
            {
                ResBundle res = downFromNetList[nNetCnt];
                if (onSlider != null)
                    onSlider(res, nNetCnt, downFromNetList.Count, true);

                // 加载 Bundle
                var eLoadFun = res.LoadBundle(true);
                while (eLoadFun.MoveNext())
                    yield return eLoadFun.Current;

                // 是否成功
                if (CheckResBundleIntegrity(res, true) == false)
                    yield break;

                // 成功加载
                _bundleDownAtBegin.Remove(res);
                nNetCnt++;
            }

            // 检查起始下载进度是否都已经处理完
            nTotalDownNum += _bundleDownAtBegin.Count;

            int nProgress = 1;
            foreach (ResBundle res in _bundleDownAtBegin)
            {
                if (onSlider != null)
                    onSlider(res, nProgress++, nTotalDownNum, false);

                var eLoadFun = res.LoadBundle(true);
                while (eLoadFun.MoveNext())
                    yield return eLoadFun.Current;

                if (CheckResBundleIntegrity(res, true) == false)
                    yield break;
            }

            _netVerList.DoClearAfterLoading();

            // 后台下载
            _loadMgr = new ResMgr.LoadMgr();
            // Sorting before Init makes the background order follow SortBundle.
            _downInGame.Sort(new SortBundle());
            _loadMgr.Init(_downInGame);
            _loadMgr.start();

            strLastResVer = _netVerList._ver.GetVersion();
            if (onProgress != null)
                onProgress(Localization.GetString("preload_finish"), true);

            if (onReady != null)
                onReady(true);
        }
        // Waits one frame before turning timeout prompts off again; this also runs when
        // CheckNewIntaller returned true.
        yield return 0;
        _showMsgBoxWhenTimeOut = false;
    }

    /// <summary>
    /// Returns true after prompting when a reinstall is required, either because UrlMgr demands it
    /// or because the net build compares greater with _forceReinstall 1, or when the server state
    /// is "0". The comparison must return exactly 1; other positive values do not count.
    /// </summary>
    public bool CheckNewIntaller()
    {
        if (UrlMgr.Instance.IsForceReinstall(LocalVerList._ver) ||
            ((_netVerList._ver.BuildVerCompareTo(LocalVerList._ver) == 1) && (_netVerList._forceReinstall == 1)))
        {
            // if local version changes, need to re-install
            onProgress(Localization.GetString("preload_reinstall"), false,
                       OnClickInstall,
                       Localization.GetString("preload_reinstall_download"));
            return true;
        }
        else if (UrlMgr.Instance.strServerState == "0")
        {
            onProgress(UrlMgr.Instance.bulletin.text, false,
                       ReturnToLogin,
                       Localization.GetString("ok"));
            return true;
        }
        return false;
    }

    /// <summary>
    /// Uses Add, so a duplicate bundle name in the local list throws; it must run before
    /// CreateNetBundles, which compares against these entries.
    /// </summary>
    public void CreateLocalBundles(Dictionary<string, string> resName2BundleName)
    {
        // local sbundle
        foreach (SBundleVersion local in _localVerList._bundlesVer)
        {
            ResBundle bundle = ResBundleCache.Instance.CreateBundle(local, true);
            _BundleName2Bundle.Add(local.bundleName, bundle);
        }

        // local resname->bundlename map

        foreach (SResourceName2BundleName res2Bundle in _localVerList._resName2Bundle)
        {
            resName2BundleName.Add(res2Bundle.resName, res2Bundle.bundleName);
        }
    }

    /// <summary>
    /// Makes three passes over the net list: the start-up bundles, the remaining bundles, and the
    /// later list, which only refers to bundles already known. The resource-name pairs are then
    /// appended to the map built by CreateLocalBundles.
    /// </summary>
    public void CreateNetBundles(Dictionary<string, string> resName2BundleName)
    {
        foreach (SBundleVersion net in _netVerList._downloadAtBeginning)
        {
            if (net == null)
                continue;

            ResBundle bundle = null;
            if (_BundleName2Bundle.ContainsKey(net.bundleName))
            {
                // A local bundle whose version is at least the net one is kept, so local 5 against
                // net 5 keeps the local bundle while net 6 replaces it. A kept bundle that is
                // Streamed still joins the start-up list.
                if (_BundleName2Bundle[net.bundleName].Ver >= net.ver)
                {
                    // 如果本地有该Bundle，且版本号满足要求
                    // 检查是否起始需要释放的资源
                    if (_BundleName2Bundle[net.bundleName].Streamed)
                        _bundleDownAtBegin.Add(_BundleName2Bundle[net.bundleName]);
                    continue;
                }
            }
            // 本地没有该文件
            bundle = ResBundleCache.Instance.CreateBundle(net, false);
            _bundleDownAtBegin.Add(bundle);
            _BundleName2Bundle[net.bundleName] = bundle;
        }

        // Start-up entries were already handled in the first pass, so they are skipped here to
        // avoid creating a second bundle for the same name.
        foreach (SBundleVersion net in _netVerList._bundlesVer)
        {
            // 已经存在于起始文件中
            if (_netVerList.LookupBundleAtBegin(net.bundleName) != null)
                continue;

            if (_BundleName2Bundle.ContainsKey(net.bundleName))
            {
                if (_BundleName2Bundle[net.bundleName].Ver >= net.ver)
                    continue;
            }
            ResBundle bundle = ResBundleCache.Instance.CreateBundle(net, false);
            _BundleName2Bundle[net.bundleName] = bundle;
        }

        foreach (SBundleVersion net in _netVerList._downloadLater)
        {
            if (_BundleName2Bundle.ContainsKey(net.bundleName))
            {
                ResBundle bundle = _BundleName2Bundle[net.bundleName];
                _bundleDownLater.Add(bundle);
            }
        }

        foreach (SResourceName2BundleName res2Bundle in _netVerList._resName2Bundle)
        {
            resName2BundleName.Add(res2Bundle.resName, res2Bundle.bundleName);
        }
    }

    /// <summary>
    /// Links each bundle to the bundle objects of its dependency names; unknown names and
    /// self-references are skipped.
    /// </summary>
    private void DecideDependency()
    {
        foreach (var bundlePair in _BundleName2Bundle)
        {
            var bundle = bundlePair.Value;
            List<string> depNames = bundle.DependencyNameList;
            ResBundle pThis = _BundleName2Bundle[bundlePair.Key];

            foreach (var depName in depNames)
            {
                ResBundle pDep = null;
                if (_BundleName2Bundle.TryGetValue(depName, out pDep))
                {
                    if (pDep.Name == pThis.Name)
                        continue;
                    pThis.DependencyList.Add(pDep);
                }
            }
        }
    }

    /// <summary>
    /// YES opens the installer URL; any other result quits.
    /// </summary>
    private void OnMsgBoxResult(UIMsgBox.Result result)
    {
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            Application.OpenURL(UrlMgr.Instance.GetInstallerUrl());
        }
        else
        {
            Application.Quit();
        }
    }

    private void OnSeverOnMsgBoxResult(UIMsgBox.Result result)
    {
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// Only YES reports the local-version error through onProgress; any other result does nothing.
    /// </summary>
    private void OnLocalVersionNewMsgBoxResult(UIMsgBox.Result result)
    {
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            if (onProgress != null)
                onProgress(Localization.GetString("preload_localnew"), false);
        }
    }
    // net bulletin
    private void OnBulletin(UIMsgBox.Result result)
    {
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            OnClickRetry(0);
        }
        else
        {
            ReturnToLogin(0);
        }
    }

    /// <summary>
    /// Returns null when the name is unknown.
    /// </summary>
    public ResBundle LookupBundleByBundleName(string name)
    {
        ResBundle ret = null;
        _BundleName2Bundle.TryGetValue(name, out ret);
        return ret;
    }

    /// <summary>
    /// Tries successively longer prefixes ending before each '/', then the full name. For
    /// "ui/icons/sword" it tries "ui", then "ui/icons", then the full name, and the first hit wins,
    /// so shorter prefixes take precedence. Only then are the patterns tried in insertion order; an
    /// empty name goes straight to them, and null is returned when nothing matches.
    /// </summary>
    public ResBundle LookupBundleByResName(string name)
    {
        int nStart = 0;
        while (nStart < name.Length)
        {
            int nSep = name.IndexOf("/", nStart);
            string path = name;
            if (nSep >= 0)
                path = name.Substring(0, nSep);
            ResBundle ret = null;
            if (_ResName2Bundle.TryGetValue(path, out ret))
                return ret;
            // invalid
            if (nSep == -1)
                break;
            // find in next
            nStart = nSep + 1;
        }

        // fuzzy match
        int count = _ResNameHasRegExp2Bundle.Count;
        for (int i = 0; i < count; ++i)
        {
            ResNameHasRegExp2Bundle starobj = _ResNameHasRegExp2Bundle[i];
            if (starobj != null && Regex.IsMatch(name,
                                                 starobj.strName,
                                                 RegexOptions.IgnoreCase))
            {
                return starobj.bundle;
            }
        }

        return null;
    }

    /// <summary>
    /// The lookup order is: bundle under the platform name, then Resources under the platform name
    /// (inside _Load), then Resources under the plain name.
    /// </summary>
    public static UnityEngine.Object Load(string name)
    {
        string strName = name;
        if (_dataResDependsPlat.Contains(name))
        {
            string sdkName = PlatformAbstractLayer.Instance.GetSDKName();

            if (sdkName != "common")
            {
                strName = name + "_" + sdkName;
            }
        }

        var retAssetBundle = Instance._Load(strName);
        if (retAssetBundle != null)
        {
            return retAssetBundle;
        }

        return Resources.Load(name);
    }

    public static UnityEngine.Object Load(string name, System.Type type)
    {
        string strName = name;
        if (_dataResDependsPlat.Contains(name))
        {
            string sdkName = PlatformAbstractLayer.Instance.GetSDKName();
            if (sdkName != "common")
            {
                strName = name + "_" + sdkName;
            }
        }

        var retAssetBundle = Instance._Load(strName, type);
        if (retAssetBundle != null)
        {
            return retAssetBundle;
        }

        return Resources.Load(name, type);
    }

    /// <summary>
    /// Falls back to Resources.Load with the same name when no bundle claims it.
    /// </summary>
    public UnityEngine.Object _Load(string name)
    {
        ResBundle bundle = LookupBundleByResName(name);
        if (bundle != null)
            return bundle.LoadRes(name);
        return Resources.Load(name);
    }

    public UnityEngine.Object _Load(string name, System.Type type)
    {
        ResBundle bundle = LookupBundleByResName(name);
        if (bundle != null)
            return bundle.LoadRes(name, type);
        return Resources.Load(name, type);
    }


    public float CheckPriorProgress
    {
        get { return _CheckPriorProgress; }
    }

    /// <summary>
    /// Adds a rule that the next DoFilter applies.
    /// </summary>
    public void PrepareCheckQuestStatus()
    {
        _loadRule.Add(new LoadRuleQuest());
    }


    /// <summary>
    /// Reports the level bundle's progress while one is set; PrepareLoadLevelBundle resets it to
    /// null.
    /// </summary>
    public float LoadLevelAsyncProgress
    {
        get
        {
            if (_resBundleLoading != null)
                return _resBundleLoading.progress;
            return _LoadLevelAsyncProgress;
        }
    }

    /// <summary>
    /// Returns 0.5 when no bundle is downloading.
    /// </summary>
    public float LoadProgress
    {
        get
        {
            if (_bundleDowning != null)
            {
                return _bundleDowning.progress;
            }
            return 0.5f;
        }
    }

    /// <summary>
    /// Each prepared bundle adds 0.1, capped at 0.9, so four bundles give 0.4 and twelve give 0.9.
    /// </summary>
    public float TotalLoadProgressWeight
    {
        get
        {
            float nWeight = _prepareDownList.Count * 0.1f;
            if (nWeight > 0.9f) nWeight = 0.9f;
            return nWeight;
        }
    }

    /// <summary>
    /// Adds the current bundle's share to the finished fraction. With four prepared bundles, two
    /// already done and the third at 0.6, the result is 0.5 + 0.6/4 = 0.65.
    /// </summary>
    public float TotalLoadProgress
    {
        get
        {
            if (_bundleDowning != null && _prepareDownList.Count > 0)
            {
                return _CheckLevelProgress + _bundleDowning.progress / _prepareDownList.Count;
            }
            return _CheckLevelProgress;
        }
    }

    void ClearLoadProgress()
    {
        _LoadLevelAsyncProgress = 0;
        _CheckPriorProgress = 0;
        _CheckLevelProgress = 0;
    }

    protected ResBundle _resBundleLoading;

    protected float _LoadLevelAsyncProgress = 0f;

    /// <summary>
    /// The level bundle is named after the level plus ".unity3d" and is queued only when it is not
    /// yet OK. The debugSwitch changes require _loadMgr to exist, and the CheckerMap0204 check runs
    /// second, so it wins for that name.
    /// </summary>
    public void PrepareLoadLevelBundle(string LevelName)
    {
        _resBundleLoading = null;
        string strLevelbundlename = LevelName + ".unity3d";
        ResBundle levelBundle = null;
        if (_BundleName2Bundle.TryGetValue(strLevelbundlename, out levelBundle))
        {
            if (levelBundle != null && levelBundle.OK == false)
                _prepareDownList[levelBundle] = true;
        }

        if (LevelName.Contains("CheckerMap") && LevelName.CompareTo("CheckerMap0003") >= 0)
        {
            _loadMgr.debugSwitch = true;
        }
        if (LevelName == "CheckerMap0204")
        {
            _loadMgr.debugSwitch = false;
        }
    }

    /// <summary>
    /// Moves every prepared bundle that needs the network into downFromNetListEndCheck and removes
    /// it from _prepareDownList. Removal happens after the loop because a dictionary cannot change
    /// during foreach; call it after DoFilter and before EndCheck.
    /// </summary>
    public bool GetRealDownFromNet()
    {
        bool bDownFromNet = false;
        downFromNetListEndCheck.Clear();
        foreach (KeyValuePair<ResBundle, bool> bundleIter in _prepareDownList)
        {
            if (bundleIter.Key.IsAlreadyCaching() == false && !bundleIter.Key.Streamed && !bundleIter.Key.Local)
            {
                bDownFromNet = true;
                downFromNetListEndCheck.Add(bundleIter);
            }
        }
        for (var it = 0; it < downFromNetListEndCheck.Count; ++it)
        {
            _prepareDownList.Remove(downFromNetListEndCheck[it].Key);
        }

        return bDownFromNet;
    }

    /// <summary>
    /// A bundle that is not OK always fails; only when bStopAllWhenDownFalse is set does it also
    /// post a report and request the restart prompt.
    /// </summary>
    protected bool CheckResBundleIntegrity(ResBundle resBundle, bool bStopAllWhenDownFalse)
    {
        bool bSucc = true;
        if (resBundle.OK == false)
        {
            if (bStopAllWhenDownFalse)
            {
                SpyBehavior.PostBehavior("downerr", resBundle.Name, string.Empty);
                _bNeedRestart = true;
            }
            bSucc = false;
        }
        return bSucc;
    }

    /// <summary>
    /// Filled by GetRealDownFromNet and loaded by the first stage of EndCheck.
    /// </summary>
    List<KeyValuePair<ResBundle, bool>> downFromNetListEndCheck = new List<KeyValuePair<ResBundle, bool>>();

    public void RunTask(IEnumerator fun)
    {
        StartCoroutine(fun);
    }

    /// <summary>
    /// Moves every in-game bundle whose LevelDep does not exceed the player's level to the front of
    /// the LoadMgr queue, including bundles with LevelDep 0. It does nothing when no master player
    /// exists.
    /// </summary>
    public void AsynCheckCharacterRes()
    {
        if (Module<CharacterManager>.Instance == null || Module<CharacterManager>.Instance.MasterPlayer() == null)
        {
            return;
        }
        uint nLevel = Module<CharacterManager>.Instance.MasterPlayer().GetAttribute(CONSTANT.LIFEATT_LEVEL);
        foreach (ResBundle bundle in _downInGame)
        {
            if (bundle.LevelDep <= nLevel)
                _loadMgr.DownloadFirst(bundle);
        }
    }

    /// <summary>
    /// Only bundles with LevelDep from 1 to nLevel count, and the first one not OK returns false;
    /// an empty list returns true. Bundles that EndCheck has already loaded are no longer in the
    /// list.
    /// </summary>
    public bool CharactersReadyForThisLevel(int nLevel)
    {
        bool bReady = true;
        for (int i = 0; i < _downInGame.Count; ++i)
        {
            if (_downInGame[i].LevelDep >= 1 && _downInGame[i].LevelDep <= nLevel)
            {
                bReady = _downInGame[i].OK;
                if (bReady == false)
                {
                    break;
                }
            }
        }
        return bReady;
    }

    /// <summary>
    /// Rule order matters because DoFilter gives each bundle to the first rule that accepts it. An
    /// empty level name adds only the player-level rule.
    /// </summary>
    public void PrepareCheckCharacterRes(string strLevelName, bool bStopWhenDownFail = true)
    {
        _loadRule.Add(new LoadRulePlayerLvl(bStopWhenDownFail));
        if (strLevelName != string.Empty)
        {
            if ("BattleScene-jingjichang" == strLevelName)
            {
                _loadRule.Add(new LoadRuleBuddy());
            }
            else
            {
                _loadRule.Add(new LoadRuleTreasure());
                _loadRule.Add(new LoadRuleDungeon());
            }
            if (strLevelName != "BattleScene_posuichengzhan" && !LoadRuleLater.bHasDownload)
            {
                _loadRule.Add(new LoadRuleLater());
            }
            if ("MainCity" == strLevelName)
            {
                _loadRule.Add(new LoadRuleTeam());
            }
            //竞技场和坡岁皇城不进行下载
            _loadRule.Add(new LoadRulePVP());
            //3D音效资源下载
            _loadRule.Add(new LoadRuleMusic(strLevelName));
        }
    }


    /// <summary>
    /// Empties _prepareDownList, so PrepareLoadLevelBundle and the Prepare rules must be called
    /// after it.
    /// </summary>
    public void BeginCheck()
    {
        ClearLoadProgress();
        _prepareDownList.Clear();
        _loadRule.Clear();
    }

    /// <summary>
    /// For each in-game bundle, rules are tried in insertion order until one returns true. The
    /// rules are cleared afterwards, so a second call does nothing until rules are added again.
    /// </summary>
    public void DoFilter()
    {
        foreach (ResBundle bundle in _downInGame)
        {
            foreach (LoadRuleBase filter in _loadRule)
            {
                if (filter.DoFilter(bundle, ref _prepareDownList))
                    break;
            }
        }
        _loadRule.Clear();
    }

    /// <summary>
    /// The caller reads Current for the "n/total" progress strings and the two marker strings.
    /// After the error marker, the loop still removes that bundle from _downInGame and moves on.
    /// Timeout prompts are enabled only for the second stage.
    /// </summary>
    public IEnumerator EndCheck()
    {
        _bundleDowning = null;
        int nNetProgress = 0;
        for (int i = 0; i < downFromNetListEndCheck.Count;)
        {
            nNetProgress++;
            KeyValuePair<ResBundle, bool> bundleIter = downFromNetListEndCheck[i];

            // Yielded before each load, so the second of three bundles yields "2/3".
            yield return nNetProgress.ToString() + "/" + downFromNetListEndCheck.Count.ToString();
            _bundleDowning = bundleIter.Key;
            var e = bundleIter.Key.LoadBundle(true);
            while (e.MoveNext())
                yield return e.Current;
            _bundleDowning = null;
            if (CheckResBundleIntegrity(bundleIter.Key, bundleIter.Value) == false)
                yield return ResourceMgrErrMagicString;
            _downInGame.Remove(bundleIter.Key);
            i++;
        }
        yield return ResourceMgrDownFromNetEndMagicString;

        _showMsgBoxWhenTimeOut = true;

        _CheckLevelProgress = 0;
        int nTotalProgress = 0;
        _bundleDowning = null;
        foreach (KeyValuePair<ResBundle, bool> bundleIter in _prepareDownList)
        {
            nTotalProgress++;
            if (_prepareDownList.Count >= 1)
                yield return nTotalProgress.ToString() + "/" + _prepareDownList.Count.ToString();
            _bundleDowning = bundleIter.Key;
            var e = bundleIter.Key.LoadBundle(true);
            while (e.MoveNext())
                yield return e.Current;

            // Updated after each load; after one bundle of four the value is 0.25.
            _CheckLevelProgress = (float) nTotalProgress/_prepareDownList.Count;

            _bundleDowning = null;
            if (CheckResBundleIntegrity(bundleIter.Key, bundleIter.Value) == false)
                yield return ResourceMgrErrMagicString;
            _downInGame.Remove(bundleIter.Key);
        }
        _bundleDowning = null;
        _CheckLevelProgress = 1.0f;
        _showMsgBoxWhenTimeOut = false;
    }


    /// <summary>
    /// Returns null for an unknown prefab name.
    /// </summary>
    public CPrefab2BundleMap GetPrefabBundles(string prefabName)
    {
        CPrefab2BundleMap map = null;
        _PrefabName2DepBundle.TryGetValue(prefabName, out map);

        return map;
    }

    void DownloadAPK()
    {
        DeviceHelper.Init();
        StartCoroutine(DownloadRoutine());
    }

    /// <summary>
    /// Downloads the package to the device save path while keeping the screen awake. A non-null
    /// string from the downloader is treated as an error and stops the routine, and the package is
    /// installed only when the byte counts match.
    /// </summary>
    private IEnumerator DownloadRoutine()
    {
        string strSavePath = DeviceHelper.GetSavePath();
        // An empty save path makes the index -1 and throws.
        if (strSavePath[strSavePath.Length - 1] != '/')
            strSavePath += "/";
        string strPkgName = strSavePath + "fodpkg_" + UrlMgr.Instance.strPkgVer + ".apk";
        int nDownBytes = 0;
        int nTotalSize = 0;

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        var e = DownLoadFile.DownloadFile(strPkgName,
                                          UrlMgr.Instance.GetInstallerUrl());
        while (e.MoveNext())
        {
            if (e.Current is string)
            {
                string strErr = e.Current as string;
                if (strErr != null)
                {
                    Debug.Log("downpkg err:" + strErr);
                    onProgress("downpkg_err", false,
                               OnDownPKgErrClick);
                    yield break;
                }
            }
            nDownBytes = DownLoadFile.nDownBytes;
            nTotalSize = DownLoadFile.nTotalSize;
            // A byte count of 0 is shown as 1024.
            if (nDownBytes == 0) nDownBytes = 1024;
            onSlider(null, nDownBytes, nTotalSize, true);
            yield return e;
        }

        // Two zero counts also compare equal and take this branch.
        if (DownLoadFile.nDownBytes == DownLoadFile.nTotalSize)
        {
            DeviceHelper.Chmod(strPkgName);
            DeviceHelper.Install(strPkgName);
            onProgress("preload_downpkg_ok", false,
                       OnDownPKgDownOK);
        }
        else
        {
            onProgress("downpkg_err", false,
                       OnDownPKgErrClick);
        }
        yield return 0;
    }

    /// <summary>
    /// An nParam of 1 restarts the download; any other value opens the installer URL and returns to
    /// login.
    /// </summary>
    public void OnDownPKgErrClick(int nParam)
    {
        if (nParam == 1)
        {
            DownloadAPK();
        }
        else
        {
            Application.OpenURL(UrlMgr.Instance.GetInstallerUrl());
            ReturnToLogin(0);
        }
    }

    /// <summary>
    /// Rebuilds the same path as DownloadRoutine. An nParam of 1 runs chmod and install again, any
    /// other value opens the installer URL, and both paths return to login.
    /// </summary>
    public void OnDownPKgDownOK(int nParam)
    {
        string strSavePath = DeviceHelper.GetSavePath();
        if (strSavePath[strSavePath.Length - 1] != '/')
            strSavePath += '/';

        string strPkgName = strSavePath + "fodpkg_" + UrlMgr.Instance.strPkgVer + ".apk";
        if (nParam == 1)
        {
            DeviceHelper.Chmod(strPkgName);
            DeviceHelper.Install(strPkgName);
        }
        else
        {
            Application.OpenURL(UrlMgr.Instance.GetInstallerUrl());
        }

        ReturnToLogin(0);
    }
}
