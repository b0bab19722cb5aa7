/*
 * Holds a list of bundle names; the list is null until assigned.
 */
namespace Assets.Core.ResMgr
{
    using System.Collections.Generic;

    public struct SDungeonMonMap
    {
        public List<string> bundleNames;
    }
}
