/*
 * Fetches a remote version config at startup and turns it into the version list, URLs and switches
 * that the rest of the client reads. Init is a coroutine: it waits once if the network is
 * unreachable, then requests the config with the local resource version as query parameters. If
 * that request fails, it retries once against the alternate host from ReplaceCNByNET, and passes
 * the text to parseCurVerText. parseCurVerText fills the fields, chooses which listed version's
 * bundles to use, and builds the CDN-relative paths that GetBundlePath and GetServerVerPath
 * return. Those getters and IsForceReinstall only give useful results after a parse has succeeded.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Core.PAL;
using Assets.Core.Helper;
using Assets.GameLogic;
using System.Text.RegularExpressions;

namespace Assets.Core.ResMgr
{
    /// <summary>
    /// One entry from the config's "verlist". A ForceReinstall of 1 marks the version as one that
    /// clients built before it must reinstall for (see IsForceReinstall).
    /// </summary>
    public class HistoryVersion
    {
        public ElbeRex ver = new ElbeRex(string.Empty);
        public int	ForceReinstall = 1;
    }

    /// <summary>
    /// Announcement read from the config's "bulletin" object. Apart from bShow, the fields are only
    /// filled when the bulletin is marked to show.
    /// </summary>
    public class Bulletin 
    {
        public bool msgbox = false;
        public bool canContinue = false;
        public bool bShow = false;

        public string text = string.Empty;
        public string type = "ok";
        public string url = string.Empty;
        public string oktext = string.Empty;
        public string canceltext = string.Empty;

        //used to control the minmum and maxmum of the verison which is under control
        public string strMinVer = string.Empty;
        public string strMaxVer = string.Empty;

        /// <summary>
        /// Starts from bShow and narrows it by version range only when both bounds are set; if only
        /// one bound is set, the range is ignored. Both ends are inclusive under BuildVerCompareTo,
        /// so a local version equal to strMinVer or strMaxVer still shows.
        /// </summary>
        public bool CanShow(string strLocalVer)
        {
            bool bRet = bShow;

            if (strMinVer != string.Empty && strMaxVer != string.Empty)
            {
                ElbeRex verLocalVer = new ElbeRex(strLocalVer);
                ElbeRex minVer = new ElbeRex(strMinVer);
                ElbeRex maxVer = new ElbeRex(strMaxVer);

                //check for range            
                
                bRet &= (verLocalVer.BuildVerCompareTo(minVer) >= 0 && verLocalVer.BuildVerCompareTo(maxVer) <= 0);   
            }

            return bRet;
        }
    }


    //****************************************************
    //  HistoryVersion sort
    //****************************************************
	class SortHistory : IComparer<HistoryVersion>
    {
		/// <summary>
		/// Sorts ascending by BuildVerCompareTo, so after a sort the last element is the newest
		/// version.
		/// </summary>
		public int Compare(HistoryVersion s1, HistoryVersion s2)
        {
            return s1.ver.BuildVerCompareTo(s2.ver);
        }
    }

    public class UrlMgr
    {
        public static string ReplaceResByConf(string strOrig)
        {
            return strOrig.Replace("http://res.", "http://conf.");
        }

        /// <summary>
        /// Gives the alternate host that Init retries once when the first config request returns an
        /// error.
        /// </summary>
        public static string ReplaceCNByNET(string strOrig)
        {
            return strOrig.Replace("lordabex-cn.example", "lordabex-net.example");
        }

        public static UrlMgr Instance = new UrlMgr();

        /// <summary>
        /// Base of GetPlatformUrl, and so of GetSDKUrl and the config request URL.
        /// </summary>
        private string domain = "http://res.lordabex-cn.example/download/";

        public string strSpyBehavior = "0";
        public string strLoginUrl = string.Empty;
        public string strPayUrl = string.Empty;
        public string strChargeUrl = string.Empty;
        /// <summary>
        /// Relative name appended to GetSDKUrl to form the config request in Init.
        /// </summary>
        private string strCurVerCfgUrl = "curver.php";
        private string strPkgUrl = string.Empty;
        public string strServerState = "1";
        public string strPkgVer = string.Empty;

        public string strDirUrl = "http://192.168.1.201/dir.json";
        public string strBulletinDetailUrl = "http://www.lordabex-cn.example/download/";
        public string strBulletinUrl = "http://www.lordabex-cn.example/download/bulletin.php"; //new bulletin flow
        public string strDynData = "1";
        private string strShowActBulletin = "0";
        public string strUseSelfInstall = "1";

        /// <summary>
        /// These four are empty until parseCurVerText fills them, so the CDN-based getters return
        /// partial paths before then.
        /// </summary>
        private string strCDNUrl = string.Empty;
        private string strUseCommon = string.Empty;
        private string strBundleDataPath = string.Empty;
        private string strSeverVerPath = string.Empty;

        private string strUseCE1 = string.Empty;
        
        private List<HistoryVersion> _historyVer = new List<HistoryVersion>();
        private ElbeRex curVer = null;

        //new bulletin flow
        public Bulletin bulletin = null;

        /// <summary>
        /// Five dot-separated numeric groups; verlist entries that don't match are dropped, not
        /// kept as invalid versions.
        /// </summary>
        private string pattern = @"^\d+\.\d+\.\d+\.\d+\.\d+$"; //x.x.x.x.x


        public string fightUISwitch = "1";
        public string NoForceUpdateSwitch = "1";//配置限制热更新的接口，可以直接在服务器上改
        
		
        /// <summary>
        /// True once a parse has set a current version; Init resets it to false first, so a failed
        /// run leaves it false.
        /// </summary>
        public bool InitOK
        {
            get { return curVer != null; }
        }

        public ElbeRex curVersion
        {
            get { return curVer; }
        }

        public bool CanShowActivityBulletin
        {
            get { return strShowActBulletin == "1"; }
        }

        public bool UseCE1
        {
            get { return strUseCE1=="1"; }
        }

        /// <summary>
        /// Clears the previous result first, so a rerun that fails leaves no stale version behind.
        /// </summary>
        public IEnumerator Init()
        {
            curVer = null;
            _historyVer.Clear();

            // Gives the network one second to come up before giving up silently with InitOK still
            // false.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                yield return new WaitForSeconds(1.0f);
                if (Application.internetReachability == NetworkReachability.NotReachable)
                    yield break;
            }

            // For example, a "res." platform URL plus SDK folder plus "curver.php" becomes the
            // same path on the "conf." host.
            string strUrl = ReplaceResByConf(GetSDKUrl() + strCurVerCfgUrl);
            var ver = ResourceMgr.Instance.GetCurrentResVersion;
            // Sends the local resource version so the server can tailor its answer. "p" is the
            // current minute and second, which makes the URL differ between requests.
            strUrl += "?vm=" + ver.majorVer + "&vs=" + ver.sdkVer + "&vp=" + ver.protocolVer + "&vb=" + ver.buildVer + "&p=" + DateTime.Now.ToString("mmss");
            Debug.Log("UrlMgr Init:" + strUrl);
            WWW www = new WWW(strUrl);
            yield return www;
            Debug.Log("UrlMgr Init End:" + strUrl);

            if (www.isDone)
            {
                if (www.error == null)
                {
                    if (!parseCurVerText(www.text)) yield break;
                }
                else
                {
                    // The fallback request goes to the alternate host and is tried only once; if
                    // it also fails, Init ends with InitOK false.
                    WWW www2 = new WWW(ReplaceCNByNET(strUrl));
                    yield return www2;
                    if (www2.isDone && www2.error == null)
                    {
						if (!parseCurVerText(www2.text)) yield break;
                    }
                }
            }
        }
		
		/// <summary>
		/// Returns false when the text does not start with '{' or when any read below throws.
		/// Optional fields missing from the JSON keep their current values.
		/// </summary>
		protected bool parseCurVerText(string wwwtext)
		{
			try
			{
				// An empty response throws an index exception here, which the catch turns into
				// false.
				if (wwwtext[0] != '{')
				{
					return false;
				}

                JSONObject json = new JSONObject(wwwtext);
                JSONObject lst = json.GetField("verlist");

                //create browse ver info
                for (int i = 0; i < lst.list.Count; i++)
				{
					JSONObject one = (JSONObject)lst.list[i];
					// Each verlist entry is an array of [version string, numeric force flag].
					string cver = ((JSONObject)one.list[0]).str;
					int force = (int)((JSONObject)one.list[1]).n;
                    
                    //check the ver is legal content
                    
                    if (Regex.IsMatch(cver, pattern, RegexOptions.IgnoreCase))
                    {
                        
                        HistoryVersion hv = new HistoryVersion();
                        hv.ver = new ElbeRex(cver);
                        hv.ForceReinstall = force;
                        _historyVer.Add(hv);
                    }
				}

                //pkgurl
                strPkgUrl = json.GetField("pkgurl").str;

                //serverstate
                strServerState = json.GetField("serverstate").str;

                //commonres
                strUseCommon = json.GetField("commonres").str;

                // A required field: an empty cdnurl throws on the index below and fails the whole
                // parse.
                strCDNUrl = json.GetField("cdnurl").str;
                // Ensures the CDN base ends in '/' so GetCDNUrl can append "android/" directly.
                if (strCDNUrl[strCDNUrl.Length - 1] != '/')
                    strCDNUrl += '/';
                //bulletin

                JSONObject bul = json.GetField("bulletin");
                bulletin = new Bulletin();
                // The flags "show", "msgbox" and "continue" are numbers, and only the value 1
                // counts as true.
                bulletin.bShow = ((int)((JSONObject)bul.GetField("show")).n == 1);
                if (bulletin.bShow)
                {
                    bulletin.text = ((JSONObject)bul.GetField("text")).str;
                    bulletin.msgbox = ((int)((JSONObject)bul.GetField("msgbox")).n == 1);
                    bulletin.type = ((JSONObject)bul.GetField("type")).str;
                    bulletin.canContinue = ((int)((JSONObject)bul.GetField("continue")).n == 1);
                    bulletin.url = ((JSONObject)bul.GetField("url")).str;
                    bulletin.oktext = ((JSONObject)bul.GetField("oktext")).str;
                    bulletin.canceltext = ((JSONObject)bul.GetField("canceltext")).str;

                    //new prop begin
                    if (bul.GetField("vermin") != null)
                        bulletin.strMinVer = bul.GetField("vermin").str;

                    // The vermin and vermax bounds are optional; they are stored as strings and
                    // compared only in CanShow.
                    if (bul.GetField("vermax") != null)
                        bulletin.strMaxVer = bul.GetField("vermax").str;
                    //new prop end
                }

                //actBulletin
                if (json.HasField("actBulletin"))
                {
                    strShowActBulletin = json.GetField("actBulletin").str;
                }

                //directory service
                if (json.HasField("dir"))
                {
                    strDirUrl = json.GetField("dir").str;
                }

                //spyBehavior
                if (json.HasField("spybehavior"))
                {
                    strSpyBehavior = json.GetField("spybehavior").str;
                }

                //bulletinUrl
                if (json.HasField("bulletinUrl"))
                {
                    strBulletinUrl = json.GetField("bulletinUrl").str;
                }

                //bulletinroot
                if (json.HasField("bulletinroot"))
                {
                    strBulletinDetailUrl = json.GetField("bulletinroot").str;
                }

                //server dyndata switch
                if (json.HasField("dyndata"))
                {
                    strDynData = json.GetField("dyndata").str;
                }

                //login control
                SDKInterface sdk = PlatformAbstractLayer.Instance.SDK;
                // Login, pay and charge URLs are read only when an SDK is present; otherwise they
                // keep their previous values.
                if (sdk != null)
                {
                    //login
                    if (json.HasField("login"))
                    {
                        strLoginUrl = json.GetField("login").str;
                    }

                    //pay control
                    if (json.HasField("pay"))
                    {
                        strPayUrl = json.GetField("pay").str;
                    }

                    if (json.HasField("charge"))
                    {
                        strChargeUrl = json.GetField("charge").str;
                    }
                }

                //pkgver
                if (json.HasField("pkgver"))
                {
                    strPkgVer = json.GetField("pkgver").str;
                }

				//selfinstall
				if (json.HasField("selfinstall"))
				{
					strUseSelfInstall = json.GetField("selfinstall").str;
				}

                if (json.HasField("fightUISwitch"))
                {
                    fightUISwitch = json.GetField("fightUISwitch").str;
                }
                if (json.HasField("NoForceUpdateSwitch"))
                {
                    NoForceUpdateSwitch = json.GetField("NoForceUpdateSwitch").str;
                }
			}
			catch (Exception e)
			{
				Debug.LogWarning("parseCurVerText Loading Err :" + e.Message);
				return false;
			}
			
			//sort history version
			_historyVer.Sort(new SortHistory());
			
			// After the ascending sort, the last entry is the newest listed version.
			if (_historyVer.Count > 0)
				curVer = _historyVer[_historyVer.Count - 1].ver;
			
			//filter for local version
			List<HistoryVersion> filterRes = new List<HistoryVersion>();
			foreach (HistoryVersion val in _historyVer)
			{
				// Keeps only entries that equal the local version under CompareTo, the full
				// comparison, not just the build part.
				if (val.ver.CompareTo(LocalVerList._ver) == 0) 
				    filterRes.Add(val);
			}
			
			//sort
			filterRes.Sort(new SortHistory());
			
			// Uses the newest matching entry if the local version is listed, otherwise the newest
			// version overall.
			ElbeRex filterVer = curVer;
			if (filterRes.Count > 0)
				filterVer = filterRes[filterRes.Count - 1].ver;
			
			// The suffixes mark the defaults: high resolution adds "_hi" and traditional text adds
			// "_trad". A low-res, simplified client gets no suffix at all.
			string strLowRes = "_hi";
			if (LocalVerList._useLowRes)
			{
				strLowRes = string.Empty;
			}
			
			string strSimplified = "_trad";
			if (LocalVerList._useSimplified)
			{
				strSimplified = string.Empty;
			}
			
			if (strUseCommon == "1")
			{
				// For example, shared resources with high resolution and simplified text give
				// "common_hi/<version>/". Without shared resources, the SDK name takes the place
				// of "common".
				strBundleDataPath = "common" + strLowRes + strSimplified + "/" + filterVer.GetVersion() + "/";
			}
			else
			{
				strBundleDataPath = PlatformAbstractLayer.Instance.GetSDKName() + strLowRes + strSimplified + "/" + filterVer.GetVersion() + "/";
			}
			curVer = filterVer;
			
			// The server-version path stops at the version folder, while bundles always come from
			// its "LowAssets/" subfolder.
			strSeverVerPath = strBundleDataPath;
			Debug.Log("Use low version assets");
			strBundleDataPath += "LowAssets/";
			
			return true;
		}
    
        /// <summary>
        /// True if any listed version newer than innerVersion has its flag set. For example, with a
        /// local build of 3 and entries for builds 4 (flag 0) and 5 (flag 1), the result is true.
        /// An empty history gives false.
        /// </summary>
        public bool IsForceReinstall(ElbeRex innerVersion)
        {
            bool bRet = false;
            foreach (HistoryVersion val in _historyVer)
            {
                if (val.ver.BuildVerCompareTo(innerVersion) > 0 && val.ForceReinstall == 1)
                {
                    bRet = true;
                }
            }
            return bRet;
        }

        //PostNewVersion
        public IEnumerator PostNewVersion(string strInnerVersion)
        {
            // Reports the version and SDK name as query parameters; the response is awaited but
            // not read.
            Dictionary<string, string> param = new Dictionary<string, string>() { {"v", strInnerVersion}, {"SDK", PlatformAbstractLayer.Instance.GetSDKName() }};

            string url = WelnoRio.DataToUrl(GameDefines.DRAVEVANNewVersionNotifyURL, param);
            Debug.Log("Registering: " + url);
            WWW www = new WWW(url);
            yield return www;
        }

        //GetSDKURL
        public string GetSDKUrl()
        {
            // For example, a client that is neither low-res nor simplified gets "<platform
            // url><sdk>_hi_trad/".
            string strLowRes = "_hi";
            if (LocalVerList._useLowRes)
            {
                strLowRes = string.Empty;
            }

            string strSimplified = "_trad";
            if (LocalVerList._useSimplified)
            {
                strSimplified = string.Empty;
            }
            return GetPlatformUrl() + PlatformAbstractLayer.Instance.GetSDKName() + strLowRes + strSimplified + "/";
        }

        public string GetCommonUrl()
        {
            return GetSDKUrl() + "common/";
        }

        public string GetPlatformUrl()
        {
            return domain + "android/";
        }

        /// <summary>
        /// strCDNUrl ends in '/' after parsing; before that it is empty, so this returns just
        /// "android/".
        /// </summary>
        public string GetCDNUrl()
        {
            return strCDNUrl + "android/";
        }

        public string GetServerVerPath()
        {
            return GetCDNUrl() + strSeverVerPath;
        }

        public string GetBundlePath()
		{
			return GetCDNUrl() + strBundleDataPath;
        }

        public string GetInstallerUrl()
        {
            return strPkgUrl;
        }
        //GetLocalStreamingDataPath
        public string GetLocalStreamingDataPath()
        {
            // This default covers platforms not named below. Android reads from inside the package
            // through a jar URL.
            string strUrl = "file://" + Application.dataPath + "/StreamingAssets/";
            if (Application.platform == RuntimePlatform.Android)
            {
                strUrl = "jar:file://" + Application.dataPath + "!/assets/";
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                strUrl = "file://" + Application.dataPath + "/Raw/";
            }
            else if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
            {
				strUrl = "file://" + Application.dataPath + "/StreamingAssets/";
            }
            return strUrl;
        }
    }
}
