/*
 * Turns the server's fight-member message into fighter objects in the battle scene and gives the
 * battle scripts lookups by position or marker name. The constructor registers the message handler
 * on the main connection, and Dispose removes it and destroys the fighters, so every instance must
 * be disposed. The handler only stores the decoded list. Spawning happens in Update, which waits
 * for both that list and the scene root, then creates one object per member and keeps it in a slot
 * indexed by position. The other methods act on those slots and skip empty ones.
 */
using System;
using UnityEngine;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using CProto;

namespace Assets.GameLogic.GameModules.BattleModule
{
    /// <summary>
    /// Keeps the battle's fighters: the member list the server sends (13025), one fighter per
    /// occupied position (0-8 the attacking side, 9-17 the defending side), placed on the position
    /// markers of the battle scene once it is loaded.
    /// </summary>
    public class BattlePlayerManager
    {
        const int BATTLE_MEMBER_MSG = 13025;
        /// <summary>
        /// Sets the size of the slot array and the bound on positions: Update and GetGameObjectByID
        /// ignore indices at or past 18.
        /// </summary>
        const int POSITION_COUNT = 18;

        /// <summary>
        /// Names and levels of the attacking (left) and defending (right) sides, filled by
        /// GetBattlePartInfo from the member message.
        /// </summary>
        public class BattlePartInfo
        {
            public string LeftPartName;
            public int LeftPartLevel;
            public string RightPartName;
            public int RightPartLevel;
        }

        /// <summary>
        /// The last decoded member list. It is null until the first member message arrives, and
        /// each new message replaces it whole.
        /// </summary>
        CMD_FIGHT_MEMBERSC _fighters = null;
        /// <summary>
        /// Slot i holds the fighter spawned at position i, or null when that position is empty or
        /// its object could not be created.
        /// </summary>
        GameObject[] _fighterObjects = new GameObject[POSITION_COUNT];
        /// <summary>
        /// Set once Update has spawned the current list. Each new member message clears it, so the
        /// next Update spawns again.
        /// </summary>
        bool _spawned = false;
        /// <summary>
        /// Latches FightOver's clean-up. Nothing in this class resets it, so each instance cleans
        /// up after one fight only.
        /// </summary>
        bool _fightOver = false;

        public BattlePlayerManager()
        {
            // Must be paired with the UnregisterMsg in Dispose, which uses the same id and the
            // same method.
            GameOnlineManager.MainConnection.RegisterMsg(BATTLE_MEMBER_MSG, OnFightMembers);
        }

        public void Dispose()
        {
            GameOnlineManager.MainConnection.UnregisterMsg(BATTLE_MEMBER_MSG, OnFightMembers);
            // Destroys every spawned fighter and empties its slot, so later lookups by position
            // give null.
            for (int i = 0; i < POSITION_COUNT; i++)
            {
                if (_fighterObjects[i] != null)
                {
                    UnityEngine.Object.Destroy(_fighterObjects[i]);
                    _fighterObjects[i] = null;
                }
            }
        }

        public CMD_FIGHT_MEMBERSC Fighters
        {
            get { return _fighters; }
        }

        public Transform battleSceneRoot
        {
            get { return BattleSceneRoot.Instance != null ? BattleSceneRoot.Instance.transform : null; }
        }

        void OnFightMembers(ref byte[] data, int msgLen)
        {
            CMD_FIGHT_MEMBERSC members = new CMD_FIGHT_MEMBERSC();
            // Decodes from offset 0 over msgLen bytes into a fresh object, so the stored list is
            // never a half-updated older one.
            members.Decode(ref data, 0, msgLen);
            _fighters = members;
            // Re-arms spawning; nothing is created until Update also finds the scene root.
            _spawned = false;
        }

