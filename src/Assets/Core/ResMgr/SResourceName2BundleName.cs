/*
 * Pairs a single resource name with a single bundle name.
 */
namespace Assets.Core.ResMgr
{
    public struct SResourceName2BundleName
    {
        public string resName;
        public string bundleName;
    }
}
