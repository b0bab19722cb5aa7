/*
 * Checks the server for a newer game-data bundle and puts it in place of the local one.
 * FetchGameData first checks whether dynamic resources are in use and refuses re-entry, then
 * starts the GetUrlMgr coroutine on ResourceMgr. That coroutine initialises a UrlMgr, compares
 * build versions, fetches the server version list and compares the "gamedata" bundle version
 * against the local bundle. When a download is needed, the local bundle is unloaded and the new
 * one loaded. On success ResourceMgr's maps are repointed and several module data tables are
 * reloaded; on failure the local bundle is loaded again. The outcome reaches listeners through
 * onGameDataFetched, and bInFetch is cleared at the end.
 */
using UnityEngine;
using System.Collections;
using Assets.Core.Helper;
using System.Collections.Generic;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.EquipModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.BabelModule;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.Worldmap;

namespace Assets.Core.ResMgr
{
    /// <summary>
    /// State passed to onGameDataFetched; DOWNLOADING can be reported before the final OK or ERR of
    /// the same fetch.
    /// </summary>
    public enum GameDataFetchState
    {
        GDS_OK = 0,
        GDS_ERR,
        GDS_DOWNLOADING
    };

    /// <summary>
    /// One entry of a server version list: bundle name, id, version number and load hints, plus
    /// dependency ids and names.
    /// </summary>
    public class SBundleVersion
    {
        public string bundleName;
        public int id;
        public int ver;
        public int prior;
        public int streamed;
        public List<int> depends_id = new List<int>();
        public List<string> depends_name = new List<string>();

        public int nLevelDep = -1;
        public int nSuggestPrior = -1;

        /// <summary>
        /// Compares field by field; the dependency lists are left out of the comparison.
        /// </summary>
        public bool EqualAnother(SBundleVersion other)
        {
            return bundleName == other.bundleName &&
                id == other.id &&
                ver == other.ver &&
                prior == other.prior &&
                streamed == other.streamed &&
                nLevelDep == other.nLevelDep &&
                nSuggestPrior == other.nSuggestPrior;
        }
    }

    public class CPrefab2BundleMap
    {
        public string resName;
        public List<ResBundle> bundles = new List<ResBundle>();
        public bool bAllReady = false;
        /// <summary>
        /// The result is latched: once every bundle has reported OK, later calls return true
        /// without checking again. While any bundle is not OK, the loop reruns on each call; for
        /// example, with one bundle OK and one not, it returns false and checks again next time.
        /// </summary>
        public bool AllReady()
        {
            if (bAllReady)
            { return true;}
            bAllReady = true;
            foreach (ResBundle bnd in bundles)
            {
                bAllReady = bAllReady && bnd.OK;
            }
            return bAllReady;
        }
    }

    //最重要的职责： 解析游戏数据文件，和ResourceMgr交互
    public class BundleOnlineLoader
    {
        public delegate void OnGameDataFetched(GameDataFetchState nState);
        public OnGameDataFetched onGameDataFetched = null;
        public ResBundle resBDDownload = null;
        /// <summary>
        /// Re-entry guard, set when a fetch starts and cleared only at the end of GetUrlMgr.
        /// </summary>
        private bool bInFetch = false;    
       
        /// <summary>
        /// Local version that the server is compared against; it is taken from ResourceMgr on the
        /// first fetch and replaced by the server list's version when the bundle turns out current
        /// or a download succeeds.
        /// </summary>
        private ElbeRex curVer = null;

        public static BundleOnlineLoader Instance = new BundleOnlineLoader();
        /// <summary>
        /// Construction replaces the static Instance, so FetchGameData, which works through
        /// Instance, acts on the most recently built loader.
        /// </summary>
        public BundleOnlineLoader()
        {
            Instance = this;
        }
        
        /// <summary>
        /// Resets the state and unloads any downloaded bundle, so a later FetchGameData starts
        /// over.
        /// </summary>
        public void Destroy()
        {
            curVer = null;
            bInFetch = false;
            if (null != resBDDownload)
            {
                resBDDownload.Unload();
                resBDDownload = null;
            }
            onGameDataFetched = null;
        }

