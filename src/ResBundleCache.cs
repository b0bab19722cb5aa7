/*
 * Keeps loaded bundles across a reset so they can be reused instead of loaded again. StoreBundles
 * keeps only the bundles that are OK and unloads the rest. CreateBundle hands out a stored bundle
 * when its name, version data and local flag all match; otherwise it unloads the stale one and
 * builds a new bundle with the default UrlMgr. UnloadResetBundle unloads whatever was never
 * reused.
 */
using System.Collections.Generic;
using Assets.Core.ResMgr;

public class ResBundleCache
{
    
    private Dictionary<string, ResBundle> _BundleName2Bundle = new Dictionary<string, ResBundle>();

    public ResBundleCache()
    {

    }

    public static ResBundleCache Instance = new ResBundleCache();

    public void StoreBundles(Dictionary<string, ResBundle> BundleName2Bundle)
    {
        // Clearing drops earlier entries without unloading them.
        _BundleName2Bundle.Clear();
        foreach (var group in BundleName2Bundle)
        {
            if (!group.Value.OK)
            {
                group.Value.Unload();
                continue;
            }
            _BundleName2Bundle[group.Key] = group.Value;
        }
    }

    public ResBundle CreateBundle(SBundleVersion bundleData, bool local)
    {
        ResBundle bundle = null;
        ResBundle cachedBundle = null;
        if (_BundleName2Bundle.TryGetValue(bundleData.bundleName, out cachedBundle) &&
            bundleData.EqualAnother(cachedBundle._bundleVerData) && local == cachedBundle.Local)
        {
            bundle = cachedBundle;
            // Removed on reuse, so a stored bundle is handed out at most once.
            _BundleName2Bundle.Remove(bundleData.bundleName);
        }
        if (null == bundle)
        {
            if (null != cachedBundle)
            {
                cachedBundle.Unload();
            }
            bundle = new ResBundle(bundleData, local);
        }
        return bundle;
    }

    public void UnloadResetBundle()
    {
        foreach (var group in _BundleName2Bundle)
        {
            group.Value.Unload();
        }
        _BundleName2Bundle.Clear();
    }
}

public class ResNameHasRegExp2Bundle
{
    public string strName;
    public ResBundle bundle;
}
