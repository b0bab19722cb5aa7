/*
 * Owns the main city's player manager and interactive-unit manager as a singleton reached through
 * Core.Module. Its per-frame Update drives only the player manager. Dispose disposes both
 * managers, which removes the unit manager's network and scene handlers.
 */
using System;
namespace Assets.GameLogic.GameModules.MainCityModule
{
    /// <summary>
    /// 主城模块
    /// </summary>
    public class MainCityModule : IDisposable
    {
        /// <summary>
        /// The constructor is private, so code outside this class reaches the module only through
        /// this property.
        /// </summary>
        public static MainCityModule Instance { get { return Assets.Core.Module<MainCityModule>.Instance; } }
        private MainCityModule()
        {
        }
        public void Dispose()
        {
            _scenePlayerMgr.Dispose();
            _unitMgr.Dispose();
        }
        private ScenePlayerManager _scenePlayerMgr = new ScenePlayerManager();
        /// <summary>
        /// 角色管理
        /// </summary>
        public ScenePlayerManager PlayerMgr
        {
            get
            {
                return _scenePlayerMgr;
            }
            // Replacing the manager here does not dispose the old one, because Dispose only
            // handles whichever manager is held at that time.
            set
            {
                _scenePlayerMgr = value;
            }
        }
        private InteractiveUnitManager _unitMgr = new InteractiveUnitManager();
        /// <summary>
        /// 交互对象管理
        /// </summary>
        public InteractiveUnitManager InteractiveUnitMgr
        {
            get
            {
                return _unitMgr;
            }
            // Replacing the unit manager here leaves the old one's message and scene handlers
            // registered unless it is disposed separately.
            set
            {
                _unitMgr = value;
            }
        }

        /// <summary>
        /// 每帧更新
        /// </summary>
        public void Update()
        {
            // The interactive-unit manager has no per-frame work and is driven by events instead.
            _scenePlayerMgr.Update();
            
        }
    }
}
