/*
 * Central factory and lookup for character data and GameObjects. Construction loads five data
 * tables and the template prefabs, and subscribes to message 12023 so attribute changes reach the
 * master or a buddy; Dispose drops that subscription. The Create* methods clone a prefab,
 * initialize its Player, SimplePlayer or Monster component, and finish with setMeleeWeaponTrail,
 * which throws when no AnimationEventHandler is found. The master GameObject lives in _master: the
 * Master setter destroys the old one, DestroyMaster removes it at once, and MasterPlayer,
 * UpdateMasterMiracleWing and OnCharacterInfoChange read it. Wings from MiracleWingData are
 * attached under a child named v_chibang.
 */
using System;
using Assets.Core;
using Assets.Core.DataManager;
using Assets.Core.Helper;
using Assets.Core.Network;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.BuddyModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using UnityEngine;

namespace Assets.GameLogic.GameModules.CharacterModule
{
    public class CharacterManager : IDisposable
    {
        /// <summary>
        /// The single instance comes from Module&lt;CharacterManager&gt;; other code in this
        /// document, such as Monster, also goes through Module&lt;CharacterManager&gt;.Instance
        /// directly.
        /// </summary>
        public static CharacterManager Instance { get { return Assets.Core.Module<CharacterManager>.Instance; } }
        GameObject _playerPrefab = null;
        GameObject _SimplePlayerPrefab = null;
        
        GameObject _monsterPrefab = null;

        GameObject _wingEffectPrefab = null;

        /// <summary>
        /// _roleData is public and is also handed out whole by GetPlayerDatas, so callers share the
        /// same loaded table.
        /// </summary>
        public DataManager<RoleBaseParam> _roleData = new DataManager<RoleBaseParam>();
        DataManager<MonsterData> _monsterData = new DataManager<MonsterData>();
        DataManager<RoleLvlExp> _roleLevelExp = new DataManager<RoleLvlExp>();
        DataManager<AttributeboardData> _attributeDataManager = new DataManager<AttributeboardData>();
        DataManager<MiracleWingData> _wingDataMgr = new DataManager<MiracleWingData>();

        
        /// <summary>
        /// Starts true; IsButtonA only stores and returns it.
        /// </summary>
        private bool _isButtonA = true;
        private CharacterManager()
        {
            _roleData.Load("Data/RoleBaseParam");
            _monsterData.Load("Data/MonsterData");
            _roleLevelExp.Load("Data/RoleLvlExp");
            _attributeDataManager.Load("Data/AttributeboardData");
            _wingDataMgr.Load("Data/MiracleWingData");

            // Template prefabs are loaded once here and cloned by the Create* methods;
            // CreateMaster instead loads its prefab on each call.
            _playerPrefab = ResourceMgr.Load("Prefabs/Template/PlayerPrefab") as GameObject;
            _SimplePlayerPrefab = ResourceMgr.Load("Prefabs/Template/SimplePlayerPrefab") as GameObject;
            _monsterPrefab = ResourceMgr.Load("Prefabs/Template/MonsterPrefab") as GameObject;

            _wingEffectPrefab = ResourceMgr.Load("Prefabs/Effect/UI/wing_born") as GameObject;

            // OnCharacterInfoChange is registered for message id 12023 on the main connection, so
            // that connection must exist when the singleton is first built.
            GameOnlineManager.MainConnection.RegisterMsg(12023,
                new PkgMsgEventHandler(OnCharacterInfoChange));            
        }

        public DataManager<AttributeboardData> AttributeDataManager
        {
            get
            {
                return _attributeDataManager;
            }
        }
        
        public void Dispose()
        {
            // The connection may already be gone at teardown, hence the null check; a new delegate
            // over the same method and instance compares equal to the registered one, so it can be
            // matched for removal.
            if (null != GameOnlineManager.MainConnection)
            {
                GameOnlineManager.MainConnection.UnregisterMsg(12023,
                    new PkgMsgEventHandler(OnCharacterInfoChange));  
            }         
        }

