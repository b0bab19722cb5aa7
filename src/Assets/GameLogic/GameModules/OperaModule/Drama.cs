/*
 * Holds a queue of parsed instructions for one scripted scene. loadDrama fills it from a text
 * resource, play takes and runs the front instruction and remembers it for update, and skip jumps
 * to a final warp instruction when there is one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Core;
using System.Text.RegularExpressions;


namespace Assets.GameLogic.GameModules.OperaModule
{
	public class Drama
	{
		public Drama()
		{
		}

        public void loadDrama(string fileName, string regexCmd)
        {
            try
            {
                TextAsset textAsset = ResourceMgr.Load(fileName) as TextAsset;
                string totaldata = textAsset.text;
                // Lines are split on carriage returns and trimmed, which also removes a following
                // newline; reading stops at the first line that does not match regexCmd.
                string[] orders = totaldata.Split('\r');
                foreach (string line in orders)
                {
                    string tmp_line = line;

                    tmp_line = line.Trim();

                    if (!Regex.IsMatch(tmp_line, regexCmd, RegexOptions.IgnoreCase))
                    {
                        break;
                    }
                    string[] words = Regex.Split(tmp_line, "\\s+");
                    Instruction instruction = Module<OperaModule>.Instance.operaMgr.parseInstruction(ref words);
                    _instructionList.Add(instruction);
                }

            }
            catch (Exception e)
            {
                // Any failure empties the whole queue, so a partly loaded drama is never played.
                _instructionList.Clear();
                Debug.LogError("Load drama error: " + e.ToString());
            }
            finally
            {
            }
        }

        /// <summary>
        /// Returns _end without running anything when the queue is empty; otherwise the
        /// instruction's own state decides what happens next.
        /// </summary>
        public ExeState play()
        {
            ExeState state = ExeState._end;
            if (_instructionList.Count > 0)
            {
                Instruction instruction = _instructionList[0];
                _instructionList.RemoveAt(0);
                state = instruction.execute();

                _currentInstruct = instruction;
            }
            return state;
        }

        public bool IsBlank()
        {
            return _instructionList.Count == 0;
        }

        internal void update()
        {
            // Requires play or skip to have set a current instruction first.
            _currentInstruct.update();
        }

        public ExeState skip()
        {
            ExeState state = ExeState._end;
            // When the last instruction is a warp, everything before it is dropped and the warp
            // stays queued, so the next play runs it; otherwise the queue is emptied.
            if (_instructionList != null && _instructionList.Count > 0)
            {
                Instruction instruction = _instructionList[_instructionList.Count - 1];
                if (instruction is WarpInstruction)
                {
                    _instructionList.RemoveRange(0, _instructionList.Count - 1);
                    _currentInstruct = instruction;
                    state = ExeState._autoContinue;
                }
                else
                {
                    _instructionList.Clear();
                    state = ExeState._end;
                }
            }

            return state;

        }

        private Instruction _currentInstruct = null;
        private List<Instruction> _instructionList = new List<Instruction>();
	}
}
