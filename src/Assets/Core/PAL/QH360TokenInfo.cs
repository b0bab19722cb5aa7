/*
 * Parses a JSON token result. The access token, expiry, scope and refresh token under data are
 * copied only when status is "ok"; otherwise the strings stay null and expiresIn stays 0.
 */
using System;
using UnityEngine;

namespace Assets.Core.PAL
{
    public class QH360TokenInfo
    {
        public string accessToken;
        public long expiresIn; //过期时间戳，与当前时间的时间差，以秒为单位
        public string scope;
        public string refreshToken;

        public QH360TokenInfo(string result)
        {
            GetToken(result);
            Debug.Log("TokenInfo received");
        }

        private void GetToken(string tokeStr)
        {
            JSONObject jsonObject;
            //解析json格式数据
            jsonObject = new JSONObject(tokeStr);
            string status = jsonObject.GetField("status").str;
            JSONObject data = jsonObject.GetField("data");
            if (status != null && status.Equals("ok"))
            {
                accessToken = data.GetField("access_token").str;
                // The numeric field is cast to long, which drops any fraction: 7200.9 becomes
                // 7200.
                expiresIn = (long)data.GetField("expires_in").n;
                scope = data.GetField("scope").str;
                refreshToken = data.GetField("refresh_token").str;
            }
        }
    }
}
