/*
 * Deletes an NPC or the master from the battle stage when a "remove npc <id>" or "remove master"
 * line runs. parse records which kind it is and, for NPCs, the id. execute resolves the name from
 * the NPC table or the master GameObject and destroys the first direct child of StageRoot with
 * that name. The drama continues at once whether or not anything was found.
 */
using System;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.BattleModule;
using Assets.GameLogic.GameModules.DataModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.Data;
using UnityEngine;

namespace Assets.GameLogic.GameModules.OperaModule
{
    class RemoveInstruction : Instruction
    {
        private OperaManager _host;

        public enCmd cmd;

        public paramType type;
        
        public int param;

        public RemoveInstruction()
        {

        }

        #region Instruction 成员

        /// <summary>
        /// 移除实体指令
        /// </summary>
        public ExeState execute()
        {
            string levelScene = SceneManager.Instance.CurrentLevelScene();
            if (type == paramType._npc)
            {
                removeNPC();
            }
            else if(type== paramType._master)
            {
                removeMaster();
            }
            return ExeState._autoContinue ;
        }

        protected void Remove( string name)
        {
            BattleModule.BattleModule battle = Module<BattleModule.BattleModule>.Instance;
            if (battle != null)
            {
                // Without a battle module or scene root the call does nothing.
                Transform battleSceneRoot = battle.PlayerMgr.battleSceneRoot;
                if (battleSceneRoot == null)
                {
                    return;
                }
                Transform stageRoot = battleSceneRoot.FindChild("StageRoot");

                GameObject npcGameObject = null;
                // Enumerating a Transform visits only its direct children, so deeper objects with
                // the same name are not matched; the first match wins.
                foreach (Transform child in stageRoot.transform)
                {
                    if (child.gameObject.name == name)
                    {
                        npcGameObject = child.gameObject;
                        break;
                    }
                }
                if (npcGameObject != null)
                {
                    // Unity destroys the object at the end of the frame, so lookups by name in the
                    // same frame still find it.
                    GameObject.Destroy(npcGameObject);
                }
            }
        }

        protected void removeMaster()
        {
            GameObject master = Module<CharacterManager>.Instance.Master;
            Player curnplayer = master.GetComponent <Player>();
            // Nothing is removed when the master has no Player component.
            if (curnplayer != null)
            {
                Remove(curnplayer.name);
            }
        }

        protected void removeNPC()
        {
            short id = (short)param;
            Assets.GameLogic.Data.NPCData data = Module<NPCDataManager>.Instance.GetNPCData(id);
            Remove(data.name);
        }


        public void initialize(OperaManager host)
        {
            _host = host;
        }

        public void parse(ref string[] order)
        {
            if (order[0].ToLower() != "remove")
            {
                throw new GameException("This is not add instruction");
            }
            cmd = enCmd._remove;
            if (order[1].ToLower() == "npc")
            {
                type = paramType._npc;
                // "remove npc 1001" needs three tokens and sets param 1001.
                if (order.GetLength(0) < 3)
                {
                    throw new GameException("The entity instruction can't have less 3 word.");
                }

                if (System.Text.RegularExpressions.Regex.IsMatch(order[2], @"\d+"))
                {
                    param = Convert.ToInt32(order[2]);
                }
                else
                {
                    throw new GameException("There is not Image ID in instruction");
                }
            }
            else if (order[1].ToLower() == "master")
            {
                type = paramType._master;
                //not nest param
            }
            else
            {
                throw new GameException("This is not show Image instruction");
            }
        }

        public void update()
        {
            
        }

        #endregion

    }
}
