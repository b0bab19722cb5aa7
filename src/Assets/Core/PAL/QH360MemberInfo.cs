/*
 * Parses a JSON login result. The id, name, avatar and ticket strings under data are copied only
 * when the status field is "ok".
 */
using System;
using UnityEngine;

namespace Assets.Core.PAL
{
    public class QH360MemberInfo
    {
        public string id;
        public string name;
        public string avatar;
        public string ticket;

        public QH360MemberInfo(string result)
        {
            Debug.Log("UserInfo received");
            GetInfo(result);
        }

        private void GetInfo(string infoStr)
        {
            JSONObject jsonObject;
            //解析json格式数据
            jsonObject = new JSONObject(infoStr);
            string status = jsonObject.GetField("status").str;
            JSONObject data = jsonObject.GetField("data");
            // With a null or other status, all four fields stay null; QH360SDK then reads the
            // missing id as a failed login.
            if (status != null && status.Equals("ok"))
            {
                id = data.GetField("id").str;
                name = data.GetField("name").str;
                avatar = data.GetField("avatar").str;
                ticket = data.GetField("ticket").str;
            }
        }
    }
}
