/*
 * Keeps the other players of the main city scene. Server role lists fill a pending pool, and
 * Update drains it one step every half second, creating, swapping or trimming player objects under
 * the scene root. Visible players form a prefix of the tracked list whose length is
 * _showPlayerCount, capped by MaxShowPlayerCount. Extra players are created invisible, and the
 * whole list is capped at _maxScenePlayerCount. A city scene load places the master player and
 * requests a fresh list, while UI pop events and ShowPlayers hide or show every tracked player and
 * pause the updates while hidden.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Assets.Core;
using Assets.Core.Helper;
using Assets.Core.Network;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.Worldmap;
using CProto;

namespace Assets.GameLogic.GameModules.MainCityModule
{
    /// <summary>
    /// Dispose drops the scene-load subscription, the UI pop subscription and both message
    /// handlers.
    /// </summary>
    public class ScenePlayerManager : IDisposable
    {
        /// <summary>
        /// Rects lie in the ground plane: x spans world X and y spans world Z. An empty list makes
        /// random positions fall back to the origin.
        /// </summary>
        public List<UnityEngine.Rect> PlayerSpawnRegions = new List<UnityEngine.Rect>();        			// 带出现区域的Scene自己设置，UnitUI那边检测地表可用地点
        private Transform _playerSceneRoot;																		// 自己角色的根节点
        private List<UnityEngine.GameObject> _scenePlayers = new List<UnityEngine.GameObject>();
        private MainUI.PopedUI _popedUIEvent;																	// 界面弹出和关闭隐藏玩家
        private bool _playerVisiable = true;
        private float _fakeMoveTimer = 0;

        // 服务器返回玩家
        private List<SimpleRoleBase> _rawPlayerPool = new List<SimpleRoleBase>();								// 等待创建的玩家
        private uint _masterRoleID = 0;      																	// 自己的角色ID

        /// <summary>
        /// Cap on tracked players and the count asked of the server: 60, or 50 on the older iOS
        /// models listed in the constructor.
        /// </summary>
        private int _maxScenePlayerCount = 0;																	// ios机型写死
        /// <summary>
        /// Read from PlayerPrefs key MaxScenePlayerCount with default 15. A change through
        /// MaxShowPlayerCount takes effect gradually, one UpdateRole step at a time.
        /// </summary>
        private int _maxShowPlayerCount = 0;																	// 可见玩家保存于ScenePlayerMgr，PlayerPreferences/MaxScenePlayerCount为准
        /// <summary>
        /// Number of visible players, which occupy indices 0 to _showPlayerCount-1 of
        /// _scenePlayers.
        /// </summary>
        private int _showPlayerCount = 0;																		// 可见玩家计数

        private Vector3 _spawnPoint = new Vector3(0.0f, 0f, 0f);
        /// <summary>
        /// Once the master has spawned, its last position wins over any stored spawn point.
        /// </summary>
        public Vector3 MasterSpawnPoint { 
            get { return Module<CharacterManager>.Instance.MasterSpawned ? Module<CharacterManager>.Instance.LastMasterPos : _spawnPoint; }
            set { _spawnPoint = value; }
        }

        private SceneManager.SceneLoadedEventHandler _sceneLoadedEventHandler;
        /// <summary>
        /// Countdown in seconds to the next UpdateRole step; it starts at zero, so the first
        /// visible Update runs one at once.
        /// </summary>
        private float _updateRoleTime = 0.0f;

        public ScenePlayerManager()
        {
            _sceneLoadedEventHandler = new SceneManager.SceneLoadedEventHandler(OnSceneLoaded);
            SceneManager.Instance.SceneLoadedEvent += _sceneLoadedEventHandler;
            // 12020 answers RequestScenePlayers with a full list, and 12021 adds one role. Dispose
            // unregisters the same pairs.
            GameOnlineManager.MainConnection.RegisterMsg(12020, OnRoleList);
            GameOnlineManager.MainConnection.RegisterMsg(12021, OnPlayerIn);
            _maxScenePlayerCount = 60;
            if (WelnoRio.strModel == "iPod Touch 3G" || WelnoRio.strModel == "iPod Touch 4G" || WelnoRio.strModel == "iPad 1" || WelnoRio.strModel == "iPhone 3GS" || WelnoRio.strModel == "iPhone 4") _maxScenePlayerCount = 50;
            _maxShowPlayerCount = PlayerPrefs.GetInt("MaxScenePlayerCount", 15);
            _showPlayerCount = 0;
            
        }

        public Transform PlayerSceneRoot
        {
            get { return _playerSceneRoot; }
            // The value must not be null, as its gameObject is read. The null check on
            // _popedUIEvent keeps repeated assignments from subscribing twice.
            set
            {
                _playerSceneRoot = value;
                WelnoRio.SetLayer(_playerSceneRoot.gameObject, LayerMask.NameToLayer("Role"));
                if (_popedUIEvent == null)
                {
                    _popedUIEvent = OnUIPoped;
                    MainUI.Instance.PopedUIEvent += _popedUIEvent;
                }
            }
        }

        public void Dispose()
        {
            _rawPlayerPool.Clear();
            _scenePlayers.Clear();
            if (MainUI.Instance != null && _popedUIEvent != null)
            {
                MainUI.Instance.PopedUIEvent -= _popedUIEvent;
                _popedUIEvent = null;
            }
            SceneManager.Instance.SceneLoadedEvent -= _sceneLoadedEventHandler;
            GameOnlineManager.MainConnection.UnregisterMsg(12020, OnRoleList);
            GameOnlineManager.MainConnection.UnregisterMsg(12021, OnPlayerIn);
        }

        // 界面隐藏玩家
        private void OnUIPoped(bool poped)
        {
            // Acts only on a change: a pop while visible hides players, and a close while hidden
            // shows them. Other combinations are ignored.
            if (_playerVisiable == poped)
            {
                ShowPlayers(!poped);
            }
        }
        // 显示/隐藏当前场景玩家
        public void ShowPlayers(bool show)
        {
            // Hiding also halts the spawning and random moves in Update, which run only while
            // visible.
            _playerVisiable = show;
            foreach (GameObject pl in _scenePlayers)
            {
                SimplePlayer p = pl.GetComponent<SimplePlayer>();
                if (p) p.SendAwayPlayer(_playerVisiable);
            }
        }

        // 请求列表
        private void RequestScenePlayers()
        {
            CProto.CMD_ROLELISTUPDATECS info = new CProto.CMD_ROLELISTUPDATECS();
            // Truncated to a byte, which holds 60 or 50; a zero count sends nothing.
            info.m_cNum = (byte)_maxScenePlayerCount;
            info.Cmd = 12020;
            if (info.m_cNum > 0) GameOnlineManager.MainConnection.SendMsg(info);
        }

        public int MaxShowPlayerCount { get { return _maxShowPlayerCount; } set { _maxShowPlayerCount = value; } }

        public void OnRoleList(ref byte[] data, int msgLen)
        {
            CProto.CMD_ROLELISTUPDATESC info = new CProto.CMD_ROLELISTUPDATESC();
            info.Decode(ref data, 0, msgLen);
            // A full list replaces the pool and resets tracking, counters and the move timer, so
            // UpdateRole rebuilds the tracked set from the new pool.
            _rawPlayerPool.Clear();
            if (info.m_stRoleList.Length > 0) _rawPlayerPool.AddRange(info.m_stRoleList);
            _scenePlayers.Clear();
            _showPlayerCount = 0;
            _fakeMoveTimer = 0;
        }
        public void OnPlayerIn(ref byte[] data, int msgLen)
        {
            CProto.CMD_ROLEUPATESC info = new CProto.CMD_ROLEUPATESC();
            info.Decode(ref data, 0, msgLen);
            // Joining roles wait in the pool. UpdateRole takes from the end, so the latest arrival
            // is created first.
            _rawPlayerPool.Add(info.m_stRole);
        }

        // 获取玩家
        public GameObject GetPlayerByUID(uint uid)
        {
            // Linear scan that returns null when no tracked player has that game UID.
            foreach (GameObject p in _scenePlayers)
            {
                SimplePlayer player = p.GetComponent<SimplePlayer>();
                if (player.RoleDynamicInfo.m_dwGameUID == uid) return p;
            }
            return null;
        }

        /// <summary>
        /// Does at most one step per call, in priority order: promote, demote, trim, then spawn.
        /// Example: with the limit lowered from 15 to 10 while 15 are shown, five calls (2.5 s of
        /// Update) rebuild entries 14 down to 10 as invisible.
        /// </summary>
        protected void UpdateRole()
        {
            // Promote: the first hidden entry is rebuilt visible at the same spot, and the visible
            // prefix grows by one.
            if (_showPlayerCount < _maxShowPlayerCount && _showPlayerCount < _scenePlayers.Count)
            {
                GameObject go = _scenePlayers[_showPlayerCount];
                SimplePlayer simplePlayer = go.GetComponent<SimplePlayer>();
                SimpleRoleBase rolebase = simplePlayer.RoleDynamicInfo;
                GameObject player = CreatePlayer(rolebase, false);
                // CreatePlayer placed the new object randomly, so the old position is copied over
                // before the old object is destroyed.
                if (player != null) { player.transform.position = go.transform.position; _scenePlayers[_showPlayerCount++] = player; }
                UnityEngine.Object.Destroy(go);
            }
            else if (_showPlayerCount > _maxShowPlayerCount && _showPlayerCount <= _scenePlayers.Count)
            {
                GameObject go = _scenePlayers[_showPlayerCount - 1];
                SimplePlayer simplePlayer = go.GetComponent<SimplePlayer>();
                SimpleRoleBase rolebase = simplePlayer.RoleDynamicInfo;
                GameObject player = CreatePlayer(rolebase, true);
                if (player != null) { player.transform.position = go.transform.position; _scenePlayers[(_showPlayerCount--) - 1] = player; }
                UnityEngine.Object.Destroy(go);
            }
            else if (_maxScenePlayerCount < _scenePlayers.Count)
            {
                GameObject go = _scenePlayers[0];
                if (go != null) UnityEngine.Object.Destroy(go);
                _scenePlayers.RemoveAt(0);
                if (_showPlayerCount > 0) --_showPlayerCount;
            }
            else if (_rawPlayerPool.Count > 0)
            {
                // Spawn: pops the newest pooled role and skips the one whose UID matches the
                // master player.
                SimpleRoleBase basedata = _rawPlayerPool[_rawPlayerPool.Count - 1];
                _rawPlayerPool.RemoveAt(_rawPlayerPool.Count - 1);
                Player master = Module<CharacterManager>.Instance.MasterPlayer();
                if (basedata.m_dwGameUID != master.RoleDynamicInfo.m_dwGameUID)
                {
                    // True means the visible quota is full, and it is passed as the invisible
                    // flag, so overflow players join hidden at the end of the list.
                    bool showPlayer = _showPlayerCount >= _maxShowPlayerCount;
                    GameObject player = CreatePlayer(basedata, showPlayer);
                    if (player != null)
                    {
                        if (!showPlayer) ++_showPlayerCount;
                        SimplePlayer simplePlayer = player.GetComponent<SimplePlayer>();
                        // A player spawned while everyone is hidden gets the same hidden state.
                        if (!_playerVisiable) simplePlayer.SendAwayPlayer(_playerVisiable);
                        _scenePlayers.Add(player);
                    }
                }
            }            
        }
        public void Update()
        {
            if (_playerVisiable)
            {
                if (_updateRoleTime > 0.0f) _updateRoleTime -= Time.deltaTime;
                if (_updateRoleTime <= 0.0f)
                {
                    UpdateRole();
                    // Fixed half-second spacing between steps.
                    _updateRoleTime = 0.5f;
                }
                _fakeMoveTimer += Time.deltaTime;
                if (_fakeMoveTimer > 2.0f)
                {
                    // Walks up to count/10+1 random players per burst. With 25 players p is 3.5,
                    // so 0 to 3 walks start every 2 seconds.
                    float p = _scenePlayers.Count / 10.0f + 1.0f;
                    int num = (int)(UnityEngine.Random.Range(0.0f, p));
                    for (int i = 0; i < num; ++i) RandomMove();
                    _fakeMoveTimer = 0f;
                }
            }
        }

        private void RandomMove()
        {

            if (_scenePlayers.Count > 0)
            {
                // Picks any tracked player; one without a NavMotionControler is left where it is.
                int idx = UnityEngine.Random.Range(0, _scenePlayers.Count);
                GameObject go = _scenePlayers[idx];
                Transform appearance = go.transform.FindChild("Appearance");
                NavMotionControler controler = go.GetComponent<NavMotionControler>();
                if (controler != null)
                {
                    UnityEngine.Vector3 pos = RandomPlayerPosition();
                    controler.WalkTo(pos);

                }

                
            }
        }

        public UnityEngine.Vector3 RandomPlayerPosition()
        {
            if (PlayerSpawnRegions.Count <= 0) return UnityEngine.Vector3.zero;
            // Up to five tries. Each picks a random region and a random point in it and keeps the
            // first point HitCityGround accepts; if none is accepted, the origin is returned.
            for (int i=0; i<5; ++i)
            {
                int idx = UnityEngine.Random.Range(0, PlayerSpawnRegions.Count);
                Rect rect = PlayerSpawnRegions[idx];
                UnityEngine.Vector3 pos = new Vector3(UnityEngine.Random.Range(rect.xMin, rect.xMax), 0.0f, UnityEngine.Random.Range(rect.yMin, rect.yMax));
                if (MainCityInputController.HitCityGround(ref pos)) return pos;
            }
            return UnityEngine.Vector3.zero;
        }

        private void OnSceneLoaded(string sceneName)
        {
            // Only the city map scene triggers this. The master is reparented under the scene root
            // and placed at the ground-adjusted spawn point before the list is requested.
            if (sceneName == SceneMap.CityMapPrefix)
            {
                Player master = Module<CharacterManager>.Instance.MasterPlayer();
                if (master)
                {
                    UnityEngine.Vector3 pos = MasterSpawnPoint;
                    MainCityInputController.HitCityGround(ref pos);
                    master.MoveBackToScene(_playerSceneRoot, Vector3.zero);
                    master.transform.position = pos;
                }
                RequestScenePlayers();
            }
        }
        protected GameObject CreatePlayer(SimpleRoleBase roleInfo, bool invisible)
        {
            GameObject go = null;

            // Without a scene root nothing is created and null is returned, which UpdateRole
            // treats as a skipped spawn.
            if (_playerSceneRoot != null)
            {

                go = Module<CharacterManager>.Instance.CreatePlayer(roleInfo, invisible, false);
                go.transform.parent = _playerSceneRoot;
                WelnoRio.SetLayer(go, _playerSceneRoot.gameObject.layer);
                go.transform.position = RandomPlayerPosition();
                // Random yaw between 0 and 360 degrees.
                go.transform.rotation = UnityEngine.Quaternion.Euler(0.0f, UnityEngine.Random.Range(0.0f, 360.0f), 0.0f);
            }
            return go;
        }


    }
}
