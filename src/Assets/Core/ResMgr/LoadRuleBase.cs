/*
 * Filter rule for one bundle that returns a bool and may edit the download dictionary passed by
 * ref.
 */
namespace Assets.Core.ResMgr
{
    using System.Collections.Generic;

    public interface LoadRuleBase
    {
        bool DoFilter(ResBundle inGameBundle, ref Dictionary<ResBundle, bool> prepareDownList);
    }
}