        public void FetchGameData()
        {
            // Reports OK at once, with no network work, when ResourceMgr exists with dynamic
            // resources off, or when UrlMgr's dynamic-data flag is "0".
            if(null != ResourceMgr.Instance 
                && !ResourceMgr.Instance.bDynamicRes  || 
                "0" == UrlMgr.Instance.strDynData)
            {
                if (BundleOnlineLoader.Instance.onGameDataFetched != null)
                {
                    BundleOnlineLoader.Instance.onGameDataFetched(GameDataFetchState.GDS_OK);
                }
                return;
            }
            // A download still running from an earlier fetch is reported as DOWNLOADING before the
            // re-entry check below.
            if (Instance.resBDDownload != null && Instance.resBDDownload.Loading && Instance.onGameDataFetched != null)
            {
                Instance.onGameDataFetched(GameDataFetchState.GDS_DOWNLOADING);
            }

            if (Instance.bInFetch)
            {
                UnityNSLogger.Log("FetchGameData in Fetch");
                return;
            }
            Instance.bInFetch = true;            

            Instance.resBDDownload = null;
            if (null == Instance.curVer)
            {
                Instance.curVer = ResourceMgr.Instance.GetCurrentResVersion;
            }
            UnityNSLogger.Log("FetchGameData localVer" + Instance.curVer.GetVersion());
            // The fetch runs as a coroutine on ResourceMgr, so this method returns before any
            // result arrives.
            ResourceMgr.Instance.RunTask(Instance.GetUrlMgr());            

        }

