using System;
using System.Security.Cryptography;

namespace Assets.Core.Helper
{
    /// <summary>
    /// 记录游戏版本类
    /// 格式：主版本号.SDK版本号.协议版本号.构建版本号.渠道版本号
    /// </summary>
    public class ElbeRex
    {
        public string majorVer = "1";
        public string sdkVer = "0";
        public string protocolVer = "0";
        public string buildVer = "0";
        public string channelVer = "0";

        /// <summary>
        /// Input that does not split into exactly five parts keeps the defaults "1.0.0.0.0"; a null
        /// string throws.
        /// </summary>
        public ElbeRex(string ver)
        {
            string[] strlist = ver.Split(new char[] { '.' });
            if (strlist.Length == 5)
            {
                majorVer = strlist[0];
                sdkVer = strlist[1];
                protocolVer = strlist[2];
                buildVer = strlist[3];
                channelVer = strlist[4];
            }
        }

        public string GetVersion()
        {
            return majorVer + "." + sdkVer + "." + protocolVer + "." + buildVer + "." + channelVer;
        }

        /// <summary>
        /// Compares major versions as strings, so "10" sorts before "9"; sdk, build and channel
        /// parts are ignored.
        /// </summary>
        public int CompareTo(ElbeRex version)
        {
            // A null version counts as equal.
            if (version == null) return 0;

            int compRes = majorVer.CompareTo(version.majorVer);
            if (compRes != 0) return compRes;

            // If a protocol part is not an integer, the parse fails and the result stays 0, i.e.
            // equal.
            try
            {
                int iProtocolVerOwner = int.Parse(this.protocolVer);
                int iProtocolVerOther = int.Parse(version.protocolVer);

                if (iProtocolVerOwner > iProtocolVerOther)
                {
                    compRes = 1;
                }
                else if (iProtocolVerOwner < iProtocolVerOther)
                {
                    compRes = -1;
                }
                else
                {
                    compRes = 0;
                }
            }
            catch (Exception)
            {
            }

            if (compRes != 0) return compRes;

            return compRes;
        }

        /// <summary>
        /// Returns 0 when this build part is not an integer, e.g. "1.0.0.b.0" against any number.
        /// </summary>
        public int BuildVerCompareTo(int nBuildVerOther)
        {
            int iCompRes = 0;

            try
            {
                int iBuildVerOwner = int.Parse(this.buildVer);

                if (iBuildVerOwner > nBuildVerOther)
                {
                    iCompRes = 1;
                }
                else if (iBuildVerOwner < nBuildVerOther)
                {
                    iCompRes = -1;
                }
                else
                {
                    iCompRes = 0;
                }
            }
            catch (Exception)
            {
            }

            if (iCompRes != 0) return iCompRes;

            return iCompRes;
        }

        /// <summary>
        /// Numeric comparison, so build "10" is newer than "9"; a null version or a non-integer
        /// part gives 0.
        /// </summary>
        public int BuildVerCompareTo(ElbeRex version)
        {
            int iCompRes = 0;
            if (version == null)
            {
                return 0;
            }

            try
            {
                int iBuildVerOwner = int.Parse(this.buildVer);
                int iBuildVerOther = int.Parse(version.buildVer);

                if (iBuildVerOwner > iBuildVerOther)
                {
                    iCompRes = 1;
                }
                else if (iBuildVerOwner < iBuildVerOther)
                {
                    iCompRes = -1;
                }
                else
                {
                    iCompRes = 0;
                }
            }
            catch (Exception)
            {
            }

            if (iCompRes != 0) return iCompRes;

            return iCompRes;
        }
    }
}
