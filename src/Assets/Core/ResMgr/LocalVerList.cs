/*
 * Reads the version list shipped with the app from the "ver" text resource and turns its JSON into
 * bundle records and resource-to-bundle mappings. Init loads the resource and passes its text to
 * LoadVerList. LoadVerList fills _bundlesVer and _resName2Bundle, sets the static version and
 * option flags, then resolves each bundle's dependency ids into names. Both Lookup methods scan
 * _bundlesVer in order and return the first record with the id.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using Assets.Core.Helper;

namespace Assets.Core.ResMgr
{
    public class LocalVerList
    {
        /// <summary>
        /// These are static, so the last parse by any instance sets them for the whole program; low
        /// and simplified keep their defaults when the JSON omits them.
        /// </summary>
        static public bool _useLowRes = false;
        static public bool _useSimplified = true;
        static public ElbeRex _ver = new ElbeRex(string.Empty);

        public List<SBundleVersion> _bundlesVer = new List<SBundleVersion>();  //all recorde of bundles
        public List<SResourceName2BundleName> _resName2Bundle = new List<SResourceName2BundleName>(); //all recorde of resources

        public LocalVerList()
        {
        }

        public void Init()
        {
            // A missing resource is ignored and the lists stay empty; the bool result of
            // LoadVerList is also discarded.
            TextAsset result = Resources.Load("ver") as TextAsset;
            if (result != null)
            {
                string strContent = result.ToString();
                LoadVerList(strContent);
            }
        }

        public SBundleVersion LookupBundleById(int id)
        {
            foreach (SBundleVersion bundle in _bundlesVer)
            {
                if (bundle.id == id)
                    return bundle;
            }

            return null;
        }


        private string LookupBundleNameById(int id)
        {
            foreach (SBundleVersion bundle in _bundlesVer)
            {
                if (bundle.id == id)
                    return bundle.bundleName;
            }

            return string.Empty;
        }

        /// <summary>
        /// Each entry of "bundles" is an array of name, id, version, streamed flag and dependency
        /// id list, in that order. An exception anywhere logs a warning and returns false. The
        /// entries added before it stay in the lists, and dependency names are not resolved.
        /// </summary>
        private bool LoadVerList(string strContent)
        {
            try
            {
                JSONObject result = new JSONObject(strContent);
                _ver = new ElbeRex(result.GetField("ver").str);
                if (result.HasField("low"))
                {
                    // Only the exact string "1" turns a flag on; any other value turns it off.
                    _useLowRes = result.GetField("low").str == "1";
                }
                if (result.HasField("simplified"))
                {
                    _useSimplified = result.GetField("simplified").str == "1";
                }

                JSONObject bundles = result.GetField("bundles");
                for (int i = 0; i < bundles.list.Count; ++i)
                {
                    JSONObject bundle = bundles.list[i] as JSONObject;
                    SBundleVersion bd = new SBundleVersion();

                    bd.bundleName = (bundle.list[0] as JSONObject).str;
                    bd.id = (int)(bundle.list[1] as JSONObject).n;
                    bd.ver = (int)(bundle.list[2] as JSONObject).n;
                    bd.streamed = (int)(bundle.list[3] as JSONObject).n;
                    ArrayList arr_depends = (bundle.list[4] as JSONObject).list;
                    for (int k = 0; k < arr_depends.Count; k++)
                    {
                        bd.depends_id.Add((int)(arr_depends[k] as JSONObject).n);
                    }

                    _bundlesVer.Add(bd);
                }
                JSONObject map = result.GetField("map");
                // The map section is optional; a resource whose bundle id matches no bundle is
                // still added, with an empty bundle name.
                if (null != map)
                {
                    for (int j = 0; j < map.list.Count; ++j)
                    {
                        JSONObject resBundle = map.list[j] as JSONObject;
                        SResourceName2BundleName bk = new SResourceName2BundleName();
                        bk.resName = (resBundle.list[0] as JSONObject).str;
                        int id = (int)(resBundle.list[1] as JSONObject).n;
                        bk.bundleName = LookupBundleNameById(id);
                        _resName2Bundle.Add(bk);
                    }
                }

            }
            catch (System.Exception e)
            {
                Debug.LogWarning("LocalVerList Loading Err :" + e.Message);
                return false;
            }

            // Runs only after every bundle has been parsed, because a dependency may refer to a
            // bundle listed later; ids with no matching bundle are skipped.
            foreach (SBundleVersion bd in _bundlesVer)
            {
                foreach (int id in bd.depends_id)
                {
                    SBundleVersion b = LookupBundleById(id);
                    if (b != null)
                    {
                        bd.depends_name.Add(b.bundleName);
                    }
                }
            }
            return true;
        }
    }
}
