/*
 * Shows a prompt sprite flying toward a target, from a "show sprite <name> <target>" line. parse
 * stores the lowercased sprite name and the numeric fly target. It also writes that target to
 * TeachingManager at parse time, before the line runs. execute packs both values into a
 * PromptTarget, sends it to the stage block's showPrompt handler and lets the drama continue.
 */
using System;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.DataModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.TeachingModule;
using CProto;
using UnityEngine;

namespace Assets.GameLogic.GameModules.OperaModule
{
    class SpriteInstruction : Instruction
    {
        private OperaManager _host;

        public enCmd cmd;
        public paramType type;

        /// <summary>
        /// Sprite name, lowercased by parse.
        /// </summary>
        public string param;

        /// <summary>
        /// Integer form of IconFlyin.FlyTarget, cast directly to the enum.
        /// </summary>
        public int flyinType;

        public SpriteInstruction()
        {

        }

        #region Instruction 成员

        /// <summary>
        /// 执行显示指令
        /// </summary>
        public ExeState execute()
        {
            PromptTarget target = new PromptTarget();
            target.spriteName = param;
            target.flyinTarget = (IconFlyin.FlyTarget)flyinType;
            UIBlock uiBlock = MainUI.Instance.GetUIBlock(_host.OperaName);
            uiBlock.gameObject.SendMessage("showPrompt", target);
            ExeState exeCmd = ExeState._autoContinue;
            
            return exeCmd;
        }

        /// <summary>
        /// 初始化，主人指令，就知道，该指令属于哪个操作
        /// </summary>
        /// <param name="host"></param>
        public void initialize(OperaManager host)
        {
            _host = host;
        }

        /// <summary>
        /// 该指令的自身机械化，
        /// </summary>
        /// <param name="order"></param>
        public void parse(ref string[] order)
        {
            // Needs four tokens: "show sprite arrow 2" gives param "arrow" and flyinType 2.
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
                if (order[1].ToLower() == "sprite")
                {
                    type = paramType._sprite;
                }
                param = order[2].ToLower();

                if (!System.Text.RegularExpressions.Regex.IsMatch(order[3], @"\d+"))
                {
                    throw new GameException("There is not FlyinTarget in instruction");
                }
                flyinType = Convert.ToInt32(order[3]);
                // Side effect at parse time: the teaching module gets the target as soon as the
                // line is parsed, before execute runs.
                Module<TeachingManager>.Instance.targetType = (IconFlyin.FlyTarget)flyinType;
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