        /// <summary>
        /// The fighters are placed as soon as both the member list and the battle scene are there.
        /// </summary>
        public void Update()
        {
            if (_spawned || _fighters == null || battleSceneRoot == null)
                return;
            // The flag is set before the loop, so a member whose object fails to be created is not
            // retried on later frames.
            _spawned = true;

            BattleModule battle = Module<BattleModule>.Instance;
            // The battle module takes its HP display mode from the message and is initialized
            // before any fighter exists.
            battle.HpShowType = _fighters.bHpShowType;
            battle.initialize();
            if (Camera.main != null)
            {
                battle.mainCamera = Camera.main.gameObject;
            }

            // Bounded by both the message's count and POSITION_COUNT: a list of 20 members spawns
            // only positions 0 to 17.
            for (int i = 0; i < _fighters.astMemberList_arraylen && i < POSITION_COUNT; i++)
            {
                FightObject fo = _fighters.astMemberList[i];
                GameObject go = null;
                // Monsters are built from their base id, players and buddies from their role data.
                // Any other type gives no object, and its slot stays null.
                if (fo.bType == (byte)CONSTANT.OBJMONSTER)
                {
                    go = Module<CharacterManager>.Instance.CreateMonster((short)fo.monster.wBaseID);
                }
                else if (fo.bType == (byte)CONSTANT.OBJPLAYER || fo.bType == (byte)CONSTANT.OBJBUDDY)
                {
                    go = Module<CharacterManager>.Instance.CreatePlayer(fo.player.simpleRoleBase);
                }
                if (go == null)
                    continue;

                // Looks for the marker child named after the index; position 4 looks for "4".
                // Without a marker the fighter is parented to the root but keeps the position it
                // was created at.
                Transform pos = battleSceneRoot.Find(i.ToString());
                go.transform.parent = battleSceneRoot;
                if (pos != null)
                {
                    go.transform.position = pos.position;
                }
                go.AddComponent<FightEventHandler>();
                FightBase fb = go.AddComponent<FightBase>();
                _fighterObjects[i] = go;
                // initData gets the member entry and its position index as a byte, 0 to 17.
                fb.initData(fo, (byte)i);
            }

            if (FightView.Instance != null)
            {
                // The battle view, when it exists, refreshes once all fighters are placed.
                FightView.Instance.RefreshBattleInfo();
            }
        }

        public BattlePartInfo GetBattlePartInfo()
        {
            // Reads _fighters without a check, so it may only be called after the first member
            // message has arrived.
            BattlePartInfo info = new BattlePartInfo();
            info.LeftPartName = WelnoRio.ConvertToString(_fighters.m_szAttackName);
            info.LeftPartLevel = _fighters.m_cAttackLevel;
            info.RightPartName = WelnoRio.ConvertToString(_fighters.m_szDefenceName);
            info.RightPartLevel = _fighters.m_cDefendLevel;
            return info;
        }

        public GameObject GetGameObjectByID(uint pos)
        {
            // Positions 18 and above give null; pos is unsigned, so there is no negative case.
            if (pos >= POSITION_COUNT)
                return null;
            return _fighterObjects[pos];
        }

        /// <summary>
        /// The scene's named markers: positions "0"-"17", the sides "left"/"right", "center", "in",
        /// "out" and the rows "left-front" … "right-back".
        /// </summary>
        public GameObject getGameObjectByName(string name)
        {
            Transform root = battleSceneRoot;
            if (root == null)
                return null;
            // Transform.Find searches direct children, or a slash-separated path, and gives null
            // when nothing matches.
            Transform t = root.Find(name);
            return t != null ? t.gameObject : null;
        }

        public FightParam getFightParambyObject(GameObject go)
        {
            // Gives null for a null object or an object without FightBase.
            FightBase fb = go != null ? go.GetComponent<FightBase>() : null;
            return fb != null ? fb.getFightParam() : null;
        }

