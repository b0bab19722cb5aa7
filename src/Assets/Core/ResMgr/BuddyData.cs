/*
 * Built once as a singleton, it reads the RoleBaseParam table and skips role IDs up to 6. For
 * every remaining role it collects the bundles that the role's appearance prefab depends on,
 * storing them as the key set of _buddyBundle. The buddy and PVP load rules check bundles against
 * that set.
 */
using System.Collections.Generic;
using Assets.Core.DataManager;
using Assets.GameLogic.Data;

namespace Assets.Core.ResMgr
{
    public class BuddyData
    {
        public static BuddyData Instance = new BuddyData();

        /// <summary>
        /// Used as a set: only the keys matter, and each value is 1.
        /// </summary>
        public Dictionary<ResBundle, int> _buddyBundle = new Dictionary<ResBundle, int>();
        public BuddyData()
        {
            List<object> roleIdList = null;
            DataManager<RoleBaseParam> roleParam = new DataManager<RoleBaseParam>();
            roleParam.Load("Data/RoleBaseParam");
            List<string> buddyResNameList = new List<string>();
            roleParam.GetKeyList(ref roleIdList);
            if (null != roleIdList)
            {
                foreach (object roleObj in roleIdList)
                {
                    // The keys come back as objects, so each one is converted to short before the
                    // table is queried.
                    short roleId = System.Convert.ToInt16(roleObj);
                    RoleBaseParam role = roleParam.GetData(roleId) as RoleBaseParam;
                    if (null != role)
                    {
                        // 主角头像预先下载
                        if (role.ID <= 6)
                        {
                            continue;
                        }
                        CPrefab2BundleMap prefab2BundleMap = ResourceMgr.Instance.GetPrefabBundles(role.appearance);
                        if (null != prefab2BundleMap)
                        {
                            foreach (ResBundle bundle in prefab2BundleMap.bundles)
                            {
                                _buddyBundle[bundle] = 1;
                            }
                        }
                    }
                }
            }
        }
    }
}
