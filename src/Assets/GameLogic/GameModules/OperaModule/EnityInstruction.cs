/*
 * Drama instruction that puts a character on the battle stage. "add npc <id> <position> [wait]"
 * shows an NPC from the NPC table, and "add master <position> [wait]" shows the player's own
 * appearance. parse stores the type, ID, position name and wait flag, and execute builds the
 * appearance under the battle scene root at the named position, facing the root and looping its
 * animation. A wait flag of 1 makes execute return _waitInput, so the drama pauses for a click.
 */
using Assets.Core;
using Assets.Core.Helper;
using UnityEngine;
using System.Text.RegularExpressions;
using Assets.GameLogic.GameModules.CharacterModule;
using System;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.DataModule;
using Assets.GameLogic.GameModules.BattleModule;


namespace Assets.GameLogic.GameModules.OperaModule
{
	internal class EnityInstruction : Instruction
	{
        	
        private OperaManager _host;

        public enCmd cmd;
        public paramType type;
        public int param;
        public string pos;
        public byte waitClick;
	
        public EnityInstruction()
        {
        }

        #region public method

        public ExeState execute()  
        {
            string scene = SceneManager.Instance.CurrentLevelScene();
            if (type == paramType._npc)
            {                
                addNPC();
            }
            else if (type == paramType._master)
            {
                addMaster();
            }

            // Any waitClick other than 1 continues automatically, and types other than npc and
            // master add nothing.
            ExeState state = ExeState._autoContinue;
            if (waitClick == 1)
            {
                state = ExeState._waitInput;
            }

            return state;
        }

        protected void addMaster()
        {
            GameObject character = Module<CharacterManager>.Instance.Master;

            // Uses the master's appearance path, object name and wing ID; nothing is added when
            // the master has no Player component.
            Player player = character.GetComponent<Player>();
            if (player != null)
            {
                addAppearance(player.strAppearance, player.name, "stand", player.MiracleWingId);
            }

        }

        protected void addAppearance(string resPath, string name, string anim, short wingId)
        {
            BattleModule.BattleModule battleEntities = Module<BattleModule.BattleModule>.Instance;

            // Returns silently if there is no battle module, no scene root or no "StageRoot"
            // child.
            if (battleEntities != null)
            {
                Transform battleSceneRoot = battleEntities.PlayerMgr.battleSceneRoot;
                if (battleSceneRoot == null)
                    return;

                Transform stageRootTransform = battleSceneRoot.FindChild("StageRoot");
                if (stageRootTransform == null)
                {
                    return;
                }

                // The stage root is activated with all its children before the character is placed
                // under it.
                stageRootTransform.gameObject.SetActiveRecursively(true);

                // create character and show it
                GameObject character = Module<CharacterManager>.Instance.CreateCharacterAppearance(battleSceneRoot, resPath, false, wingId);

                // pos must name a child of the battle scene root, because its position is read
                // without a null check.
                Transform posTransform = battleSceneRoot.Find(pos.ToString());
                Vector3 transfPos = posTransform.position;

                Transform new_character_transf = character.transform;
                new_character_transf.position = transfPos;
                // The character is moved to the marker's world position, reparented under the
                // stage root and turned to face the scene root.
                new_character_transf.parent = stageRootTransform;
                new_character_transf.LookAt(battleSceneRoot);
                character.name = name;
                WelnoRio.SetLayer(character, LayerMask.NameToLayer("Role"));

                Transform character_appear_transf = new_character_transf.Find("Appearance");
                if (character_appear_transf != null && character_appear_transf.animation != null)
                {
                    // The clip named by anim is set to loop and is started only when nothing is
                    // playing yet.
                    character_appear_transf.animation[anim].wrapMode = WrapMode.Loop;

                    if (!character_appear_transf.animation.isPlaying)
                    {
                        WelnoRio.DoAction(character_appear_transf.animation, anim, true, false);
                    }
                }
            }
        }

        protected void addNPC()
        {
            // The parsed ID is narrowed to short for the NPC table lookup.
            short npcId = (short)param;

            NPCData data = Module<NPCDataManager>.Instance.GetNPCData(npcId);

            string anim = "stand";
            // An NPC with an empty anim field uses "stand".
            if (data.anim != string.Empty)
            {
                anim = data.anim;
            }

            addAppearance(data.resPath, data.name, anim, 0);
        }

        public void initialize(OperaManager host)
        {
            _host = host;
        }

        /// <summary>
        /// "add npc 12 left 1" gives param 12, pos "left" and waitClick 1, and "add master right"
        /// gives pos "right" and waitClick 0. The optional wait word is read only when the order
        /// has exactly one word beyond the required ones.
        /// </summary>
        public void parse(ref string[] order)
        {
            if (order[0].ToLower() != "add")
                throw new GameException("This is not add instruction");

            cmd = enCmd._add;
            if (order[1].ToLower() == "npc")
            {
                type = paramType._npc;

                if (order.GetLength(0) < 4)
                    throw new GameException("The entity instruction can't have less 4 word.");
                if (!Regex.IsMatch(order[2], "\\d+"))
                    throw new GameException("There is not Image ID in instruction");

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

                if (order.GetLength(0) < 3)
                    throw new GameException("The entity instruction can't have less 4 word.");

                pos = order[2];


                waitClick = 0;
                if (order.GetLength(0) == 4)
                {
                    waitClick = Convert.ToByte(order[3]);
                }
            }
            else
                throw new GameException("This is not show Image instruction");
        }

        public void update()
        {
        }
        #endregion
	}
}
