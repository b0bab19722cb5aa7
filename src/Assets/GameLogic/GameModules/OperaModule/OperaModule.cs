/*
 * Owns a single OperaManager, exposed through operaMgr, and forwards each Update call to the
 * manager's update.
 */
using System;
using Assets.Core;

namespace Assets.GameLogic.GameModules.OperaModule
{
    class OperaModule : IDisposable 
    {
        OperaManager _operaMgr = new OperaManager();
        public OperaModule()
        {
            
        }

        public OperaManager operaMgr
        {
            get { return _operaMgr; }
        }

        #region IModule 成员

        public void Dispose()
        {
        }

        public void Update()
        {
            _operaMgr.update();
        }
        #endregion
    }
}