        public IEnumerator GetUrlMgr()
        {
            UrlMgr urlMgr = new UrlMgr();
            IEnumerator eRetUrlInit = urlMgr.Init();
            // Nested enumerators are stepped by hand and their yields passed on, so the task
            // runner waits on whatever they wait on.
            while (eRetUrlInit.MoveNext())
            {
                yield return eRetUrlInit.Current;
            }

            // Starts as ERR, so any path that does not set it reports an error.
            GameDataFetchState nResult = GameDataFetchState.GDS_ERR;
            if (!urlMgr.InitOK)
            {
                UnityNSLogger.Log("!UrlMgr.Instance.InitOK");
            }
            else
            {
                UnityNSLogger.Log("FetchGameData curverPHP" + urlMgr.curVersion.GetVersion());

                bool bAllDone = false;
                try
                {
                    // Build versions are compared as integers. A server value of "12" against a
                    // local "12" counts as already newest and nothing is downloaded, while "13"
                    // against "12" goes on to the bundle check. A parse failure is logged and the
                    // fetch ends with ERR.
                    int nProVerOther = int.Parse(urlMgr.curVersion.buildVer);
                    int nProVerThis = int.Parse(this.curVer.buildVer);
                    if (nProVerOther <= nProVerThis)
                    {
                        nResult = GameDataFetchState.GDS_OK;
                        UnityNSLogger.Log("FetchGameData Already newest");
                        bAllDone = true;
                    }
                }
                catch (System.Exception ex)
                {
                    UnityNSLogger.Log("Fetch Err" + ex.Message);
                    bAllDone = true;
                }
                
                if (!bAllDone)
                {
                    NetVerList netVerList = new NetVerList(urlMgr);
                    IEnumerator eRetInitVerList = netVerList.Init();
                    while (eRetInitVerList.MoveNext())
                    {
                        yield return eRetInitVerList.Current;
                    }
                    if (!netVerList.InitOK)
                    {
                        UnityNSLogger.Log("!netVerList.InitOK");
                    }
                    else
                    {
                        SBundleVersion gameDatabundleData = null;

                        // Only the first entry named "gamedata" is used.
                        foreach (SBundleVersion bundleData in netVerList._bundlesVer)
                        {
                            if (bundleData.bundleName == "gamedata")
                            {
                                gameDatabundleData = bundleData;
                                break;
                            }
                        }

                        if (null == gameDatabundleData)
                        {
                            UnityNSLogger.Log("gamedataBundle == null");
                        }
                        else
                        {
                            ResBundle resGameBundle = ResourceMgr.Instance.LookupBundleByBundleName("gamedata");
                            if (null == resGameBundle)
                            {
                                UnityNSLogger.Log("resGameBundle == null");
                            }
                            else
                            {
                                // When the local bundle's version is at least the server's, the
                                // server list's version is adopted as current and OK is reported
                                // without a download.
                                if (resGameBundle.Ver >= gameDatabundleData.ver)
                                {
                                    this.curVer = netVerList._ver;
                                    UnityNSLogger.Log("resGameBundle.Ver >= gamedataBundle.Ver" + resGameBundle.Ver);
                                    nResult = GameDataFetchState.GDS_OK;
                                }
                                else
                                {
                                    resBDDownload = new ResBundle(gameDatabundleData, false, urlMgr);

                                    if (onGameDataFetched != null)
                                    {
                                        // Listeners hear DOWNLOADING before the load starts and
                                        // the final state after it ends.
                                        onGameDataFetched(GameDataFetchState.GDS_DOWNLOADING);
                                    }
                                    //卸载原来的datafile
                                    resGameBundle.Unload();
                                    // Because the local bundle is already unloaded, a failed
                                    // download leaves no game data loaded until the reload below.
                                    IEnumerator eLoadFun = resBDDownload.LoadBundle(true);
                                    while (eLoadFun.MoveNext())
                                    {
                                        yield return eLoadFun.Current;
                                    }                                

                                    // A failure reports ERR and leaves curVer unchanged, so the
                                    // next fetch compares against the old version again.
                                    if (!resBDDownload.OK)
                                    {
                                        //还是使用本地的
                                        eLoadFun = resGameBundle.LoadBundle(true);
                                        while (eLoadFun.MoveNext())
                                        {
                                            yield return eLoadFun.Current;
                                        }
                                        UnityNSLogger.Log("!resBDDownload.OK");
                                        nResult = GameDataFetchState.GDS_ERR;
                                    }
                                    else
                                    {
                                        if (null != ResourceMgr.Instance)
                                        {
                                            // Repoints the name lookup, and every
                                            // resource-to-bundle entry that referred to the old
                                            // bundle, so later loads resolve to the downloaded
                                            // one.
                                            ResourceMgr.Instance._BundleName2Bundle["gamedata"] = resBDDownload;
                                            // Keys are collected first and written after the loop,
                                            // because assigning into a Dictionary while it is
                                            // being enumerated would invalidate the enumerator.
                                            List<string> resNameList = new List<string>();
                                            foreach (KeyValuePair<string, ResBundle> iter in ResourceMgr.Instance._ResName2Bundle)
                                            {
                                                if (iter.Value == resGameBundle)
                                                {
                                                    resNameList.Add(iter.Key);
                                                }
                                            }
                                            int nCount = resNameList.Count;
                                            for (int i = 0; i < nCount; ++i)
                                            {
                                                ResourceMgr.Instance._ResName2Bundle[resNameList[i]] = resBDDownload;
                                            }
                                        }
                                        // Tables that modules have already loaded are loaded again
                                        // so that they read from the new bundle.
                                        if (null != Module<PackObjManager>.Instance)
                                        {
                                            Module<PackObjManager>.Instance._itemData.Load("Data/ItemData");
                                            Module<PackObjManager>.Instance._equipData.Load("Data/EquipData");
                                            Module<PackObjManager>.Instance._tattooData.Load("Data/TattooData");
                                            Module<PackObjManager>.Instance._giftItemData.Load("Data/GiftItemData");
                                            Module<PackObjManager>.Instance._drugData.Load("Data/drugData");
                                        }

                                        if (null != Module<EquipManager>.Instance)
                                        {
                                            Module<EquipManager>.Instance._itemData.Load("Data/ItemData");
                                        }

                                        if (null != Module<CharacterManager>.Instance)
                                        {
                                            Module<CharacterManager>.Instance._roleData.Load("Data/RoleBaseParam");
                                        }

                                        if (null != Module<BabelManager>.Instance)
                                        {
                                            Module<BabelManager>.Instance._roleData.Load("Data/RoleBaseParam");
                                        }

                                        UnityNSLogger.Log("resBDDownload.OK");
                                        nResult = GameDataFetchState.GDS_OK;
                                        this.curVer = netVerList._ver;
                                    }
                                }
                            }                        
                        }                    
                    }
                }
            }
            // The final state goes to the listener before the guard is released, so a listener
            // that calls FetchGameData from inside this callback is still turned away as in-fetch.
            if (null != onGameDataFetched)
            {
                onGameDataFetched(nResult);
            }
            bInFetch = false;
        }
    }    
}
