/*
 * Walks an NPC or the master across the battle stage toward a named node, one step per frame.
 * parse reads "move npc <id> <node> [wait]" or "move master <node> [wait]". execute returns
 * _waitUpdate. Once that state is stored on the host, OperaManager.update keeps forwarding frames
 * to the drama, and update here calls execute again to move the entity one more step. When the
 * entity is within reach of the node, it is snapped onto it and the host state is set to
 * _autoContinue, which stops those calls.
 */
using System;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.DataModule;
using UnityEngine;

namespace Assets.GameLogic.GameModules.OperaModule
{
    class MoveInstruction : Instruction
    {
        private OperaManager _host;

        public enCmd cmd;

        public paramType type;

        public int param;

        /// <summary>
        /// Looked up with Transform.Find under the battle scene root, so a slash path to a nested
        /// node also works.
        /// </summary>
        public string pos; //目标位置节点名

        public byte waitClick; //是否需要等待

        /// <summary>
        /// Speed in world units per second, scaled by Time.deltaTime; 8 with a 0.02 s frame moves
        /// 0.16 units.
        /// </summary>
        public float speed = 8f;

        public MoveInstruction()
        {

        }

        #region Instruction 成员

        /// <summary>
        /// 移动实体指令
        /// </summary>
        public ExeState execute()
        {
            string levelScene = SceneManager.Instance.CurrentLevelScene();
            UIBlock uiBlock = MainUI.Instance.GetUIBlock(_host.OperaName);
            // Clears the dialogue text on every call, which means on every frame of the walk.
            uiBlock.gameObject.SendMessage("resetText");
            if (type == paramType._npc)
            {
                moveNPC();
            }
            else if (type == paramType._master)
            {
                moveMaster();
            }
            return ExeState._waitUpdate;
        }

        protected void moveGameObject(string name)
        {
            BattleModule.BattleModule battle = Module<BattleModule.BattleModule>.Instance;
            if (battle != null)
            {
                Transform battleSceneRoot = battle.PlayerMgr.battleSceneRoot;
                // If the battle scene root, StageRoot or the named entity is missing, nothing
                // moves and the host state is left as it was.
                if (battleSceneRoot == null)
                {
                    return;
                }
                Transform stageRoot = battleSceneRoot.FindChild("StageRoot");
                if (stageRoot == null)
                {
                    return;
                }
                Transform entity = stageRoot.FindChild(name);
                if (entity != null)
                {
                    Transform appearance = entity.gameObject.transform.Find("Appearance");
                    Vector3 current = entity.position;
                    // The target node is searched under the battle scene root, not under
                    // StageRoot.
                    Transform target = battleSceneRoot.Find(pos);
                    Vector3 destination = target.position;
                    // Distance is measured in the XZ plane only; height is ignored and the Y
                    // position is kept.
                    float sqrDistance = (destination.x - current.x) * (destination.x - current.x) +
                                        (destination.z - current.z) * (destination.z - current.z);
                    // Arrival threshold: a squared distance of 0.15 is about 0.39 units.
                    if (sqrDistance >= 0.15f)
                    {
                        if (appearance != null && appearance.animation != null && appearance.animation["walk"] != null)
                        {
                            appearance.animation["walk"].wrapMode = WrapMode.Loop;
                            appearance.animation.Play("walk");
                        }
                        // Worked step: from (0,0,0) toward (3,y,4) the distance is 5, so with
                        // speed 8 and deltaTime 0.02 the step is (0.096, 0, 0.128).
                        float distance = (float)Math.Sqrt(sqrDistance);
                        float stepX = speed * (destination.x - current.x) / distance * Time.deltaTime;
                        float stepZ = speed * (destination.z - current.z) / distance * Time.deltaTime;
                        current += new Vector3(stepX, 0f, stepZ);
                        entity.position = current;
                        entity.LookAt(target);
                    }
                    else
                    {
                        entity.position = destination;
                        if (appearance != null && appearance.animation != null && appearance.animation["stand"] != null)
                        {
                            appearance.animation["stand"].wrapMode = WrapMode.Loop;
                            appearance.animation.Play("stand");
                        }
                        // This ends the walk, because OperaManager.update forwards frames only
                        // while the state is _waitUpdate.
                        _host.InstrutState = ExeState._autoContinue;
                        // On arrival the entity turns to face the battle scene root's position.
                        entity.LookAt(battleSceneRoot);
                    }
                }
            }
        }

        protected void moveMaster()
        {
            GameObject master = Module<CharacterManager>.Instance.Master;
            Player player = master.GetComponent<Player>();
            // Component.name is the master GameObject's name, which must match a direct child of
            // StageRoot.
            moveGameObject(player.name);
        }

        protected void moveNPC()
        {
            // NPCs are located on stage by the name in their table row.
            short id = (short)param;
            NPCData data = Module<NPCDataManager>.Instance.GetNPCData(id);
            moveGameObject(data.name);
        }

        public void initialize(OperaManager host)
        {
            _host = host;
        }

        public void parse(ref string[] order)
        {
            if (order[0].ToLower() != "move")
            {
                throw new GameException("This is not move instruction");
            }
            cmd = enCmd._add;
            if (order[1].ToLower() == "npc")
            {
                type = paramType._npc;
                // The npc form needs at least four tokens: "move npc 1001 gate" gives param 1001
                // and pos "gate", and a fifth token becomes waitClick.
                if (order.GetLength(0) < 4)
                {
                    throw new GameException("The move instruction can't have less 4 word.");
                }

                if (!System.Text.RegularExpressions.Regex.IsMatch(order[2], @"\d+"))
                {
                    throw new GameException("There is not Image ID in instruction");
                }
                param = Convert.ToInt32(order[2]);
                pos = order[3];
                waitClick = 0;
                if (order.GetLength(0) == 5)
                {
                    waitClick = Convert.ToByte(order[4]);
                }
            }
            else if (order[1].ToLower() == "master")
            {
                type = paramType._master;
                // The master form has no id: "move master gate 1" sets pos "gate" and waitClick 1.
                if (order.GetLength(0) < 3)
                {
                    throw new GameException("The entity instruction can't have less 4 word.");
                }
                pos = order[2];
                waitClick = 0;
                if (order.GetLength(0) == 4)
                {
                    waitClick = Convert.ToByte(order[3]);
                }
            }
            else
            {
                throw new GameException("This is not show Image instruction");
            }
        }

        /// <summary>
        /// 每帧继续移动
        /// </summary>
        public void update()
        {
            // Called each frame while the host is in _waitUpdate; the returned state is discarded,
            // and progress is reported only through the host state set in moveGameObject.
            execute();
        }

        #endregion
    }
}
