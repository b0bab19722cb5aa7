/*
 * Drama instruction that closes the current opera screen: on execute it sends "closeScreen" to the
 * UI block named by the host's OperaName and lets the drama continue automatically.
 */
using Assets.Core;
using Assets.Core.Helper;
using UnityEngine;
using Assets.GameLogic.GameModules.CharacterModule;
using System;


namespace Assets.GameLogic.GameModules.OperaModule
{
	internal class CloseInstruction : Instruction
	{
        public enCmd cmd;

        private OperaManager _host;


        public CloseInstruction()
        {
        }

        /// <summary>
        /// Needs initialize to have run first, since the UI block name comes from _host.
        /// </summary>
        public ExeState execute()
        {
            UIBlock uiBlock = MainUI.Instance.GetUIBlock(_host.OperaName);
            uiBlock.SendMessage("closeScreen", string.Empty);

            return ExeState._autoContinue;
        }

        public void initialize(OperaManager host)
        {
            _host = host;
        }

        public void parse(ref string[] order)
        {
            // Only three-word orders are checked, and for them the second word must be "close",
            // ignoring case; orders of other lengths pass unchanged.
            if (order.GetLength(0) == 3)
            {
                if (order[1].ToLower() != "close")
                    throw new GameException("This is not show instruction");

                cmd = enCmd._Show;
            }
        }

        public void update()
        {
        }
	}
}
