/*
 * Leaves the drama for another map, from a "warp city ..." or "warp dungeon <a> <b>" line. For the
 * city, execute returns to the main city, first destroying the level scene when the master is a
 * temporary role. For a dungeon, it calls WorldmapModule.Warp with the two parsed numbers. It then
 * hides the stage block and returns _waitWarp. Once that state reaches the host's InstrutState,
 * the setter ignores every later change.
 */
using System;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.DataModule;
using Assets.GameLogic.GameModules.Worldmap;
using UnityEngine;

namespace Assets.GameLogic.GameModules.OperaModule
{
    
    class WarpInstruction : Instruction
    {
        OperaManager _host;
        public enCmd cmd;

        public paramType type;

        /// <summary>
        /// First number after the map type, 0 when the token has no digit; the city branch does not
        /// read it.
        /// </summary>
        public int param;

        /// <summary>
        /// Read only when the line has exactly four tokens, so "warp dungeon 1 1" sets both numbers
        /// to 1; otherwise it keeps its default 0.
        /// </summary>
        public int param2;

        public byte waitClick;

        public string backGround = string.Empty;

        

        public WarpInstruction()
        {
        }

        #region Instruction 成员

        public ExeState execute()
        {
            if (cmd == enCmd._warp)
            {
                DramaData data = Module<DramaDataManager>.Instance.GetData(_host.dramaID);
                if( type == paramType._city)
                {
                    MainUI.Instance.showMainUIbyMaster();
                    GameObject master = Module<CharacterManager>.Instance.Master;
                    Player curnplayer = master.GetComponent<Player>();
                    // This local param holds the temporary-role attribute and hides the field of
                    // the same name inside this block; any non-zero value counts as a temporary
                    // role.
                    uint param = curnplayer.GetAttribute(CProto.CONSTANT.LIFEATT_IS_TEMP_ROLE);
                    if(param > 0)
                        SceneManager.Instance.DestroyLevelScene();
                    // The city form ignores the parsed numbers.
                    Module<WorldmapModule>.Instance.WarpMainCity();
                }
                else
                    Module<WorldmapModule>.Instance.Warp((uint)param, (uint)param2, 0u, 0u);
                
                // The stage block is hidden only when the drama id has a row in the table.
                if (data != null)
                    MainUI.Instance.ShowUIBlock(data.stageName, false);
            }
            
            // parse never assigns waitClick, so a parsed line returns _waitWarp.
            ExeState exeCmd = ExeState._waitWarp;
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
        /// warp city  2
        /// warp dungeon 1 1
        /// </summary>
        /// <param name="order">Order.</param>
        public void parse(ref string[] order)
        {
            // At least three tokens: "warp city 2" gives type _city and param 2.
            if (order.GetLength(0) < 3)
            {
                throw new GameException("The show UI instruction must have more than 3 word.");
            }
            if (order[0].ToLower() != "warp")
            {
                throw new GameException("This is not warp instruction");
            }
            cmd = enCmd._warp;
            if (order[1].ToLower() == "city")
            {
                type = paramType._city;
            }
            else if ( order[1].ToLower() == "dungeon")
            {
                type = paramType._dungeon;
            }
            else
            {
                throw new GameException("There is not map type in instruction");
            }
            // A third token without a digit gives 0 instead of an error.
            if ((System.Text.RegularExpressions.Regex.IsMatch(order[2], @"\d+")))
            {
                param = Convert.ToInt32(order[2]);
            }
            else
            {
                param = 0;
            }
            if (order.GetLength(0) == 4)
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(order[3], @"\d+"))
                {
                    param2 = Convert.ToInt32(order[3]);
                }
                else
                {
                    param2 = 0;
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
