/*
 * Downloads the server's version list and parses it into bundle records, download groups and
 * lookup tables. Init is a coroutine that fetches serverver.json from the UrlMgr bundle path and
 * passes the text to LoadVerList. If parsing fails, Init clears everything again. LoadVerList must
 * build _bundlesVer first, because every later section refers to bundles by id and resolves them
 * through the linear Lookup methods. InitOK reports whether a usable list was obtained.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using Assets.Core.Helper;

namespace Assets.Core.ResMgr
{
    public class NetVerList
    {
        /// <summary>
        /// Read from the "force" field; DoClearAfterLoading resets neither this nor _ver.
        /// </summary>
        public int _forceReinstall = 0;
        public ElbeRex _ver = new ElbeRex(string.Empty);
        public List<SBundleVersion> _bundlesVer = new List<SBundleVersion>();  //all recorde of bundles
        public List<SResourceName2BundleName> _resName2Bundle = new List<SResourceName2BundleName>(); //all recorde of resources
        public List<SPrefabMap> _prefabMap = new List<SPrefabMap>();
        public List<SBundleVersion> _downloadAtBeginning = new List<SBundleVersion>(); //player will download this when enter game first time!!!
        public List<SBundleVersion> _downloadLater = new List<SBundleVersion>();
        public List<string> _treasureList = new List<string>();
        /// <summary>
        /// Keyed by dungeon id; each value holds the bundle names read for that dungeon.
        /// </summary>
        public Dictionary<int, SDungeonMonMap> _dungeonMon = new Dictionary<int, SDungeonMonMap>();

        private WWW _www;
        private UrlMgr _urlMgr;

        public NetVerList(UrlMgr urlMgr)
        {
            _urlMgr = urlMgr;
        }

        public bool InitOK
        {
            // True only after a download that completed without error and parsed successfully.
            get { return (_www != null && _www.error == null && _www.isDone); }
        }

        /// <summary>
        /// Empties every list and the dungeon map, but leaves _ver, _forceReinstall and _www
        /// untouched.
        /// </summary>
        public void DoClearAfterLoading()
        {
            _bundlesVer.Clear();
            _resName2Bundle.Clear();
            _prefabMap.Clear();
            _downloadAtBeginning.Clear();
            _treasureList.Clear();
            _dungeonMon.Clear();
            _downloadLater.Clear();
        }
        public static string LocalNewErr = "LocalNew";
        /// <summary>
        /// Returns true only when the enumerator's current value is the string "LocalNew"; any
        /// other type or value, including null, gives false.
        /// </summary>
        public static bool IsLocalNewErr(IEnumerator e)
        {
            bool bResult = false;

            if (e.Current is string)
            {
                string sRet = (string)e.Current;
                if (sRet != null && sRet == NetVerList.LocalNewErr)
                {
                    bResult = true;
                }
            }

            return bResult;
        }

        public IEnumerator Init()
        {
            // The request uses this URL after MakeRandomURLAvoidCache has been applied, while the
            // log line below prints it without that step.
            string strUrl = UrlMgr.ReplaceResByConf(_urlMgr.GetBundlePath() + "serverver.json");
            _www = new WWW(strUrl.MakeRandomURLAvoidCache());
            yield return _www;
            Debug.Log("NetVerList Init:" + strUrl);
            // On a download error nothing is parsed and _www keeps its error, so InitOK stays
            // false.
            if (_www.isDone && _www.error == null)
            {
                string content = _www.text;
                // Parse failures are logged inside LoadVerList; Init then clears the lists and drops the download.
                if (!LoadVerList(content))
                {
                    // Setting _www to null is what makes InitOK report false after a parse
                    // failure.
                    DoClearAfterLoading();
                    _www.Dispose();
                    _www = null;
                    yield break;
                }
                Debug.Log("NetVerList Init: down");
            }
        }

        private string LookupBundleNameById(int id)
        {
            foreach (SBundleVersion bundle in _bundlesVer)
            {
                if (bundle.id == id)
                    return bundle.bundleName;
            }

            return string.Empty;
        }

        /// <summary>
        /// Linear scan that returns the first record with the id; if ids repeat, later records with
        /// that id are never returned.
        /// </summary>
        public SBundleVersion LookupBundleById(int id)
        {
            foreach (SBundleVersion bundle in _bundlesVer)
            {
                if (bundle.id == id)
                    return bundle;
            }

            return null;
        }

        public SBundleVersion LookupBundleAtBegin(string bundleName)
        {
            foreach (SBundleVersion bundle in _downloadAtBeginning)
            {
                if (bundle.bundleName == bundleName)
                    return bundle;
            }

            return null;
        }

        public SBundleVersion LookupBundleAtLater(string bundleName)
        {
            foreach (SBundleVersion bundle in _downloadLater)
            {
                if (bundle.bundleName == bundleName)
                    return bundle;
            }

            return null;
        }

        /// <summary>
        /// Only "later" is checked for null; the other sections are used directly. Any exception
        /// while reading them is caught below, and the method returns false with whatever was
        /// parsed so far still in the lists. Parsing appends to the existing lists rather than
        /// replacing them.
        /// </summary>
        private bool LoadVerList(string strContent)
        {
            try
            {
                JSONObject result = new JSONObject(strContent);
                _ver = new ElbeRex(result.GetField("ver").str);
                _forceReinstall = (int)result.GetField("force").n;
                int nClearCache = (int)result.GetField("clrcache").n;
                // The cache is cleared as soon as this field reads 1, before the bundles are
                // parsed, so the clear happens even if a later section fails.
                if (nClearCache == 1)
                {
                    UnityEngine.Caching.CleanCache();
                }

                JSONObject bundles = result.GetField("bundles");
                for (int i = 0; i < bundles.list.Count; ++i)
                {
                    JSONObject bundle = bundles.list[i] as JSONObject;
                    SBundleVersion bd = new SBundleVersion();

                    bd.bundleName = (bundle.list[0] as JSONObject).str;
                    bd.id = (int)(bundle.list[1] as JSONObject).n;
                    bd.ver = (int)(bundle.list[2] as JSONObject).n;
                    // Unlike the local list, index 3 here is the load priority, not the streamed
                    // flag.
                    bd.prior = (int)(bundle.list[3] as JSONObject).n;
                    ArrayList arr_depends = (bundle.list[4] as JSONObject).list;
                    for (int k = 0; k < arr_depends.Count; k++)
                    {
                        bd.depends_id.Add((int)(arr_depends[k] as JSONObject).n);
                    }
                    // Entries may carry two optional extra numbers: index 5 becomes nLevelDep and
                    // index 6 becomes nSuggestPrior. Shorter entries leave those fields untouched.
                    if (bundle.list.Count > 5)//ext info
                    {
                        bd.nLevelDep = (int)(bundle.list[5] as JSONObject).n;
                    }
                    if (bundle.list.Count > 6)
                    {
                        bd.nSuggestPrior = (int)(bundle.list[6] as JSONObject).n;
                    }

                    _bundlesVer.Add(bd);

                }

                // atBegin and later hold bundle ids, not records; ids not found in _bundlesVer are
                // dropped, which is why this section must come after bundles.
                JSONObject atBegin = result.GetField("atBegin");
                for (int i = 0; i < atBegin.list.Count; ++i)
                {
                    JSONObject bundle = atBegin.list[i] as JSONObject;
                    SBundleVersion bd = LookupBundleById((int)bundle.n);
                    if (bd != null)
                        _downloadAtBeginning.Add(bd);
                }

                JSONObject later = result.GetField("later");
                if (null != later)
                {
                    for (int i = 0; i < later.list.Count; ++i)
                    {
                        JSONObject bundle = later.list[i] as JSONObject;
                        SBundleVersion bd = LookupBundleById((int)bundle.n);
                        if (bd != null)
                            _downloadLater.Add(bd);
                    }
                }

                JSONObject map = result.GetField("map");
                for (int j = 0; j < map.list.Count; ++j)
                {
                    JSONObject resBundle = map.list[j] as JSONObject;
                    SResourceName2BundleName bk = new SResourceName2BundleName();
                    bk.resName = (resBundle.list[0] as JSONObject).str;
                    int id = (int)(resBundle.list[1] as JSONObject).n;
                    // An unknown id yields an empty bundle name rather than skipping the entry.
                    bk.bundleName = LookupBundleNameById(id);
                    _resName2Bundle.Add(bk);
                }

                JSONObject prefabMap = result.GetField("prefabMap");
                for (int j = 0; j < prefabMap.list.Count; ++j)
                {
                    // appearance 0
                    //  bundle 1
                    JSONObject resBundle = prefabMap.list[j] as JSONObject;
                    SPrefabMap bk = new SPrefabMap();
                    bk.resName = (resBundle.list[0] as JSONObject).str;

                    bool bFind = false;
                    List<string> tmpbundleName = new List<string>();
                    // Every element after the first is a bundle id. An entry with only a name
                    // leaves bFind false and is not added, while unknown ids are kept as empty
                    // names.
                    for (int nItemIndex = 1; nItemIndex < resBundle.list.Count; ++nItemIndex)
                    {
                        int id = (int)(resBundle.list[nItemIndex] as JSONObject).n;
                        string strBundleName = LookupBundleNameById(id);
                        tmpbundleName.Add(strBundleName);
                        bFind = true;
                    }
                    if (bFind)
                    {
                        bk.bundleNames = tmpbundleName;
                        _prefabMap.Add(bk);
                    }
                }

                // Unknown treasure ids are added as empty strings, so _treasureList can contain
                // empty entries.
                JSONObject treasureMap = result.GetField("TreasureMap");
                for (int i = 0; i < treasureMap.list.Count; ++i)
                {
                    JSONObject treasureidJson = treasureMap.list[i] as JSONObject;
                    int treasureid = (int)treasureidJson.n;
                    string bundleName = this.LookupBundleNameById(treasureid);
                    this._treasureList.Add(bundleName);
                }

                JSONObject dungeonMonMap = result.GetField("DungeonMon");
                for (int i = 0; i < dungeonMonMap.list.Count; ++i)
                {
                    // dungeonid 0
                    //  bundle 1
                    JSONObject dungeonMonInfo = dungeonMonMap.list[i] as JSONObject;
                    int dungeonid = (int)(dungeonMonInfo.list[0] as JSONObject).n;

                    SDungeonMonMap newDungeonMons = new SDungeonMonMap();
                    bool bFind = false;
                    List<string> tmpbundleNameList = new List<string>();
                    for (int nItemIndex = 1; nItemIndex < dungeonMonInfo.list.Count; ++nItemIndex)
                    {
                        int id = (int)(dungeonMonInfo.list[nItemIndex] as JSONObject).n;
                        string strBundleName = LookupBundleNameById(id);
                        tmpbundleNameList.Add(strBundleName);
                        bFind = true;
                    }
                    if (bFind)
                    {
                        newDungeonMons.bundleNames = tmpbundleNameList;
                        // A repeated dungeon id replaces the earlier entry instead of merging with
                        // it; dungeons with no bundle ids are skipped.
                        _dungeonMon[dungeonid] = newDungeonMons;
                    }
                }
            }
            catch (System.Exception e)
            {
                Debug.LogWarning("NetVerList Loading Err :" + e.Message);
                return false;
            }

            // Runs only after a successful parse, once all bundles exist. Dependency ids that
            // match no bundle add no name; for example, depends_id [7, 99] with only bundle 7
            // known gives one name.
            foreach (SBundleVersion bd in _bundlesVer)
            {
                foreach (int id in bd.depends_id)
                {
                    SBundleVersion b = LookupBundleById(id);
                    if (b != null)
                    {
                        bd.depends_name.Add(b.bundleName);
                    }
                }
            }
            return true;
        }
    }
}
