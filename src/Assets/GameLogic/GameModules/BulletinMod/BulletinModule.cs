/*
 * Fetches the bulletin list from a URL, parses it into name and URL pairs, and opens the activity
 * board at most once when a qualifying scene loads. The constructor subscribes to scene loads and
 * starts the first download. GetBulletin runs as a coroutine through ResourceMgr.RunTask, fills
 * _listBulletin via parseText, and then notifies onBulletinList. GetBulletinList returns null and
 * retries the download until a parse has succeeded. OnSceneLoaded checks the game state and the
 * seven-day gift condition, then unsubscribes itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Core;
using Assets.Core.Helper;
using Assets.Core.ResMgr;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.GameSettingModule;

using Assets.GameLogic.GameModules.SevenDaysGiftModule;

using UnityEngine;
using Object = UnityEngine.Object;


namespace Assets.GameLogic.GameModules.BulletinMod
{

    /// <summary>
    /// 公告模块
    /// </summary>
    public class BulletinModule : IDisposable
    {
        /// <summary>
        /// 是否已经显示公告
        /// </summary>
        private bool bHasShown;

        /// <summary>
        /// 公告列表获取成功
        /// </summary>
        private bool bInitOK;

        /// <summary>
        /// 公告列表是否正在下载
        /// </summary>
        private bool _downloading;
        /// <summary>
        /// Filled only by parseText, which clears it first; GetBulletinList and onBulletinList hand
        /// out this same instance, not a copy.
        /// </summary>
        private List<STBulletinList> _listBulletin = new List<STBulletinList>();

        /// <summary>
        /// 公告增加活动入口委托，如果不为空则刷新公告栏
        /// </summary>
        public OnBulletinList onBulletinList;

        /// <summary>
        /// 构造
        /// </summary>
        public BulletinModule()
        {
            bHasShown = false;
            // Dispose removes this subscription, and OnSceneLoaded also removes it once it has
            // handled a main city or dungeon scene.
            SceneManager.Instance.SceneLoadedEvent += OnSceneLoaded;
            // Time of day as six digits, e.g. 14:05:09 gives "140509"; it is sent as the "p" query
            // value and stays fixed for the module's lifetime, so every request from one module
            // carries the same value.
            RandomNumber = System.DateTime.Now.ToString("HHmmss");
            DownloadBulletinList();
        }

        public string RandomNumber { get; set; }
        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            SceneManager.Instance.SceneLoadedEvent -= OnSceneLoaded;
        }

        /// <summary>
        /// 获取公告列表
        /// </summary>
        /// <returns>返回公告列表</returns>
        public List<STBulletinList> GetBulletinList()
        {
            // Until one download has parsed successfully, this starts another attempt and returns
            // null, so callers must handle null or wait for onBulletinList instead.
            if (!bInitOK)
            {
                DownloadBulletinList();
                return null;
            }
            return _listBulletin;
        }

        /// <summary>
        /// 下载公告列表
        /// </summary>
        public void DownloadBulletinList()
        {
            ResourceMgr.Instance.RunTask(GetBulletin());
        }

        /// <summary>
        /// 获取公告列表
        /// </summary>
        /// <returns>返回协程fuction</returns>
        public IEnumerator GetBulletin()
        {
            // Prevents overlapping downloads: a call made while one is in flight ends at once, so
            // repeated GetBulletinList calls do not stack requests.
            if (_downloading)
            {
                yield break;
            }
            _downloading = true;
            string strUrl = UrlMgr.Instance.strBulletinUrl;
            string strServerId = string.Empty;
            // Without the online manager, sid is sent as an empty string.
            if (Module<GameOnlineManager>.Instance != null)
            {
                int nServerId = Module<GameOnlineManager>.Instance.ServerManager.CurrentServer.ID;
                strServerId = nServerId.ToString();
            }
            Dictionary<String, System.String> param = new Dictionary<String, System.String>()
            {
                { "ver",ResourceMgr.Instance.GetCurrentResVersion.GetVersion()},
                { "sid",strServerId},
                { "p",RandomNumber}
            };
            string url = WelnoRio.DataToUrl(strUrl, param);
            var www = new WWW(url);
            yield return www;
            // Success needs a finished request, no error, and a parse that returns true; on any
            // failure bInitOK keeps its previous value and no callback fires.
            if (www.isDone && www.error == null && parseText(www.text))
            {
                bInitOK = true;
                if (onBulletinList != null)
                {
                    onBulletinList(_listBulletin);
                }
            }
            // Cleared after both success and failure so the next DownloadBulletinList can run.
            _downloading = false;
        }

        protected bool parseText(string wwwtext)
        {
            try
            {
                // An empty response makes this index throw, and the catch below turns that into
                // false, the same result as non-JSON text.
                if (wwwtext[0] != '{')
                {
                    //不是json格式
                    return false;
                }
                _listBulletin.Clear();
                JSONObject data = new JSONObject(wwwtext);
                // Expects actlist to be an array whose entries are themselves arrays, with the
                // name at index 0 and the URL at index 1; any other shape throws and is logged.
                JSONObject jsList = data.GetField("actlist");
                for (int i = 0; i < jsList.list.Count; i++)
                {
                    JSONObject arrayField = jsList.list[i] as JSONObject;

                    STBulletinList mInfo = new STBulletinList();
                    mInfo.bulletinName = (arrayField.list[0] as JSONObject).str;
                    mInfo.bulletinUrl = (arrayField.list[1] as JSONObject).str;
                    _listBulletin.Add(mInfo);
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("parseCurVerText Loading Err :" + e.Message);
                return false;
            }
            return true;
        }
        private void OnSceneLoaded(string sceneName)
        {
            if (bHasShown)
            {
                return;
            }
            if (!UrlMgr.Instance.CanShowActivityBulletin)
            {
                return;
            }
            string stateName = StateManager.Instance.CurrentStateName;

            // Only these two states qualify; other scenes leave the handler subscribed, so it is
            // tried again on the next load.
            if (stateName == "InMainCityState" || stateName == "DungeonState")
            {
                uint loginDay = 0;
                loginDay = Module<CharacterManager>.Instance.MasterPlayer().GetAttribute(CProto.CONSTANT.LIFEATT_SEVENDAY_COUNT);
                //七日签到功能已开启、登录不满7天且未领完7日签到奖励时，不显示公告
                if (!(Module<GameSettingModule.GameSettingModule>.Instance.OpenFunction[(int)GameSettingModule.FunctionOpenType.SevenDaysGift] != 0 && loginDay < 7 && !Module<SevenDaysGiftManager>.Instance.GiftGotten))
                {
                    UIBlock uiBlock = MainUI.Instance.GetUIBlock("ActivityBoardTextUI");
                    // Opens the board only if it is not already open.
                    if (uiBlock == null || !uiBlock.Opened)
                    {
                        MainUI.Instance.ShowUIBlock("ActivityBoardTextUI", true);
                    }
                }
                // Reached for either qualifying state whether or not the board opened, so the
                // bulletin is considered only once per module.
                SceneManager.Instance.SceneLoadedEvent -= OnSceneLoaded;
                bHasShown = true;
            }
        }

        /// <summary>
        /// 公告列表加载处理委托
        /// </summary>
        /// <param name="listBulletin"> 信息列表 </param>
        public delegate void OnBulletinList(List<STBulletinList> listBulletin);
    }
}
