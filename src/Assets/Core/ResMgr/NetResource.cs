/*
 * Holds a resource name, a version field and a dependency list; the constructor stores the name.
 */
using System.Collections.Generic;

namespace Assets.Core.ResMgr
{
    public class NetResource
    {
        protected int _ver;
        protected string _resName = string.Empty;
        List<NetResource> DependList = new List<NetResource>();

        public NetResource(string resName, int ver)
        {
            _resName = resName;
        }

    }
}
