/*
 * Builds and sends behavior reports as HTTP GET requests. Each post collects the quests whose
 * Accomplish value is 0 or 2 into an underscore-joined ID string. It adds the device identifier, a
 * step name and up to two arguments. WelnoRio.DataToUrl turns these into a URL, and a
 * UnityEngine.WWW request is started without waiting on it. CanSpy gates PostBehavior and
 * PostCompassBehavior; PostModalState sends without that check.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Runtime.InteropServices;      
using Assets.GameLogic.GameModules.QuestModule;
using Assets.Core.ResMgr;
using Assets.GameLogic.GameModules.Worldmap;

namespace Assets.Core.Helper
{
    class SpyBehavior
    {
        /// <summary>
        /// Time.time recorded when PostBehavior reports the LoadingBegin step.
        /// </summary>
        public static float fBeginLoadTime;

        public static string DRAVEVANSpyBehaviorURL = "http://203.0.113.10/hehavior.html";
        /// <summary>
        /// Returns true only when UrlMgr's strSpyBehavior equals "1" and world map scene 20004 is
        /// not open. If the world map module or that scene is missing, the string check alone
        /// decides.
        /// </summary>
        public static bool CanSpy()
        {
            bool bCanSpy = false;
            if (Assets.Core.ResMgr.UrlMgr.Instance.strSpyBehavior == "1")
            {
                bCanSpy = true;
            }
			Assets.GameLogic.GameModules.Worldmap.WorldmapModule worldmapModule = Module<WorldmapModule>.Instance;
            if (bCanSpy && worldmapModule != null)
            {
                Assets.GameLogic.GameModules.Worldmap.SceneMap sceneMap = worldmapModule.GetSceneMap(20004);
                if (sceneMap != null && sceneMap.Open == true)
                {
                    bCanSpy = false;
                }
            }

            return bCanSpy;
        }

        public static void PostBehavior(string strStep, string arg1 = "", string arg2 = "")
        {
            if (CanSpy() == false)
            {
                return;
            }
            // Null arguments become empty strings so every query key has a value.
            if (arg1 == null)
            {
                arg1 = string.Empty;
            }
            if (arg2 == null)
            {
                arg2 = string.Empty;
            }
            if (strStep == "LoadingBegin")
            {
                fBeginLoadTime = UnityEngine.Time.time;
            }

            // Each matching quest ID is appended with a leading underscore in list order, so
            // quests 3 and 17 give "_3_17". An absent module or manager leaves the string empty.
            string strQuests = string.Empty;
            var questModule = Module<QuestModule>.Instance;
            
            if (questModule != null)
            {
                var mgr = questModule.QuestMgr;
                if (mgr != null)
                {
                    List<Quest> accquires = new List<Quest>();
                    mgr.getQuestList(ref accquires, false);

                    foreach (Quest q in accquires)
                    {
                        if (q.Accomplish == 2 || q.Accomplish == 0)
                        {
                            if (q.QuestDataObject != null)
                            {
                                strQuests += "_";
                                strQuests += q.QuestDataObject.ID.ToString();
                            }
                        }
                    }
                }                  
            }

            Dictionary<string, string> parms = new Dictionary<string, string> {
			{ "uuid", WelnoRio.deviceUniqueIdentifier },
			{ "step", strStep},
            { "a1", arg1 },
            { "a2", arg2 },
			{ "qst", strQuests }
			
    	    };
            // The WWW request starts when it is constructed; its result is never read, so the send
            // does not wait for a reply.
            string url = WelnoRio.DataToUrl(DRAVEVANSpyBehaviorURL, parms);
            UnityEngine.Debug.Log("DRAVEVANSpyBehaviorURL: " + url);
            var request = new UnityEngine.WWW(url);  
            
        }

        /// <summary>
        /// Posts a fixed compass step only if the scan of quests with Accomplish 0 or 2 reaches ID
        /// 2, 21 or 41. The loop breaks on that match, so qst holds the IDs up to and including it.
        /// </summary>
        public static void PostCompassBehavior()
        {
            if (CanSpy() == false)
            {
                return;
            }

            string strStep = "compass";
            bool bCanPost = false;

            string strQuests = string.Empty;
            var questModule = Module<QuestModule>.Instance;

            if (questModule != null)
            {
                var mgr = questModule.QuestMgr;
                if (mgr != null)
                {
                    List<Quest> accquires = new List<Quest>();
                    mgr.getQuestList(ref accquires, false);

                    foreach (Quest q in accquires)
                    {
                        if (q.Accomplish == 2 || q.Accomplish == 0)
                        {
                            if (q.QuestDataObject != null)
                            {
                                strQuests += "_";
                                strQuests += q.QuestDataObject.ID.ToString();

                                if ( q.QuestDataObject.ID == 2 || q.QuestDataObject.ID == 21 || q.QuestDataObject.ID == 41 )
                                {
                                    bCanPost = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // With no matching quest, nothing is sent.
            if (bCanPost)
            {
                Dictionary<string, string> parms = new Dictionary<string, string> {
                    { "uuid", WelnoRio.deviceUniqueIdentifier },
                    { "step", strStep},
                    { "a1", string.Empty },
                    { "a2", string.Empty },
                    { "qst", strQuests }
			
	                };
                string url = WelnoRio.DataToUrl(DRAVEVANSpyBehaviorURL, parms);
                UnityEngine.Debug.Log("DRAVEVANSpyBehaviorURL: " + url);
                var request = new UnityEngine.WWW(url);
            }

        }

        /// <summary>
        /// Reports a modal timeout with the command number as a1. Unlike the other posts, it skips
        /// CanSpy and sends no a2 key.
        /// </summary>
        public static void PostModalState(int nCmd)
        {
         
            string strQuests = string.Empty;
            var questModule = Module<QuestModule>.Instance;

            if (questModule != null)
            {
                var mgr = questModule.QuestMgr;
                if (mgr != null)
                {
                    List<Quest> accquires = new List<Quest>();
                    mgr.getQuestList(ref accquires, false);

                    foreach (Quest q in accquires)
                    {
                        if (q.Accomplish == 2 || q.Accomplish == 0)
                        {
                            if (q.QuestDataObject != null)
                            {
                                strQuests += "_";
                                strQuests += q.QuestDataObject.ID.ToString();
                            }
                        }
                    }
                }
            }

            Dictionary<string, string> parms = new Dictionary<string, string> {
                { "uuid", WelnoRio.deviceUniqueIdentifier },
                { "step", "modaltimeout"},
                { "a1", nCmd.ToString() },
                { "qst", strQuests }

	            };
            string url = WelnoRio.DataToUrl(DRAVEVANSpyBehaviorURL, parms);
            UnityEngine.Debug.Log("DRAVEVANSpyBehaviorURL: " + url);
            var request = new UnityEngine.WWW(url);
        }
        
    }
}