        /// <summary>
        /// The as-cast yields null when the entry is not a RoleBaseParam; the monster and wing
        /// getters follow the same pattern.
        /// </summary>
        public RoleBaseParam GetPlayerData(short id)
        {
            return _roleData.GetData(id) as RoleBaseParam;
        }

        public DataManager<RoleBaseParam> GetPlayerDatas()
        {
            return _roleData;
        }

        public MonsterData GetMonsterData(short id)
        {
            return _monsterData.GetData(id) as MonsterData;
        }

        public MiracleWingData GetMiracleWingData(short id)
        {
            return _wingDataMgr.GetData(id) as MiracleWingData;
        }

        public int GetMiracleWingCount()
        {
            return _wingDataMgr.GetDataCount();
        }

        /// <summary>
        /// 0 is also the answer for a level with no RoleLvlExp row, so callers cannot tell a
        /// missing level from one that needs no experience.
        /// </summary>
        public uint GetUpgradeExp(short level)
        {
            RoleLvlExp data = _roleLevelExp.GetData(level) as RoleLvlExp;
            if (null != data)
            {
                return data.upgradeExp;
            }
            return 0;
        }

        /// <summary>
        /// Assigning a new master destroys the previous GameObject with the deferred Destroy, so it
        /// lingers until the end of the frame; DestroyMaster removes it at once instead.
        /// </summary>
        public GameObject Master
        {
            get
            {
                return _master;
            }
            set
            {
                if (null != _master)
                {
                    GameObject.Destroy(_master);
                }

                _master = value;
            }
        }

        public bool EnablePractics { get; set; }

        public bool IsButtonA
        {
            get
            {
                return _isButtonA;
            }
            set
            {
                _isButtonA = value;
            }
        }

        /// <summary>
        /// The master's active flag is saved, the object is activated while the Player component is
        /// fetched, then the flag is restored, so an inactive master stays inactive. Returns null
        /// when there is no master or it was destroyed, since Unity's bool conversion treats a
        /// destroyed object as false.
        /// </summary>
        public Player MasterPlayer()
        {
            if(Master)
            {
                bool hidden = Master.activeSelf;
                _master.SetActive(true);
                
                Player player = Master.GetComponent(typeof(Player)) as Player;

                _master.SetActive(hidden);
                
                return player;
            }
            return null;
        }

        public delegate void PlayerInfoChange(Player player);
        /// <summary>
        /// Raised only through FireChangeEvent.
        /// </summary>
        public event PlayerInfoChange PlayerInfoChangeEvent;


        /// <summary>
        /// Builds the local player's character from a full RoleBase and makes it the Master,
        /// destroying any previous one.
        /// </summary>
        public GameObject CreateMaster(CProto.RoleBase roleInfo)
        {
            try
            {
                // Slot 46 of the role attribute array is read as the army rank only when the array
                // is long enough; otherwise rank 0 is looked up. If rank data exists its
                // malefsPrefab picks the appearance passed to Player.Initialize, else 0 is passed.
                int armyLvl = 0;
                if( roleInfo.m_awRoleAttr_arraylen > 46 )
                {
                    armyLvl = (int)roleInfo.m_awRoleAttr[46];
                }

                int appearanceMalefs = 0;
                ArmyRankData armyData = ArmyRankDataManager.Instance.GetData((short)armyLvl);
                if( null != armyData )
                {
                    appearanceMalefs = armyData.malefsPrefab;
                }

                GameObject go = GameObject.Instantiate(ResourceMgr.Load("Prefabs/Template/MasterPrefab"), Vector3.zero, Quaternion.identity) as GameObject;

                Player player = go.GetComponent(typeof(Player)) as Player;
                player.IsMaster = true;
                player.Initialize(roleInfo, appearanceMalefs);
                go.name = player.Name;

                // Master is assigned before setMeleeWeaponTrail, so if that call throws, the new
                // object is already the master.
                Master = go;

                setMeleeWeaponTrail(go, false);

                // Slot 1 of the attribute array is passed to SetPlayerLevel.
                TalkingDataFacade.Inst.SetPlayerLevel((int)roleInfo.m_awRoleAttr[1]);
            }
            catch (Exception)
            {
                // Failures are only logged; Master is returned regardless, so the caller gets the
                // earlier master (or null if none) when the exception hit before the assignment.
                Debug.LogError("Create Master Error!");
            }
            return Master;
        }

