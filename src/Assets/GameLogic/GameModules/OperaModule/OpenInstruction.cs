/*
 * Handles the "show open" line: it asks the current stage UI block to run its openScreen handler
 * and then lets the drama continue at once.
 */
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.DataModule;
using UnityEngine;

namespace Assets.GameLogic.GameModules.OperaModule
{
    class OpenInstruction : Instruction
    {


        public enCmd cmd;

        private OperaManager _host;

        public OpenInstruction()
        {
        }

        #region Instruction 成员

        public ExeState execute()
        {
            UIBlock uiBlock = MainUI.Instance.GetUIBlock(_host.OperaName);
            // The handler is found by name through SendMessage on the block named by the host's
            // OperaName.
            uiBlock.gameObject.SendMessage("openScreen", string.Empty);
            return ExeState._autoContinue;
        }

        public void initialize(OperaManager host)
        {
            _host = host;
        }

        public void parse(ref string[] order)
        {
            // Only a three-token line such as "show open 1" is checked; lines of other lengths
            // pass parse with no check.
            if (order.GetLength(0) == 3)
            {
                if (order[1].ToLower() != "open")
                {
                    throw new GameException("This is not show instruction");
                }
                cmd = enCmd._Show;
            }
        }

        public void update()
        {

        }

        #endregion

    }
}
