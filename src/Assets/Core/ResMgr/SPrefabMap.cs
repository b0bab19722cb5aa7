/*
 * Pairs one resource name with a list of bundle names.
 */
namespace Assets.Core.ResMgr
{
    using System.Collections.Generic;

    public struct SPrefabMap
    {
        public string resName;
        public List<string> bundleNames;
    }
}
