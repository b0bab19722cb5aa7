/*
 * Gives TBSDK a TBFunction whose methods all do nothing: the U3dNd getters leave the passed
 * StringInfo as it was, and GetLoginStatus returns 0. With this implementation TBSDK's native
 * calls have no effect, and any callbacks must come from elsewhere.
 */
using UnityEngine;

namespace Assets.Core.PAL
{
    public class TBFunAndroid : TBFunction
    {
        public TBFunAndroid()
        {
        }
        public   void InitSDK(bool bDebug)
        {

        }

        public   void Login()
        {
        }

        public   void CheckUpdate()
        {
        }

        public   void EnterAccountList()
        {
        }

        public   void CustomRegist()
        {}

        public   void Logout()
        {   
        }

        public   void ShowPause()
        {
        }

        public   void U3dNdGetUin(ref StringInfo UinInfo)
        {   
        }

        public   void U3dNdGetNickname(ref StringInfo NickInfo)
        {   // no need to return, all are string parameters
        }

        public   void U3dNdGetSession(ref StringInfo sessionInfo)
        {   
        }

        public int GetLoginStatus()
        {
            return 0;
        }

        public void RestoreSIG()
        {
            return;
        }
     }

    }
