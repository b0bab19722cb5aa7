/*
 * Parses a "show npc ..." or "show master ..." script line into a portrait and later hands that
 * portrait to the stage UI block. OperaManager gets the object from the factory, calls initialize
 * with itself and then parse with the split tokens; execute runs when the drama reaches the line.
 * execute builds an Actor from the NPC table row or from the master's Player component. It sends
 * the Actor by Unity SendMessage to the block named by the host's OperaName, so a show UI line
 * must have set that name first. waitClick decides whether the drama then pauses for input.
 */
using System;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.DataModule;
using UnityEngine;

namespace Assets.GameLogic.GameModules.OperaModule
{
    class ImageInstruction :Instruction
    {
        /// <summary>
        /// Owning manager, set by initialize; execute reads its OperaName to find the UI block.
        /// </summary>
        private OperaManager _host;

        public enCmd cmd;

        public paramType type;
        
        /// <summary>
        /// NPC id for the npc form; execute casts it to short, so the value must fit in a short.
        /// </summary>
        public int param;

        /// <summary>
        /// A value of 1 makes execute return _waitInput; any other value, such as 0 or 2, gives
        /// _autoContinue.
        /// </summary>
        public byte waitClick; //是否需要等待

        /// <summary>
        /// Side of the screen for the portrait, copied into Actor.left.
        /// </summary>
        public bool left;
	
        public ImageInstruction()
        {

        }

        #region Instruction 成员

        /// <summary>
        /// 执行显示图片指令.
        /// </summary>
        public ExeState execute()
        {
            if (cmd ==enCmd._Show)
            {
                if (type == paramType._npc)
                {
                    short id = (short)param;
                    // The NPC row supplies the figure path, the displayed name, the size and an
                    // optional animation.
                    NPCData Data = Module<NPCDataManager>.Instance.GetNPCData(id);
                    UIBlock uiBlock = MainUI.Instance.GetUIBlock(_host.OperaName);
                    Actor actor = new Actor();
                    actor.figure = Data.resPath;
                    actor.name = Data.name;
                    actor.left = left;
                    // Sizes are stored in hundredths, so 150 becomes 1.5f.
                    actor.orthographicSize = Data.orthographicSize / 100f;
                    // NPCs start from "stand" with no wing; a non-empty anim in the NPC row
                    // replaces "stand".
                    actor.anim = "stand";
                    actor.wingId = 0;

                    if (Data.anim != string.Empty)
                    {
                        actor.anim = Data.anim;
                    }
                    // SendMessage calls showAppearance on each component of the block's GameObject
                    // that defines it.
                    uiBlock.gameObject.SendMessage("showAppearance", actor);
                }
                else if (type == paramType._master)
                {
                    GameObject master = Module<CharacterManager>.Instance.Master;
                    Player player = master.GetComponent<Player>();
                    // Without a Player component on the master object nothing is shown, but the
                    // wait state below is still returned.
                    if (player != null)
                    {
                        UIBlock uiBlock = MainUI.Instance.GetUIBlock(_host.OperaName);
                        Actor actor = new Actor();
                        actor.figure = player.strAppearance;
                        actor.name = player.name;
                        actor.left = left;
                        actor.anim = "stand";
                        actor.orthographicSize = (float)player.RoleBaseInfo.orthographicSize / 100f;
                        // Unlike NPCs, the master keeps its current wing id and has no animation
                        // override.
                        actor.wingId = player.MiracleWingId;

                        uiBlock.gameObject.SendMessage("showAppearance", actor);
                    }
                }
            }

            ExeState exeCmd = ExeState._autoContinue;
            if (waitClick == 1)
            {
                exeCmd = ExeState._waitInput;
            }
            return exeCmd;
        }

        /// <summary>
        /// 初始化，主人指令，就知道，该指令属于哪个操作
        /// </summary>
        /// <param name="host">Host.</param>
        public void initialize(OperaManager host)
        {
            _host = host;
        }

        /// <summary>
        /// 该指令的自身机械化，
        /// </summary>
        /// <param name="order">Order.</param>
        public void parse(ref string[] order)
        {
            // The count is checked before any token is read, so a three-token line like "show npc
            // left" fails here.
            if (order.GetLength(0) < 4)
            {
                throw new GameException("The show UI instruction can't have less 4 word.");
            }
            else if (order[0].ToLower() != "show")
            {
                throw new GameException("This is not show instruction");
            }
            else
            {
                cmd = enCmd._Show;
                if (order[1].ToLower() == "npc")
                {
                    type = paramType._npc;
                }
                else if (order[1].ToLower() == "master")
                {
                    type = paramType._master;
                }
                else
                {
                    throw new GameException("This is not show Image instruction");
                }

                // Only the word "left", in any case, gives true; "right" or any other word gives
                // false.
                if (order[2].ToLower() == "left")
                {
                    left = true;
                }
                else
                {
                    left = false;
                }
               
                // Four tokens: "show npc left 1001" gives param 1001 and leaves waitClick as it
                // was.
                if (order.GetLength(0) == 4)
                {
                    if (System.Text.RegularExpressions.Regex.IsMatch(order[3], @"\d+"))
                    {
                        param = Convert.ToInt32(order[3]);
                    }
                    else
                    {
                        throw new GameException("There is not Image ID in instruction");
                    }
                }
                else if (order.GetLength(0) == 5)
                {
                    // Five tokens: "show npc left 1001 1" gives param 1001 and waitClick 1. If
                    // only the fifth token has a digit, it becomes the id and no wait is set. If
                    // only the fourth has one, no branch matches and param and waitClick keep
                    // their previous values.
                    if (System.Text.RegularExpressions.Regex.IsMatch(order[3], @"\d+") &&
                        System.Text.RegularExpressions.Regex.IsMatch(order[4], @"\d+"))
                    {
                        param = Convert.ToInt32(order[3]);
                        waitClick = Convert.ToByte(order[4]);
                    }
                    else if (!System.Text.RegularExpressions.Regex.IsMatch(order[3], @"\d+") &&
                    System.Text.RegularExpressions.Regex.IsMatch(order[4], @"\d+"))
                    {
                        param = Convert.ToInt32(order[4]);
                        waitClick = 0;
                    }
                    else if (!System.Text.RegularExpressions.Regex.IsMatch(order[3], @"\d+") &&
                    !System.Text.RegularExpressions.Regex.IsMatch(order[4], @"\d+"))
                    {
                        throw new GameException("There is not UI ID in show text instruction");
                    }
                }
                else if (order.GetLength(0) > 5)
                {
                    // Six or more tokens: the fourth is skipped, the fifth is the id and the sixth
                    // is waitClick.
                    param = Convert.ToInt32(order[4]);
                    waitClick = Convert.ToByte(order[5]);
                }
            }
        }

        /// <summary>
        /// 指令不需要自带的更新函数
        /// </summary>
        public void update()
        {

        }

        #endregion
    }
}
