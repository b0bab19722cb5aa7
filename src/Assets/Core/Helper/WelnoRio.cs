/*
 * Gathers static helpers and extension methods used across the game. They cover memory-pressure
 * handling with rate-limited garbage collection, device identification, and walks of a
 * GameObject's hierarchy to find, activate, relayer, recolor or reshade it. Other helpers play
 * animations with on-demand clip loading, build and parse URL queries, compute MD5 sums, filter a
 * few reserved characters, and format times and numbers with localized units. The reporting
 * methods build their query with DataToUrl, tag it with deviceUniqueIdentifier and start a GET
 * request without awaiting it. Most state is public static fields that other code reads and writes
 * directly.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Assets.GameLogic;

namespace Assets.Core.Helper
{
public static class WelnoRio
{	
	public static float fLastGCTime = 0.0f;
	/// <summary>
	/// Nonzero makes deviceUniqueIdentifier take its value from GetDeviceInfo instead of
	/// SystemInfo.
	/// </summary>
	public static int nIOSVersion70 = 0;
	public static float fightSpeed = 1.382f;
	/// <summary>
	/// Model string checked by IsAdvancedMobile; while it stays empty, the device counts as
	/// advanced.
	/// </summary>
	public static String strModel = string.Empty;
	/// <summary>
	/// Time.time of the last warning that triggered a collection; since it starts at zero, warnings
	/// in the first 20 seconds of play do not collect.
	/// </summary>
	public static float lastMemoryWarning = 0.0f;
	/// <summary>
	/// Characters that HasBadWord detects and ReplaceBadWord masks.
	/// </summary>
	private static string[] badWord = {"\\","[", "]","\""};
	public static string DRAVEVANCollectUserStartURL = "http://metrics.example/usrinfostart.php"; 
	public static string DRAVEVANDownErrURL = "http://metrics.example/downloaderr.php";
	public static float fGetCurverStartTime = 0.0f;
	public static float fGetCurverEndTime = 0.0f;
	public static float fInitND91EndTime = 0.0f;
	public static float fGetSerververEndTime = 0.0f;
	public static float fLogin91Begin = 0.0f;
	public static float fLogin91End = 0.0f;
	public static float fGetDirBeginTime = 0.0f;
	public static float fGetDirEndTime = 0.0f;
	public static string DRAVEVANLoginProfilerURL = "http://metrics.example/loginProfiler.html";
	public static bool _LowMemWaring = false;
	/// <summary>
	/// Setting either value stores the flag every time, but collects only when more than 20 seconds
	/// of Time.time have passed since the last collection made here; e.g. warnings at 30 s and 45 s
	/// collect once, at 30 s.
	/// </summary>
	public static bool LowMemWaring
	{
		set
		{
			_LowMemWaring = value;
			float currentTime = Time.time;
			if (currentTime - lastMemoryWarning > 20.0)
			{
				UnloadUnuseAndGC();
				lastMemoryWarning = currentTime;
				Debug.Log("LowMemWaring Garbage collect");
			}			
		}
		get
		{
			return _LowMemWaring;
		}
	}
	public static bool LowMemDevice = false;	
	
	/// <summary>
	/// Unloads assets no longer referenced, forces a managed collection and records the time in
	/// fLastGCTime.
	/// </summary>
	public static void UnloadUnuseAndGC()
	{
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		fLastGCTime = Time.time;
	}
	
	public static void Log()
	{
	}

	// get unique identifier
	public static string deviceUniqueIdentifier
	{
		// Recomputed and logged on every read; the GetDeviceInfo path lowercases its result.
		get{
			string strDev = string.Empty;
			if(nIOSVersion70 == 0)
			{
				strDev = SystemInfo.deviceUniqueIdentifier;
			}
			else
			{
				strDev = GetDeviceInfo.GetOSVersion70UUID();
				strDev = strDev.ToLower();
			}
			Debug.Log("deviceUniqueIdentifier:" + strDev + " system ver:"+ nIOSVersion70.ToString());
			return strDev;
		}
	}
	
	/// <summary>
	/// GetComponentsInChildren with true includes inactive objects and root itself, so root can
	/// match; returns the first match in that order, or null.
	/// </summary>
	public static Transform GetChildRecursively(this GameObject root, string name)
	{
		Transform[] childTrans = root.transform.GetComponentsInChildren<Transform>(true);
		foreach(var child in childTrans)
		{
			if(child.gameObject.name == name)
			{
				return child;
			}
		}
		return null;
	}

	// include in active
	public static Transform GetChildRecursivelyIncludeInActive(GameObject root, string name)
	{
		Transform[] childTrans = root.transform.GetComponentsInChildren<Transform>(true);
		foreach(var child in childTrans)
		{
			if(child.gameObject.name == name)
			{
				return child;
			}
		}
		return null;
	}
	/// <summary>
	/// Root's own active state is left as it is; each descendant is set through
	/// SetActiveRecursively, so deeper objects are set more than once.
	/// </summary>
	public static void SetAllChildrenActive(GameObject root, bool bActive)
	{
		Transform[] childTrans = root.transform.GetComponentsInChildren<Transform>(true);
		foreach(var child in childTrans)
		{
			if(child.gameObject == root)
			{
				continue;
			}
			child.gameObject.SetActiveRecursively(bActive);
		}		
	}
	/// <summary>
	/// Children are gathered into a list first so the loop over root is not walking the hierarchy
	/// while destroying; Destroy takes effect later in the frame, not at once.
	/// </summary>
	public static void ClearChildren(this Transform root)
	{
		List<GameObject> toBeDestroied = new List<GameObject>();
		foreach(Transform child in root)
		{
			toBeDestroied.Add(child.gameObject);
		}
		for(int i = 0; i < toBeDestroied.Count; ++i)
		{
			GameObject.Destroy(toBeDestroied[i]);
		}
	}
	/// <summary>
	/// Recurses into children before setting root, so the whole tree ends in one state, inactive
	/// branches included.
	/// </summary>
	public static void SetHirachyActive(this GameObject root, bool bActive)
	{
		foreach(Transform child in root.transform)
		{
			SetHirachyActive(child.gameObject, bActive);
		}		
		root.SetActive(bActive);
	}
	
	/// <summary>
	/// A layer of -1 leaves everything unchanged; without includeInactive, inactive children keep
	/// their old layer, unlike SetLayerRecursively.
	/// </summary>
	public static void SetLayer(this GameObject obj, int layer)
	{
		if(layer == -1)
			return;
		
		obj.layer = layer;
		Transform[] childTrans = obj.GetComponentsInChildren<Transform>();
		foreach(Transform child in childTrans)
		{
			child.gameObject.layer = layer;
		}
	}
	
	/// <summary>
	/// Multiplies local scales component by component up the parent chain, ignoring rotation; e.g.
	/// local (2,2,2) under a parent of (0.5,1,1) gives (1,2,2).
	/// </summary>
	public static Vector3 GetLooseWorldScale(Transform transform) {
		Vector3 scale = transform.localScale;
		for (Transform thisParent=transform.parent ; thisParent != null ; thisParent = thisParent.parent ) {
			scale = Vector3.Scale(scale, thisParent.localScale);
		}
		return scale;
	}
	

	// rqThreshold: RenderQueue
	public static void SetMaterialShader(GameObject obj, Shader shader, int rqThreshold = 4000)
	{
		// Reading renderer.materials yields per-renderer material instances, so shared materials
		// are not changed; materials whose render queue is above rqThreshold keep their shader.
		var renderers = obj.GetComponentsInChildren<Renderer>();
		foreach(var renderer in renderers)
		{
			var materials = renderer.materials;
			foreach(var material in materials)
			{	
				if(material.renderQueue <= rqThreshold)
				{
					material.shader = shader;
				}
			}
		}
	}
	
	
	/// <summary>
	/// Looks the shader up by name and applies it under the same render-queue rule.
	/// </summary>
	public static void SetMaterialShader(GameObject obj, string shaderName, int rqThreshold = 4000)
	{
		var shader = Shader.Find(shaderName);
		SetMaterialShader(obj, shader, rqThreshold);
	}
	
	/// <summary>
	/// Swaps in a shader found by name only on material instances with a render queue below 2100.
	/// </summary>
	public static void UnlitMaterial(this GameObject obj)
	{
		var shader = Shader.Find("DRAVEVAN/Pure Texture");
		var renderers = obj.GetComponentsInChildren<Renderer>();
		foreach(var renderer in renderers)
		{
			var materials = renderer.materials;
			foreach(var material in materials)
			{
                if (material.renderQueue < 2100)
				    material.shader = shader;
			}
		}
	}	
	
	/// <summary>
	/// Sets the color on every material instance of the object and its active descendants.
	/// </summary>
	public static void SetObjectColor(this GameObject obj, Color color)
	{
		var renderers = obj.GetComponentsInChildren<Renderer>();
		foreach(var renderer in renderers)
		{
			var materials = renderer.materials;
			foreach(var material in materials)
			{
				material.color = color;
			}
		}		
	}
	
	/// <summary>
	/// Toggles emission only; the particle systems are neither stopped nor cleared here.
	/// </summary>
	public static void EnableParticle(GameObject obj, bool enable)
	{
		var particles = obj.GetComponentsInChildren<ParticleSystem>();
		foreach(var particle in particles)
		{
			particle.enableEmission = enable;
		}
	}
	
	/// <summary>
	/// Only the y component of the loose world scale becomes the start size; e.g. a world y scale
	/// of 0.5 gives start size 0.5, then each system plays.
	/// </summary>
	public static void AdjustParticleWithWorldScale(GameObject obj)
	{
		var scale = GetLooseWorldScale(obj.transform);
		var particles = obj.GetComponentsInChildren<ParticleSystem>();
		foreach(var particle in particles)
		{
			particle.startSize = scale.y;
			particle.Play();
		}
	}
	
	/// <summary>
	/// True when a ray through the screen point hits any collider on the camera's culling-mask
	/// layers at any distance; false for a null camera.
	/// </summary>
	public static bool TouchOnUI(this Camera camera, Vector3 pos)
	{
		if(camera != null)
		{
			Ray ray = camera.ScreenPointToRay(pos);
			RaycastHit hitInfo;
			if(Physics.Raycast(ray, out hitInfo, float.PositiveInfinity, camera.cullingMask))
			{
				return true;
			}
		}
		return false;
	}
	
	
	/// <summary>
	/// If the clip is missing, asks the object's AnimationLoader to load it and looks again. loop
	/// sets Loop or Once on the state, which stays for later plays, and cross picks CrossFade over
	/// Play. Returns false for a null anim, an empty name or a clip still not found.
	/// </summary>
	public static bool DoAction(this Animation anim, string name, bool loop = true, bool cross = false)
	{
		if(anim != null && !string.IsNullOrEmpty(name))
		{
			AnimationState state = anim[name];
			if(state == null && anim.gameObject != null)
			{
				AnimationLoader loader = anim.gameObject.GetComponent<AnimationLoader>();
				if(loader != null)
				{
					loader.LoadAni(name);
					
					state = anim[name];
				}
			}
			if(state != null)
			{
				state.wrapMode = loop? WrapMode.Loop : WrapMode.Once;
				if(cross)
				{
					anim.CrossFade(name);
				}
				else
				{
					anim.Play(name);
				}
                
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Same lookup and loading as DoAction, but queues the clip after the current one instead of
	/// starting it now.
	/// </summary>
	public static bool DoActionQueued(this Animation anim, string name, bool loop, bool cross)
	{
		if(anim != null && !string.IsNullOrEmpty(name))
		{
			AnimationState state = anim[name];
			if(state == null && anim.gameObject != null)
			{
				AnimationLoader loader = anim.gameObject.GetComponent<AnimationLoader>();
				if(loader != null)
				{
					loader.LoadAni(name);
					
					state = anim[name];					
				}
			}
			if(state != null)
			{
				state.wrapMode = loop? WrapMode.Loop : WrapMode.Once;
				if(cross)
				{
					anim.CrossFadeQueued(name);
				}
				else
				{
					anim.PlayQueued(name);
				}
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Chinese shortens values above 100000 to whole ten-thousands plus the localized suffix, e.g.
	/// 123456 gives 12 and that suffix; other languages shorten values above 10000 to whole
	/// thousands, e.g. 25600 gives 25K.
	/// </summary>
	public static string ShortenNumberString(UInt32 number)
	{
		if(Localization.instance.currentLanguage == "Chinese")
		{
			if(number > 100000)
			{
				number /= 10000;			
				return number + Localization.GetString("ten_thousand");
			}
			return number.ToString();
		}
		else
		{
			if(number > 10000)
			{
				number /= 1000;			
				return number + "K";
			}
			return number.ToString();
		}		
	}
	/// <summary>
	/// Appends escaped pairs with '?' before the first and '&amp;' between the rest; e.g. url a
	/// with (x,1),(y,2) gives a?x=1&amp;y=2. Null data returns an empty string, not url; empty data
	/// returns url unchanged.
	/// </summary>
	public static string DataToUrl(string url, IEnumerable<KeyValuePair<string, string>> data)
    {
        if (data == null)
            return String.Empty;

        bool first = true;
        StringBuilder sb = new StringBuilder(url);
        foreach (var kv in data)
        {
            if (first)
            {
                sb.Append('?');
                first = false;
            }
            else
                sb.Append('&');
            
			sb.Append(Uri.EscapeDataString(kv.Key) + "=" + Uri.EscapeDataString(kv.Value));
        }
        return sb.ToString();
    }
	/// <summary>
	/// A piece must contain exactly one '=' to count, so bare keys and values containing '=' are
	/// dropped; keys and values are trimmed but not unescaped, and a later duplicate key overwrites
	/// an earlier one.
	/// </summary>
	public static Dictionary<string, string> ParseUrlPara(string strParam)
	{
		Dictionary<string, string> dicPara = new Dictionary<string, string>();
		string[] arrPara = strParam.Split('&');
		foreach(string str in arrPara)
		{
			string[] arrKV = str.Split('=');
			if(arrKV.Length == 2)
			{
				dicPara[arrKV[0].Trim()] = arrKV[1].Trim();
			}
		}
		return dicPara;
	}
	/// <summary>
	/// Returns the trimmed value of the first pair with a matching key, under the same one-'='
	/// rule, or null when none matches.
	/// </summary>
	public static string ParseUrlParaByKey(string strParam,string key)
	{
		string val = null;
		string[] arrPara = strParam.Split('&');
		foreach(string str in arrPara)
		{
			string[] arrKV = str.Split('=');
			if(arrKV.Length == 2)
			{
				if(key == arrKV[0].Trim())
				{
					val = arrKV[1].Trim();
					break;
				}
			}
		}
		return val;
	}


	/// <summary>
	/// Hashes the UTF-8 bytes and reads the first four hash bytes as an int in the machine's byte
	/// order.
	/// </summary>
	public static int Md5SumInt(string strToEncrypt)
	{		
		UTF8Encoding ue = new UTF8Encoding();
		byte[] bytes = ue.GetBytes(strToEncrypt);
		MD5Managed md5 = new MD5Managed();
		byte[] hashBytes = md5.ComputeHash(bytes);
		return BitConverter.ToInt32(hashBytes, 0);
	}
	
	/// <summary>
	/// Each hash byte becomes two lowercase hex digits, e.g. byte 10 gives 0a, and the result is
	/// left-padded to at least 32 characters.
	/// </summary>
	public static string Md5Sum(string strToEncrypt)
	{		
		UTF8Encoding ue = new UTF8Encoding();
		byte[] bytes = ue.GetBytes(strToEncrypt);
		MD5Managed md5 = new MD5Managed();
		byte[] hashBytes = md5.ComputeHash(bytes);
		string hashString = "";

		for (int i = 0; i < hashBytes.Length; i++)
		{
		hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
		}

		return hashString.PadLeft(32, '0');
	}
	
	/// <summary>
	/// Same hex formatting, applied to raw bytes with no text encoding.
	/// </summary>
	public static string Md5Sum(byte[] bytes)
	{
		MD5Managed md5 = new MD5Managed();
		byte[] hashBytes = md5.ComputeHash(bytes);
		string hashString = "";

		for (int i = 0; i < hashBytes.Length; i++)
		{
			hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
		}

		return hashString.PadLeft(32, '0');
	}
	
	/// <summary>
	/// True if the string contains any character from badWord.
	/// </summary>
	public static bool HasBadWord(this string inputStr)
    {
        for(int i = 0; i < badWord.Length; ++i)
        {
            if(inputStr.IndexOf(badWord[i]) > -1)
                return true;
        }

        return false;
    }
	
    /// <summary>
    /// Replaces every occurrence of each badWord character with a single '*'.
    /// </summary>
    public static string ReplaceBadWord(string inputStr)
    {
        string replaceRet = inputStr;
        for(int i = 0;i <badWord.Length; ++i)
        {
            replaceRet = replaceRet.Replace(badWord[i], "*");
        }
        return replaceRet;
    }
    // utf8 or gbk, 2/1 semantics used to indicate the length of characters in node
    public static int GetStringCharLen(this string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return 0;
        }
        // ASCIIEncoding writes '?' for each character it cannot encode, so non-ASCII characters
        // count 2, as does a literal '?', and others count 1; e.g. two ASCII letters and one CJK
        // character give 4.
        ASCIIEncoding n = new ASCIIEncoding();
        int len = 0;
        byte[] bytes = n.GetBytes(str);
        for (int i = 0; i < bytes.Length; i++)
        {
            if (bytes[i] == Convert.ToByte('?')) // two bytes. halt width
            {
                len += 2;
            }
            else
            {
                len++;
            }
        }
        return len;
    }
	/// <summary>
	/// Splits whole seconds into hours, minutes and seconds; e.g. 3725 gives minute 62 and second
	/// 5, then hour 1 and minute 2, so 01:02:05. Hours are not capped at 24.
	/// </summary>
	public static string Time2String(int time)
	{
		int hour = 0;
		int minute = 0;
		int second = time;
		
		if(second >= 60)
		{
			minute = second / 60;
			second = time - minute * 60;
			if(minute >= 60)
			{
				hour = minute / 60;
				minute -= hour * 60;
			}
		}
		return string.Format("{0:D2}:{1:D2}:{2:D2}",hour,minute,second);
	}
	
	/// <summary>
	/// Same split with days; e.g. 90061 gives 1 day, 1 hour, 1 minute, 1 second. Under one day,
	/// only hours and minutes are shown with localized units; otherwise days, hours and minutes,
	/// and seconds are never shown.
	/// </summary>
	public static string DayTime2String(int time)
	{
		int day = 0;
		int hour = 0;
		int minute = 0;
		int second = time;
		
		if(second >= 60)
		{
			minute = second / 60;
			second = time - minute * 60;
			if(minute >= 60)
			{
				hour = minute / 60;
				minute -= hour * 60;
				
				if(hour >= 24)
				{
					day = hour / 24;
					hour -= day * 24;
				}
			}
		}
		if(day == 0)
		{
			return string.Format("{0:D2}{2}:{1:D2}{3}",hour,minute,Localization.GetString("hour"), Localization.GetString("minute"));
		}
		return string.Format("{0:D2}{3}:{1:D2}{4}:{2:D2}{5}",day,hour,minute, Localization.GetString("day"),Localization.GetString("hour"), Localization.GetString("minute"));
	}
	
	/// <summary>
	/// Under one day gives hh:mm:ss; otherwise puts the unpadded day count and the localized day
	/// word first, e.g. 90061 gives 1, the day word, then 01:01:01.
	/// </summary>
	public static string DayTime2String2(int time)
	{
		int day = 0;
		int hour = 0;
		int minute = 0;
		int second = time;
		
		if(second >= 60)
		{
			minute = second / 60;
			second = time - minute * 60;
			if(minute >= 60)
			{
				hour = minute / 60;
				minute -= hour * 60;
				
				if(hour >= 24)
				{
					day = hour / 24;
					hour -= day * 24;
				}
			}
		}
		if(day == 0)
		{
			return string.Format("{0:D2}:{1:D2}:{2:D2}",hour,minute,second);
		}
		return string.Format("{3}{4}{0:D2}:{1:D2}:{2:D2}",hour,minute,second, day, Localization.GetString("day"));
	}
	
	/// <summary>
	/// Appending seven zeros turns whole seconds into 100 ns ticks, e.g. 60 becomes 600000000
	/// ticks, one minute, added to the Unix epoch converted to local time; long.Parse throws if now
	/// is not a number.
	/// </summary>
	public static string GetNormalTime(string now)
	{	
		//UNIX时间戳
		string stampTime = now;
		System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
		long toTime = long.Parse(stampTime + "0000000");
		//时间戳天时分秒相加
		TimeSpan toNow = new TimeSpan(toTime);
		//Unix时间戳转C#格式时间
		DateTime targetDt = startTime.Add(toNow);
		string strTime = targetDt.ToString("yyyy-MM-dd HH:mm:ss");
		return strTime;
	}
	
	/// <summary>
	/// Whole seconds from the Unix epoch, converted to local time, up to time, truncated and cast
	/// to int.
	/// </summary>
	public static int ConvertDateTimeInt(System.DateTime time)
    {
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        return (int)(time - startTime).TotalSeconds;
    }
	
	/// <summary>
	/// Walks children through the transform enumerator, which includes inactive ones; a null obj is
	/// ignored, and there is no -1 sentinel.
	/// </summary>
	public static void SetLayerRecursively( GameObject obj, int newLayer ) 
	{
		if ( null == obj ) 
		{
			return;
		}
		obj.layer = newLayer;
		
		foreach ( Transform child in obj.transform ) 
		{
			if ( null == child ) 
			{
				continue;
			}
			SetLayerRecursively( child.gameObject, newLayer );
		}
	}
	
	/// <summary>
	/// Appends the local time, to the second, as parameter p, so requests made in different seconds
	/// get different URLs.
	/// </summary>
	public static string MakeRandomURLAvoidCache(this string url) {
		return url+"?p="+DateTime.Now.ToString("yyyyMMdd_HHmmss");
    }
	
	/// <summary>
	/// Sends account, device name, identifier and system and graphics memory sizes; creating the
	/// WWW starts the GET request, and nothing here waits for or checks it.
	/// </summary>
	public static void PostSystemInfo(string account)
    {
		string devName = SystemInfo.deviceName;

        //post dev info
        Dictionary<string, string> post = new Dictionary<string, string>();
        post.Add("acc", account);
        post.Add("dev", devName);
		post.Add("uid", deviceUniqueIdentifier);
		post.Add("mem", SystemInfo.systemMemorySize.ToString());
		post.Add("vmem", SystemInfo.graphicsMemorySize.ToString());
			
        string devUrl = DataToUrl(GameDefines.DRAVEVANCollectDevURL, post);
        Debug.Log("Registering: " + devUrl);
        WWW res = new WWW(devUrl);
    }
	
	/// <summary>
	/// This local strModel holds SystemInfo.deviceModel and leaves the static field alone; the
	/// device identifier is sent as acc.
	/// </summary>
	public static void PostStartGameInfo()
	{
		string devName = deviceUniqueIdentifier;
		string strModel = SystemInfo.deviceModel;
		Dictionary<string, string> post = new Dictionary<string, string>();
        post.Add("acc", devName);
        post.Add("dev", strModel);
		post.Add("time", DateTime.Now.ToString("yyyyMMdd_HHmmss"));
		string userStartUrl = DataToUrl(DRAVEVANCollectUserStartURL, post);
		Debug.Log("startLog: " + userStartUrl);
        WWW res = new WWW(userStartUrl);
	}
	
	/// <summary>
	/// Reports a failed URL and its error with the device identifier and a timestamp, in the same
	/// unawaited way.
	/// </summary>
	public static void PostErrInfo(string strUrl, string strErr)
	{
        //post err info
        Dictionary<string, string> post = new Dictionary<string, string>();
        post.Add("uuid", deviceUniqueIdentifier);
        post.Add("url", strUrl);
		post.Add("err", strErr);
		post.Add("time", DateTime.Now.ToString("yyyyMMdd_HHmmss"));
		string downErrUrl = DataToUrl(DRAVEVANDownErrURL, post);
		Debug.Log("PostDownErrInfo: " + strErr);
        WWW res = new WWW(downErrUrl);
	}

	/// <summary>
	/// False only for the listed model names, matched exactly.
	/// </summary>
	public static bool IsAdvancedMobile
	{
		get {
			bool ret = true;
			if(strModel == "iPod Touch 3G" 
				||strModel == "iPod Touch 4G"
				||strModel == "iPad 1"
				||strModel == "iPhone 3GS"
				||strModel == "iPhone 4")
			{
				ret = false;
			}
			return ret;
		}
	}
	/// <summary>
	/// Reports a login step and its duration; fTime.ToString follows the current culture's number
	/// format.
	/// </summary>
	public static void PostLoginProfilerInfo(string strStep, float fTime)
	{
        Dictionary<string, string> post = new Dictionary<string, string>();
        post.Add("uuid", deviceUniqueIdentifier);
        post.Add("step", strStep);
		post.Add("dura", fTime.ToString());
		post.Add("time", DateTime.Now.ToString("yyyyMMdd_HHmmss"));
		string loginProfilerUrl = DataToUrl(DRAVEVANLoginProfilerURL, post);
		Debug.Log("PostLoginProfilerInfo: " + strStep + fTime);
        WWW res = new WWW(loginProfilerUrl);
	}

    // get string from bytes(utf8)
    public static String ConvertToString(Byte[] bytes)
    {
        string ret = null;
        // Null input yields null rather than an empty string.
        if (bytes != null)
        {
            ret = Encoding.UTF8.GetString(bytes);
        }
        return ret;
    }
    // get bytes(utf8) from string
    public static Byte[] ConvertToBytes(string str)
    {
        // Null or empty input yields null rather than an empty array.
        Byte[] ret = null;
        if (!string.IsNullOrEmpty(str))
        {
            ret = new Byte[str.Length];
			ret = Encoding.UTF8.GetBytes(str);
        }
        return ret;
    }
	
	/// <summary>
	/// Maps level to a quality color in bands of 15: 0 to 15 common, 16 to 30 excellent, up to 76
	/// to 90 legend, and above 90 godly; e.g. 50 falls in 46 to 60, exquisite. Returns the [rrggbb]
	/// tag, then sign, then the level.
	/// </summary>
	public static string GetEquipColor( string sign ,byte level)
	{
		
		Color color = Color.white;
		if(0 <= level && level <= 15)
		{
			color = GameDefines.QualityTextColor(Ext.PET_FLEVEL.COMMON);
		}else if (16 <= level && level <= 30)
		{
			color = GameDefines.QualityTextColor(Ext.PET_FLEVEL.EXCELLENT); 
		}else if (31 <= level && level <= 45)
		{
			color = GameDefines.QualityTextColor(Ext.PET_FLEVEL.SUPERIOR); 
		}else if (46 <= level && level <= 60)
		{
			color = GameDefines.QualityTextColor(Ext.PET_FLEVEL.EXQUISITE); 
		}else if (61 <= level && level <= 75)
		{
			color = GameDefines.QualityTextColor(Ext.PET_FLEVEL.EPIC); 
		}else if (76 <= level && level <= 90)
		{
			color = GameDefines.QualityTextColor(Ext.PET_FLEVEL.LEGEND); 
		}else if(90 < level)
		{
			color = GameDefines.QualityTextColor(Ext.PET_FLEVEL.GODLY); 
		}
		string r = RGBConvertCSS((long)(color.r*255));
		string g = RGBConvertCSS((long)(color.g*255));
		string b = RGBConvertCSS((long)(color.b*255));
		string strRGB = "[" + r + g + b + "]";
		string ret = strRGB + sign + level.ToString();
		return ret;
	}
	
	/// <summary>
	/// Lowercase hex, padded to two digits below 16; e.g. 10 gives 0a and 255 gives ff.
	/// </summary>
	public static string RGBConvertCSS(long num)
    { 
        string ret = System.Convert.ToString(num, 16); 
        if (num < 16) 
        { 
            ret = "0" + ret; 
        } 
        return ret; 
    } 

    /// <summary>
    /// Builds the same bracketed rrggbb tag as GetEquipColor and ignores alpha; e.g. pure red gives
    /// [ff0000].
    /// </summary>
    public static string ColorConvertCSS(Color color)
    {
        string hexR = RGBConvertCSS((long)(color.r * 255));
        string hexG = RGBConvertCSS((long)(color.g * 255));
        string hexB = RGBConvertCSS((long)(color.b * 255));
        string ret = "[" + hexR + hexG + hexB + "]"; 
        return ret;
    }
}

}
