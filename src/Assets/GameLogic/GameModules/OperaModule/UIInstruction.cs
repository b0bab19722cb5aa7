/*
 * Opens the stage UI block for the current drama from a "show UI ..." line. execute looks up the
 * drama row by the host's dramaID and stores its stageName as the host's OperaName. It stores the
 * parsed background as StageBackground and then shows that block. Later text, image, open, sprite
 * and move lines find their block through OperaName, so this line has to run before them. parse
 * accepts several layouts, from three tokens up.
 */
using System;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.DataModule;
using UnityEngine;

namespace Assets.GameLogic.GameModules.OperaModule
{
    
    class UIInstruction : Instruction
    {
        OperaManager _host;
        public enCmd cmd;

        public paramType type;

        public int param;

        public byte waitClick;

        /// <summary>
        /// Stays empty for the three-token form.
        /// </summary>
        public string backGround = string.Empty;

        

        public UIInstruction()
        {
        }

        #region Instruction 成员

        public ExeState execute()
        {
            if (cmd == enCmd._Show && type==paramType._UI)
            {
                DramaData data = Module<DramaDataManager>.Instance.GetData(_host.dramaID);
                // With no row for the dramaID, no block is shown and OperaName is left unchanged.
                if( data!= null)
                {
                    _host.OperaName = data.stageName;
                    _host.StageBackground = backGround;
                    MainUI.Instance.ShowUIBlock(data.stageName, true);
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
            if (order.GetLength(0) < 3)
            {
                throw new GameException("The show UI instruction can't have less 3 word.");
            }
            else if (order[0].ToLower() != "show")
            {
                throw new GameException("This is not show instruction");
            }
            if (order[1].ToLower() != "ui")
            {
                throw new GameException("This is not show UI instruction");
            }
            cmd = enCmd._Show;
            type = paramType._UI;

            // "show UI 1" gives param 1 and no background.
            if (order.GetLength(0) == 3)
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(order[2], @"\d+"))
                {
                    param = Convert.ToInt32(order[2]);
                    waitClick = 0;
                }
                else
                {
                    throw new GameException("There is not UI ID in show text instruction");
                }
            }
            else if (order.GetLength(0) == 4)
            {
                backGround = order[2];
                if (System.Text.RegularExpressions.Regex.IsMatch(order[3], @"\d+"))
                {
                    param = Convert.ToInt32(order[3]);
                    waitClick = 0;
                }
                else
                {
                    throw new GameException("There is not UI ID in show text instruction");
                }
            }
            else if (order.GetLength(0) == 5)
            {
                // Five tokens: "show UI forest 1 1" also sets waitClick 1. When the third token is
                // a side word, as in "show UI left forest 1", the background and id move one place
                // later and no wait is set.
                if ( order[2].ToLower() != "left" &&  order[2].ToLower() != "right" )
                {
                    backGround = order[2];
                    param = Convert.ToInt32(order[3]);
                    waitClick = Convert.ToByte(order[4]);
                }
                else
                {
                    backGround = order[3];
                    param = Convert.ToInt32(order[4]);
                    waitClick = 0;
                }
            }
            else if (order.GetLength(0) > 5)
            {
                // Six or more tokens: the third is skipped, then come background, id and wait
                // flag.
                backGround = order[3];
                param = Convert.ToInt32(order[4]);
                waitClick = Convert.ToByte(order[5]);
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
