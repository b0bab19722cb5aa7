/*
 * Holds no state, and both its constructor and Dispose do nothing, so creating or disposing it has
 * no effect.
 */
using System;
using Assets.Core;
using Assets.Core.Network;

namespace Assets.GameLogic.GameModules.SDKModule
{
    public class SDKManager : IDisposable
    {
        public SDKManager()
        {
            
        }

        public void Dispose()
        {
            
        }
    }
}
