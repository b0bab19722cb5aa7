/*
 * Splits a login result of the form name;id;token into three trimmed parts.
 */
using System;
using UnityEngine;

namespace Assets.Core.PAL
{
    public class SINASDKMemberInfo
    {
        public string name;
        public string id;
        public string Token;

        public SINASDKMemberInfo(string result)
        {
            Debug.Log("UserInfo received");
            GetInfo(result);
        }

        private void GetInfo(string infoStr)
        {
            char[] split = { ';' };
            // Empty parts are removed before indexing, so "nick;;123;abc" still yields name nick,
            // id 123 and Token abc. Fewer than three non-empty parts throws
            // IndexOutOfRangeException.
            string[] strInfo = infoStr.Split(split,StringSplitOptions.RemoveEmptyEntries);
            name = strInfo[0].Trim();
            id = strInfo[1].Trim();
            Token = strInfo[2].Trim();
        }
    }
}
