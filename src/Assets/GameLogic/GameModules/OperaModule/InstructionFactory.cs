/*
 * Turns the first two words of a script line into a new Instruction object. Each command word has
 * its own table that maps the lowercased type word to a class name. The name gets the module
 * namespace as a prefix, is resolved with Type.GetType and is instantiated through its
 * parameterless constructor. OperaManager then initializes and parses the returned object. A new
 * instruction class needs a row here, and it must sit in this namespace and implement Instruction.
 */
using System;
using System.Collections.Generic;
using Assets.Core.Helper;
using UnityEngine;

namespace Assets.GameLogic.GameModules.OperaModule
{
    class InstructionFactory
    {
        /// <summary>
        /// Keys are matched case-sensitively, so callers pass the type word already lowercased;
        /// "npc" and "master" both map to ImageInstruction.
        /// </summary>
        Dictionary<string, string> _showInstructTable = new Dictionary<string, string>();
        Dictionary<string, string> _sceneInstructTable = new Dictionary<string, string>();
        Dictionary<string, string> _moveInstructTable = new Dictionary<string, string>();
        Dictionary<string, string> _removeInstructTable = new Dictionary<string, string>();
        Dictionary<string, string> _warpInstructTable = new Dictionary<string, string>();
        /// <summary>
        /// Namespace prefix ending in a dot, joined to every table value to form the full type
        /// name.
        /// </summary>
        string root = "Assets.GameLogic.GameModules.OperaModule.";

        /// <summary>
        /// 指令创建工厂，根据传入的指令类型创建不同的指令类型，注意的是，该指令创建工厂应该属于OperaManager的单键，
        /// 相应创建新的指令类型，需要在这里增加一条条目
        /// </summary>
        public InstructionFactory()
        {
            _showInstructTable.Add("ui", "UIInstruction");
            _showInstructTable.Add("npc", "ImageInstruction");
            _showInstructTable.Add("text", "TextInstruction");
            _showInstructTable.Add("master", "ImageInstruction");
            _showInstructTable.Add("open", "OpenInstruction");
            _showInstructTable.Add("close", "CloseInstruction");
            _showInstructTable.Add("sprite", "SpriteInstruction");
            

            _sceneInstructTable.Add("npc", "EnityInstruction");
            _sceneInstructTable.Add("master", "EnityInstruction");

            _moveInstructTable.Add("npc", "MoveInstruction");
            _moveInstructTable.Add("master", "MoveInstruction");

            _removeInstructTable.Add("master", "RemoveInstruction");
            _removeInstructTable.Add("npc", "RemoveInstruction");

            _warpInstructTable.Add(("city"), "WarpInstruction");
            _warpInstructTable.Add(("dungeon"), "WarpInstruction");
        }

        /// <summary>
        /// 指令的创建
        /// </summary>
        /// <param name="className"></param>
        /// <returns></returns>
        protected Instruction createInstruction(string className)
        {
            Instruction instruc = null;
            try
            {
                // With throwOnError set to true, an unknown name throws TypeLoadException instead
                // of returning null; the exception is logged and rethrown as GameException.
                Type type = Type.GetType(className, true);
                // The class needs a public parameterless constructor, and the cast throws if it
                // does not implement Instruction.
                instruc = (Instruction)Activator.CreateInstance(type);
            }
            catch (TypeLoadException e)
            {
                Debug.LogError(e.Message);
                throw new GameException("className is not exist");
            }
            return instruc;
        }

        protected Instruction createShowInstruction(string strType)
        {
            // An unknown type word throws KeyNotFoundException from the dictionary indexer.
            string className = root + _showInstructTable[strType];
            return createInstruction(className);
        }

        protected Instruction createAddInstruction(string strType)
        {
            // "add" lines use the scene table, so "add npc 1001" resolves to EnityInstruction.
            string className = root + _sceneInstructTable[strType];
            return createInstruction(className);
        }

        protected Instruction createRemoveInstruction(string strType)
        {
            string className = root + _removeInstructTable[strType];
            return createInstruction(className);
        }

        protected Instruction createMoveInstruction(string strType)
        {
            string className = root + _moveInstructTable[strType];
            return createInstruction(className);
        }

        public Instruction createInstruction(string cmd, string strType)
        {
            Instruction instruc = null;
            // Only the command word is compared case-insensitively; a word outside these five
            // leaves the result null.
            if(cmd.ToLower() == "show")
                instruc = createShowInstruction(strType);
            else if(cmd.ToLower() == "add")
                instruc = createAddInstruction(strType);
            else if(cmd.ToLower() == "move")
                instruc = createMoveInstruction(strType);
            else if(cmd.ToLower() =="remove")
                instruc = createRemoveInstruction(strType);
            else if(cmd.ToLower() =="warp")
            {
                string className = root + _warpInstructTable[strType];
                instruc = createInstruction(className);
            }
            return instruc;
        }

    }
}