        /// <summary>
        /// Spawns another player from the lighter SimpleRoleBase using the SimplePlayer template.
        /// Invisible players skip setMeleeWeaponTrail and so need no AnimationEventHandler;
        /// exceptions are not caught here.
        /// </summary>
        public GameObject CreatePlayer(CProto.SimpleRoleBase roleInfo, bool invisible = false, bool isStatue = false)
        {
            GameObject go = null;

            go = GameObject.Instantiate(_SimplePlayerPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            SimplePlayer player = go.GetComponent(typeof(SimplePlayer)) as SimplePlayer;
            player.Initialize(roleInfo, invisible, isStatue);
            go.name = player.Name;

            if (!invisible)
            {
                setMeleeWeaponTrail(go, false);
            }           

            return go;
        }

        
        /// <summary>
        /// Buddies use the full Player template with appearance 0 and are not marked as master. The
        /// weapon-trail step runs only when Initialize reports success.
        /// </summary>
        public GameObject CreateBuddy(CProto.RoleBase roleInfo)
        {
            GameObject go = GameObject.Instantiate(_playerPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            Player player = go.GetComponent(typeof(Player)) as Player;

            bool b = player.Initialize(roleInfo, 0);
            go.name = player.Name;

            if(b)
            {
                setMeleeWeaponTrail(go, false); 
            }
            
            return go;
        }

        /// <summary>
        /// BaseID must be set before Initialize because Monster.Initialize looks up MonsterData by
        /// it. A null objectName gives the name Monster.
        /// </summary>
        public GameObject CreateMonster(short id, string objectName = null)
        {
            GameObject go = GameObject.Instantiate(_monsterPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            go.name = objectName == null ? "Monster" : objectName;

            Monster monster = go.GetComponent(typeof(Monster)) as Monster;
            monster.BaseID = id;
            monster.Initialize();

            setMeleeWeaponTrail(go, false);

            return go;
        }

        /// <summary>
        /// Decodes an attribute-change packet and routes it by object id: to the master when the id
        /// matches its role id, otherwise to the buddy team. With no master at all the packet is
        /// dropped without a log; an id matching no buddy only logs an error.
        /// </summary>
        public void OnCharacterInfoChange(ref byte[] msg, int msgLen)
        {
            CProto.CMD_ATT_CHANGESC attrChg = new CProto.CMD_ATT_CHANGESC();
            attrChg.Decode(ref msg, 0, msgLen);

            Player player = MasterPlayer();
            if (null != player)
            {
                if (attrChg.m_dwObjectID == player.RoleDynamicInfo.m_dwRoleID)
                {
                    player.ChangeAttributes(attrChg.m_stAttr, attrChg.m_stAttr_arraylen);
                }
                else
                {
                    Player buddy = Module<BuddyManager>.Instance.BuddyTeam.GetBuddyByRoleID(attrChg.m_dwObjectID);
                    if (buddy)
                    {
                        buddy.ChangeAttributes(attrChg.m_stAttr, attrChg.m_stAttr_arraylen);
                    }
                    else
                    {
                        Debug.LogError("can not find character for attribute change.");
                    }
                }
            }
        }

        /// <summary>
        /// Instantiates resPath under parent with zeroed local position and rotation and unit
        /// scale. A CharacterAppearance on it is built in place, and a nonzero wingId adds a wing
        /// under v_chibang. Any exception, including the one setMeleeWeaponTrail throws when no
        /// AnimationEventHandler exists, is logged and yields null.
        /// </summary>
        public GameObject CreateCharacterAppearance(Transform parent, string resPath, bool inBattle, short wingId)
        {
            try
            {
                GameObject c = GameObject.Instantiate(ResourceMgr.Load(resPath), Vector3.zero, Quaternion.identity) as GameObject;

                c.transform.parent = parent;
                c.transform.localPosition = Vector3.zero;
                c.transform.localScale = Vector3.one;
                c.transform.localRotation = Quaternion.Euler(Vector3.zero);

                CharacterAppearance appearance = c.GetComponent(typeof(CharacterAppearance)) as CharacterAppearance;
                if (appearance)
                {
                    appearance.Inbattle = inBattle;
                    appearance.SetAppearanceParent(c.transform);
                    appearance.GenerateAppearance();

                    if (wingId != 0)
                    {
                        Transform wingParent = WelnoRio.GetChildRecursively(c, "v_chibang");
                        if (null != wingParent)
                        {
                            CreateMiracleWing(wingParent, wingId);
                        }
                    }
                }
                
                // The instance takes the parent's layer; skipped when parent is null.
                if(parent)
                {
                    WelnoRio.SetLayer(c, parent.gameObject.layer); 
                }

                setMeleeWeaponTrail(c,false);

                return c;
            }
            catch (Exception)
            {
                Debug.LogError("Create character appearence error: " + resPath);
                return null;
            }


        }

        /// <summary>
        /// Keeps only the Appearance child of a generated character: it is moved under parent and
        /// reset before the wrapper is destroyed, so the deferred Destroy does not take it along.
        /// Returns null when creation failed or no Appearance child exists; in that case the
        /// wrapper stays under parent.
        /// </summary>
        public GameObject CreatePureAppearance(Transform parent, string resPath, bool inBattle, short wingId)
        {
            GameObject appearanceParent = CreateCharacterAppearance(parent, resPath, inBattle, wingId);
            if (null != appearanceParent)
            {
                Transform appearance = appearanceParent.transform.Find("Appearance");
                if (null != appearance)
                {
                    appearance.parent = parent;
                    appearance.localPosition = Vector3.zero;
                    appearance.localRotation = Quaternion.identity;
                    GameObject.Destroy(appearanceParent);

                    return appearance.gameObject;
                }
            }

            return null;
        }

        /// <summary>
        /// Clears everything under the master's v_chibang node before adding the wing for
        /// MiracleWingId, so the old wing is replaced; with id 0 the node is left empty.
        /// </summary>
        public void UpdateMasterMiracleWing()
        {
            Player master = MasterPlayer();
            if (null != master)
            {
                Transform wingParent = WelnoRio.GetChildRecursively(master.gameObject, "v_chibang");
                if (null != wingParent)
                {
                    WelnoRio.ClearChildren(wingParent);
                    CreateMiracleWing(wingParent, master.MiracleWingId);
                }
            }
        }

        /// <summary>
        /// Id 0 means no wing. A missing data row or an unloadable prefab also creates nothing,
        /// silently. The wing is reset to root's origin and given root's layer.
        /// </summary>
        public void CreateMiracleWing(Transform root, short id)
        {
            if (0 != id)
            {
                MiracleWingData data = GetMiracleWingData(id);
                if (null != data)
                {
                    GameObject prefab = ResourceMgr.Load(data.prefabName) as GameObject;
                    if (null != prefab)
                    {
                        GameObject wing = GameObject.Instantiate(prefab) as GameObject;

                        Transform wingTr = wing.transform;
                        wingTr.parent = root;
                        wingTr.localPosition = Vector3.zero;
                        wingTr.localScale = Vector3.one;
                        wingTr.localRotation = Quaternion.identity;

                        WelnoRio.SetLayer(wing, root.gameObject.layer);
                    }
                }
            }
        }

        /// <summary>
        /// The null check covers the case with no subscribers, where invoking the event would
        /// throw.
        /// </summary>
        public void FireChangeEvent(Player player)
        {
            if (null != PlayerInfoChangeEvent)
            {
                PlayerInfoChangeEvent(player); 
            }
        }

        /// <summary>
        /// Replaces every child of transform with a fresh instance of resPath. Returns true only
        /// when the instance has a CharacterAppearance whose GenerateAppearance succeeded; a plain
        /// model without one is renamed Appearance so getAnimationEventHandler can find it, and
        /// false is returned. Load failures and exceptions also give false.
        /// </summary>
        public bool GenerateCharacterChildren(Transform transform, string resPath,short wingId,bool isStatue = false)
        {
            bool isAppearanceLoaded = false;

            // DestroyImmediate is needed here: a deferred Destroy would leave childCount unchanged
            // and this loop would never end.
            while (transform.childCount > 0)
            {
                GameObject child = transform.GetChild(0).gameObject;
                GameObject.DestroyImmediate(child);
            }

            try
            {
                UnityEngine.Object obj = ResourceMgr.Load(resPath);
                GameObject g = null;
                if (obj != null)
                {
                    g = GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
                }

                if (null != g)
                {
                    g.transform.localPosition = Vector3.zero;
                    g.transform.localRotation = Quaternion.identity;
                    CharacterAppearance ca = g.GetComponent(typeof(CharacterAppearance)) as CharacterAppearance;
                    if (ca)
                    {
                        isAppearanceLoaded = true;
                        // The isStatue flag is what feeds Inbattle here.
                        ca.Inbattle = isStatue;
                        ca.SetAppearanceParent(transform);
                        isAppearanceLoaded = ca.GenerateAppearance();


                        if (wingId != 0)
                        {
                            // The wing node is searched from transform, the parent given to
                            // SetAppearanceParent, rather than from g.
                            Transform wingParent = WelnoRio.GetChildRecursively(transform.gameObject, "v_chibang");
                            if (null != wingParent)
                            {
                                CreateMiracleWing(wingParent, wingId);
                            }
                        }

                    }
                    else
                    {
                        g.name = "Appearance";
                    }

                    g.transform.parent = transform;
                    if (transform)
                    {
                        WelnoRio.SetLayer(g, transform.gameObject.layer);
                    }
                }
                
            }
            catch (Exception)
            {
                isAppearanceLoaded = false;
            }
            return isAppearanceLoaded;
        }

        /// <summary>
        /// Pads the id to four digits: 7 gives head0007, 123 gives head0123, and 12345 stays
        /// head12345.
        /// </summary>
        public static string GetCharacterIcon(int iconID)
        {
            return "head" + iconID.ToString("D4");
        }

        /// <summary>
        /// Looks for a direct child named Appearance, falling back to the object itself, and throws
        /// GameException when the chosen object has no AnimationEventHandler; it does not fall back
        /// to the root when Appearance exists but lacks one.
        /// </summary>
        public AnimationEventHandler getAnimationEventHandler(GameObject go)
        {
            Transform actor = go.transform.Find("Appearance");
            if (null == actor)
            {
                actor = go.transform;
            }

            GameObject actorGo = actor.gameObject;

            AnimationEventHandler eventHandler = actorGo.GetComponent<AnimationEventHandler>();

            if (null == eventHandler)
            {
                throw new GameException("The AnimationEventHandler component is not found.");
            }

            return eventHandler;

        }

        /// <summary>
        /// Calls initMeleeWeapon(false) and then dispose on the handler; the lookup throws when the
        /// handler is missing, which propagates out of the uncaught Create* methods.
        /// </summary>
        public void setMeleeWeaponTrail(GameObject actor, bool bUse)
        {
            AnimationEventHandler eventHandler = getAnimationEventHandler(actor);
            eventHandler.initMeleeWeapon(false);
            eventHandler.dispose();

        }

        /// <summary>
        /// LastMasterPos only means something once MasterSpawned is true; RememberMasterPos sets
        /// both, and nothing in this class clears the flag.
        /// </summary>
        public Vector3 LastMasterPos;
        public bool MasterSpawned = false;
        public void RememberMasterPos()
        {
            if (_master)
            {
                LastMasterPos = _master.transform.position;
                MasterSpawned = true;
            }
        }

        public void DestroyMaster()
        {
            // At once: its containers are released before the role's next master (the same role ID) fetches its own.
            if (null != _master)
            {
                GameObject.DestroyImmediate(_master);
            }

            _master = null;
        }
        /// <summary>
        /// Backs Master; DestroyMaster writes it directly after destroying, bypassing the setter.
        /// </summary>
        GameObject _master;


    }
}
