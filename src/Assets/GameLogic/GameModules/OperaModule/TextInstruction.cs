/*
 * Shows a line of dialogue in the stage block, from a "show text <side> <id> [wait]" line. parse
 * keeps the message id, the side and the wait flag. execute wraps the id and side in a Dialogue
 * and sends it to showText on the block named by the host's OperaName. It returns _waitInput when
 * waitClick is 1 and _autoContinue otherwise.
 */
using System;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.DataModule;

namespace Assets.GameLogic.GameModules.OperaModule
{
    class TextInstruction : Instruction
    {
        private OperaManager _host;

        public enCmd cmd;

        public paramType type;

        /// <summary>
        /// Message id; execute casts it to short.
        /// </summary>
        public int param;

        public byte waitClick; //是否需要等待

        /// <summary>
        /// True only for the word "left", in any case.
        /// </summary>
        public bool left;
	
        public TextInstruction()
        {

        }

        #region Instruction 成员

        /// <summary>
        /// 执行显示图片指令
        /// </summary>
        public ExeState execute()
        {
            // parse sets both fields or throws, so this check fails only for an object that was
            // never parsed.
            if (cmd == enCmd._Show && type == paramType._Text)
            {
                UIBlock uiBlock = MainUI.Instance.GetUIBlock(_host.OperaName);
                
                Dialogue dialogData = new Dialogue();
                dialogData.messageID = (short)param;
                dialogData.left = left;
                uiBlock.gameObject.SendMessage("showText", dialogData);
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
            // Four tokens are the minimum; the count is checked before the command word.
            if (order.GetLength(0) < 4)
            {
                throw new GameException("The show UI instruction can't have less 3 word.");
            }
            else if (order[0].ToLower() != "show")
            {
                throw new GameException("This is not show instruction");
            }
            else
            {
                cmd = enCmd._Show;
                if (order[1].ToLower() != "text")
                {
                    throw new GameException("This is not show text instruction");
                }
                type = paramType._Text;

                if (order[2].ToLower() == "left")
                {
                    left = true;
                }
                else
                {
                    left = false;
                }
                
                // "show text right 12" gives param 12 and waitClick 0; if the fourth token has no
                // digit, nothing is assigned and param stays 0.
                if (order.GetLength(0) == 4)
                {
                    if (System.Text.RegularExpressions.Regex.IsMatch(order[3], @"\d+"))
                    {
                        param = Convert.ToInt32(order[3]);
                        waitClick = 0;
                    }
                }
                else if (order.GetLength(0) == 5)
                {
                    // "show text left 12 1" gives param 12 and waitClick 1, so execute returns
                    // _waitInput. If only the fifth token has a digit, it becomes the id with no
                    // wait. If only the fourth has one, no branch runs and the fields keep their
                    // values.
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
                    // Six or more tokens: the fourth is ignored, the fifth is the id and the sixth
                    // the wait flag.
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
