/*
 * Wraps one asset bundle described by an SBundleVersion record and drives its loading, unloading
 * and asset lookups. LoadBundle is the entry point: it either waits on a load already running or
 * runs RealLoadBundle. RealLoadBundle loads each dependency first, then downloads this bundle
 * through Unity's cache with a bounded retry loop. The _bLoading, _ok and _www fields carry state
 * between these coroutines and the progress, IsDone and timeout checks. LoadRes reads assets from
 * the loaded bundle, or from Resources for local non-streamed bundles.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Assets.Core.Helper;

namespace Assets.Core.ResMgr
{

    public class ResBundle
    {
        #region load related attrs
        protected bool _keepedInMemory = false;
        public SBundleVersion _bundleVerData;
        protected string _url = string.Empty;
        protected AssetBundle assetBundle;
        protected bool _local;
        protected bool _ok;
        public WWW _www;
        protected bool _bLoading;

        /// <summary>
        /// Counts download attempts over the object's whole life and is never reset, which is what
        /// bounds the retry loop in RealLoadBundle.
        /// </summary>
        protected int nRetryTime;

        #endregion

        protected float fLastLoadingTime;
        protected float fLastLoadingProgress;

        private UrlMgr _urlMgr;

        public List<ResBundle> DependencyList = new List<ResBundle>();  //depends on other bundle

        public ResBundle(SBundleVersion bundleData, bool local, UrlMgr urlMgr = null)
        {
            _bundleVerData = bundleData;
            _urlMgr = UrlMgr.Instance;
            if (urlMgr != null)
            {
                _urlMgr = urlMgr;
            }
            // _url always uses the remote bundle path and serves only the Url property and timeout
            // reports. The request URL comes from GetDownloadURL, which picks the streaming path
            // for local bundles.
            _url = _urlMgr.GetBundlePath() + bundleData.bundleName;
            _local = local;
        }

        public void ClearLoadingTime()
        {
            fLastLoadingTime = Time.time;
            fLastLoadingProgress = 0.0f;
        }

        /// <summary>
        /// Checks at most once per 35 seconds of game time and returns false before that or when
        /// there is no request. Otherwise it reports a timeout only if progress has not moved since
        /// the last check, then records the new time and progress. Example: ClearLoadingTime at 10
        /// s and a check at 50 s with progress 0.3 returns false; a check at 90 s still at 0.3
        /// returns true.
        /// </summary>
        public bool CheckLoadTimeOut(float fGameTime)
        {
            if ((fGameTime - fLastLoadingTime) < 35.0)
            {
                return false;
            }

            if (_www == null)
            {
                return false;
            }

            bool ret = false;
            if (Mathf.Abs(fLastLoadingProgress - _www.progress) < float.Epsilon)
            {
                ret = true;
                WelnoRio.PostErrInfo(_url, "dravevan 30 sec timeout");
            }

            fLastLoadingTime = fGameTime;
            fLastLoadingProgress = _www.progress;

            return ret;
        }

        public List<string> DependencyNameList
        {
            get { return _bundleVerData.depends_name; }
        }

        public string Name
        {
            get { return _bundleVerData.bundleName; }
        }

        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        public int Ver
        {
            get { return _bundleVerData.ver; }
        }

        public int LevelDep
        {
            get { return _bundleVerData.nLevelDep; }
        }

        public int SuggestPrior
        {
            get { return _bundleVerData.nSuggestPrior; }
        }

        public int LoadPrior
        {
            get { return _bundleVerData.prior; }
        }

        public bool Streamed
        {
            get { return (_bundleVerData.streamed == 1); }
        }

        public bool Local
        {
            get { return _local; }
        }

        public bool OK
        {
            get { return _ok; }
            set { _ok = value; }
        }

        /// <summary>
        /// True whenever no request is held, including before loading starts and after a load ends
        /// and clears _www.
        /// </summary>
        public bool IsDone
        {
            get
            {
                if (_www != null)
                {
                    return _www.isDone;
                }
                else
                {
                    return true;
                }
            }
        }

        public bool Loading
        {
            get { return _bLoading; }
        }

        /// <summary>
        /// Averages this bundle's value with each direct dependency's progress, recursively. The
        /// bundle's own value is 1 once it is OK, otherwise the request's progress or 0. Example:
        /// own 0.5 with dependencies at 1 and 0 gives (0.5 + 1 + 0) / 3 = 0.5.
        /// </summary>
        public float progress
        {
            get
            {
                float fResult = 0.0f;
                if (null != _www)
                {
                    fResult = _www.progress;
                }
                if (OK)
                {
                    fResult = 1.0f;
                }

                float fTotal = fResult;
                foreach (ResBundle subbundle in DependencyList)
                {
                    fTotal += subbundle.progress;
                }
                return fTotal / (1 + DependencyList.Count);
            }
        }

        public bool IsAlreadyCaching()
        {
            string url = GetDownloadURL();
            // Uses the same URL and version as LoadFromCacheOrDownload, so it matches what the
            // download will look up in Unity's cache.
            return Caching.IsVersionCached(url, Ver);
        }
        /// <summary>
        /// Unload(true) also unloads objects already loaded from the bundle; resetting _ok means
        /// the next LoadBundle loads it again.
        /// </summary>
        public void Unload()
        {

            if (assetBundle != null)
            {
                assetBundle.Unload(true);
                GameObject.Destroy(assetBundle);
                assetBundle = null;
            }

            _ok = false;
            _bLoading = false;
            _www = null;
        }

        /// <summary>
        /// Local non-streamed bundles come from Resources. If the bundle is not loaded, the call
        /// logs an error, queues this bundle with ResourceMgr's load manager and returns null
        /// instead of waiting.
        /// </summary>
        public UnityEngine.Object LoadRes(string name)
        {
            if (_local && _bundleVerData.streamed == 0)
            {
                return Resources.Load(name);
            }

            if (assetBundle == null)
            {
                Debug.LogError("assetbundle:" + name + " is null!");
                ResourceMgr.Instance._loadMgr.AddRes2Load(this);
                return assetBundle;
            }

            return assetBundle.Load(name);
        }

        public UnityEngine.Object LoadRes(string name, Type type)
        {
            if (_local && _bundleVerData.streamed == 0)
            {
                return Resources.Load(name, type);
            }

            if (assetBundle == null)
            {
                Debug.LogError("assetbundle:" + name + " is null!");
                ResourceMgr.Instance._loadMgr.AddRes2Load(this);
                return assetBundle;
            }

            return assetBundle.Load(name, type);
        }

        /// <summary>
        /// Once any caller asks to keep the bundle in memory, the flag stays set; a false argument
        /// never clears it. While another load of this bundle runs, this call only yields progress
        /// until that load ends. Otherwise it steps the real load inline and forwards each yielded
        /// value.
        /// </summary>
        public System.Collections.IEnumerator LoadBundle(bool keepedInMemory = true)
        {
            if (keepedInMemory)
            {
                _keepedInMemory = true;
            }

            if (_bLoading)
            {
                while (_bLoading == true)
                {
                    yield return progress;
                }
            }
            else
            {
                var enumerator = RealLoadBundle();
                while (enumerator.MoveNext())
                {
                    yield return enumerator.Current;
                }
            }
        }
        private System.Collections.IEnumerator RealLoadBundle()
        {
            // Set first so that concurrent LoadBundle calls wait instead of starting a second
            // download.
            _bLoading = true;
            if (!_ok)
            {
                if (_local && _bundleVerData.streamed == 0)
                {
                    this.OK = true;
                }
                else
                {
                    //load dependencies first!!!!
                    bool bDependStateOK = true;
                    foreach (ResBundle deps in DependencyList)
                    {
                        var enumerator = deps.LoadBundle(true);
                        while (enumerator.MoveNext())
                        {
                            yield return enumerator.Current;
                        }
                        // One failed dependency makes the whole load skip the download, leaving
                        // this bundle not OK.
                        bDependStateOK = bDependStateOK && deps.OK;
                    }

                    if (bDependStateOK)
                    {
                        string url = GetDownloadURL();
                        // The loop runs at least once and repeats while fewer than two attempts
                        // have been counted in total. The first load gets two attempts with a 0.5
                        // s pause between them; a reload after failure gets one, since the counter
                        // is already 2 or more.
                        do
                        {
                            nRetryTime++;
                            Debug.LogWarning("LoadBundle Url Begin:" + url);

                            // If the network is still unreachable after 0.2 s the loop ends, and
                            // that attempt has already been counted.
                            if (Application.internetReachability == NetworkReachability.NotReachable)
                            {
                                yield return new WaitForSeconds(0.2f);
                                if (Application.internetReachability == NetworkReachability.NotReachable)
                                {
                                    break;
                                }
                            }

                            // The bundle is registered with ResourceMgr only while its request is
                            // in flight.
                            ResourceMgr.Instance.RegisterLoadingBundle(this);
                            _www = WWW.LoadFromCacheOrDownload(url, Ver);
                            yield return _www;
                            ResourceMgr.Instance.UnRegisterLoadingBundle(this);
                            Debug.LogWarning("LoadBundle Url:" + url);

                            if (_www.isDone && _www.error == null)
                            {
                                assetBundle = _www.assetBundle;

                                if (assetBundle != null)
                                {
                                    this.OK = true;
                                    break;
                                }
                                else
                                {
                                    WelnoRio.PostErrInfo(url, "assetbundle is null");
                                }
                            }
                            if (_www.error != null)
                            {
                                WelnoRio.PostErrInfo(url, _www.error);

                                if (_www.error.Contains("same name is already loaded from"))
                                {
                                    ResourceMgr.Instance._CanRecover = false;
                                }
                            }
                            yield return new WaitForSeconds(0.5f);

                        } while (nRetryTime < 2);
                    }

                    // With keep off, the freshly loaded bundle is unloaded again, which also
                    // resets OK, so the load only leaves a copy in Unity's cache.
                    if (!_keepedInMemory)
                    {
                        Unload();
                    }

                    // Dropping the request makes IsDone true and makes progress depend only on OK
                    // from here on.
                    _www = null;
                }
            }
            _bLoading = false;
        }

        private string GetDownloadURL()
        {
            string downloadUrl = string.Empty;
            if (_local)
            {
                downloadUrl = _urlMgr.GetLocalStreamingDataPath() + _bundleVerData.bundleName;
            }
            else
            {
                downloadUrl = _urlMgr.GetBundlePath() + _bundleVerData.bundleName;
            }
            return downloadUrl;
        }
    }
}
