/*
 * Keeps a table of the main city's interactive units keyed by UnitID and passes server quest-state
 * updates on to them. The constructor registers a handler for message 14511 on the main connection
 * and subscribes to scene loading, and Dispose removes both. When the city map scene finishes
 * loading, a 14511 request is sent with m_Entered set to 1. Each 14511 reply is decoded and
 * forwarded to the unit named by its building field, but only if that unit is an InteractiveNPC.
 * Units add themselves through AddUnit, and Clear empties the table without touching the handlers.
 */
using System;
using System.Collections.Generic;
namespace Assets.GameLogic.GameModules.MainCityModule
{
    /// <summary>
    /// 场景中的交互对象管理器
    /// </summary>
    public class InteractiveUnitManager : IDisposable
    {
        /// <summary>
        /// 保持AirShip塔的ID，避免每次都做字符串比较
        /// </summary>
        private int _airShip;
        /// <summary>
        /// Held in a field so Dispose can remove the same handler instance that was added to
        /// SceneLoadedEvent.
        /// </summary>
        private Core.SceneManager.SceneLoadedEventHandler _sceneLoadedEventHandler;

        public InteractiveUnitManager()
        {
            // A reply whose building has no unit in the table yet is ignored by the lookup in
            // updateQuestStatebyServer.
            GameModules.GameOnlineModule.GameOnlineManager.MainConnection.RegisterMsg(14511, new Core.Network.PkgMsgEventHandler(updateQuestStatebyServer));
            _sceneLoadedEventHandler = new Core.SceneManager.SceneLoadedEventHandler(this.OnSceneLoaded);
            Core.SceneManager.Instance.SceneLoadedEvent += _sceneLoadedEventHandler;
        }

        public void Dispose()
        {
            Core.SceneManager.Instance.SceneLoadedEvent -= _sceneLoadedEventHandler;
            GameModules.GameOnlineModule.GameOnlineManager.MainConnection.UnregisterMsg(14511, new Core.Network.PkgMsgEventHandler(updateQuestStatebyServer));
        }

        public void Clear()
        {
            // Only the unit table is emptied. The message and scene handlers stay registered and
            // the AirShip id is kept, so AirShipTower yields null until a unit with that id is
            // added again.
            _unitDict.Clear();
        }

        /// <summary>
        /// AirShip塔的ID
        /// </summary>
        public int AirShip
        {
            set
            {
                // Only the id is stored, and the unit itself is looked up again on each read of
                // AirShipTower.
                _airShip = value;
            }
        }
        /// <summary>
        /// 获取AirShip塔对象
        /// </summary>
        public InteractiveUnit AirShipTower
        {
            get
            {
                // Returns null when no unit with the stored id is registered. Before any set, the
                // id is 0.
                return this.GetUnit(_airShip);
            }
        }

        private Dictionary<int, InteractiveUnit> _unitDict = new Dictionary<int, InteractiveUnit>();
        /// <summary>
        /// 获得主城中的交互对象
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public InteractiveUnit GetUnit(int id)
        {
            // A missing id gives null rather than an exception, so callers must check the result.
            if (_unitDict.ContainsKey(id)) {
                return _unitDict[id];
            }
            return null;
        }

        /// <summary>
        /// 添加交互对象到管理器
        /// </summary>
        /// <param name="unit"></param>
        public void AddUnit(InteractiveUnit unit)
        {
            // Indexer assignment means a second unit with the same UnitID replaces the first
            // instead of throwing.
            _unitDict[unit.UnitID] = unit;
        }

        public void updateQuestStatebyServer(ref byte[] data, int msgLen)
        {
            CProto.CMD_UPDATE_QUEST_STATESC msg = new CProto.CMD_UPDATE_QUEST_STATESC();
            // Decodes from offset 0 up to msgLen bytes of the received buffer.
            msg.Decode(ref data, 0, msgLen);
            if (_unitDict.ContainsKey((int)msg.m_Building))
            {
                var npc = _unitDict[(int)msg.m_Building];
                // Units that are not InteractiveNPC ignore quest-state updates.
                var init = npc as InteractiveNPC;
                if (init != null)
                {
                    // m_ShowState is cast directly to _HouseState, so the server's numbering has
                    // to match that enum.
                    init.updateQuestState((QuestModule._HouseState)msg.m_ShowState);
                }
            }
        }



        /// <summary>
        /// 更新新手向导人家是否有任务
        /// </summary>
        public void updateQuestState()
        {
            // Drama 1000 is loaded and shown only while both the submitted and accepted quest
            // counts are zero.
            if (Core.Module<QuestModule.QuestModule>.Instance.QuestMgr.submittedCount == 0 && Core.Module<QuestModule.QuestModule>.Instance.QuestMgr.acceptQuestCount == 0)
            {
                OperaModule.OperaManager operaMgr = Core.Module<OperaModule.OperaModule>.Instance.operaMgr;
                operaMgr.loadDrama(1000);
                operaMgr.showDrama();
            }
        }


        private void OnSceneLoaded(string sceneName)
        {
            // Only the city map scene triggers the request, and any other scene load is ignored.
            if (sceneName == Assets.GameLogic.GameModules.Worldmap.SceneMap.CityMapPrefix)
            {
                CProto.CMD_UPDATE_QUEST_STATECS msg = new CProto.CMD_UPDATE_QUEST_STATECS();
                // The request uses command 14511, the same number the constructor listens on for
                // the reply.
                msg.Cmd = 14511;
                msg.m_Entered = 1;     //1进入主城 2 进入副本
                GameModules.GameOnlineModule.GameOnlineManager.MainConnection.SendMsg(msg);
            }
        }
    }
}