        public void changeGameObjectLayer(GameObject go, string layerName)
        {
            if (go != null)
            {
                // LayerMask.NameToLayer gives -1 for a layer name that does not exist.
                WelnoRio.SetLayerRecursively(go, LayerMask.NameToLayer(layerName));
            }
        }

        public void resetAllLayer()
        {
            // Empty slots are passed as well; changeGameObjectLayer skips null.
            foreach (GameObject go in _fighterObjects)
            {
                changeGameObjectLayer(go, "Default");
            }
        }

        public void setAngerbyID(uint pos, uint anger)
        {
            // Unknown or empty positions are ignored silently.
            FightBase fb = GetFightBase(pos);
            if (fb != null)
            {
                fb.setAngryValue(anger);
            }
        }

        public void updateBar(GameObject go)
        {
            FightBase fb = go != null ? go.GetComponent<FightBase>() : null;
            if (fb != null)
            {
                fb.updateBar();
            }
        }

        public void ResetFighter(uint pos)
        {
            FightBase fb = GetFightBase(pos);
            // Only live fighters are reset; dead ones keep their state.
            if (fb != null && fb.isAlive())
            {
                fb.ResetFighter();
            }
        }

        /// <summary>
        /// The hit effect comes from the defender's FightParam; a blocked hit (4) uses the block
        /// effect.
        /// </summary>
        public void setHurtEffectParam(ref DefenderParam dParam)
        {
            FightParam fp = getFightParambyObject(dParam.Defender);
            // A defender without FightParam, or a null defender, leaves dParam unchanged.
            if (fp == null)
                return;
            if (dParam.HitType == (int)CONSTANT.FIGHT_HIT_RESULT_BLOCK)
            {
                dParam.effectName = fp.blockEffect;
                dParam.EffectAnim = fp.blockEffectAnim;
                dParam.bindPoint = fp.blockBindPoint;
            }
            else
            {
                dParam.effectName = fp.hurtEffect;
                dParam.EffectAnim = fp.hurtEffectAnim;
                dParam.bindPoint = fp.hurtBindPoint;
            }
        }

        /// <summary>
        /// Clears every fighter's attack flags once the action's hits are over.
        /// </summary>
        public void resetAnimationEventHandler()
        {
            foreach (GameObject go in _fighterObjects)
            {
                FightBase fb = go != null ? go.GetComponent<FightBase>() : null;
                if (fb == null)
                    continue;
                // Used without a null check, so every spawned FightBase must provide an
                // AnimationEventHandler.
                AnimationEventHandler aeh = fb.getAnimationEventHandler();
                aeh.IsAttack = false;
                aeh.IsNotified = false;
                aeh.IsAttacked = false;
            }
        }

        /// <summary>
        /// Shows or hides the fighters' bars (the pad's down and up gestures).
        /// </summary>
        public void showFormation(bool show)
        {
            foreach (GameObject go in _fighterObjects)
            {
                FightBase fb = go != null ? go.GetComponent<FightBase>() : null;
                // Dead fighters are skipped, so their bars stay as they were.
                if (fb != null && fb.isAlive())
                {
                    fb.showBar(show);
                }
            }
        }

        /// <summary>
        /// Called every frame once the fight has ended; the fighters stop their attacks once.
        /// </summary>
        public void FightOver()
        {
            if (_fightOver)
                return;
            // The first call latches the flag; later per-frame calls return at once.
            _fightOver = true;
            // All fighters go back to the Default layer, then each has its beaten script removed
            // and its weapon trail turned off.
            resetAllLayer();
            foreach (GameObject go in _fighterObjects)
            {
                FightBase fb = go != null ? go.GetComponent<FightBase>() : null;
                if (fb != null)
                {
                    fb.detachBeatenScript();
                    fb.setMeleeWeaponTrail(false);
                }
            }
        }

        FightBase GetFightBase(uint pos)
        {
            GameObject go = GetGameObjectByID(pos);
            return go != null ? go.GetComponent<FightBase>() : null;
        }
    }
}
