/*
 * Queues dramas loaded by name or by table id, plays them one at a time, and keeps the state
 * returned when the current drama plays. parseInstruction turns each script line into an
 * Instruction through the factory. Instructions call back into this object for OperaName,
 * StageBackground, dramaID and InstrutState. OperaModule.Update calls update each frame, and
 * update forwards to the drama only while the state is _waitUpdate. postHandle is invoked when
 * there is nothing to play or when playing throws.
 */
using System;
using System.Collections.Generic;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.BattleModule;
using Assets.GameLogic.GameModules.DataModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.TeachingModule;
using UnityEngine;

namespace Assets.GameLogic.GameModules.OperaModule
{
    public class OperaManager  
    {
        public delegate void operaPostHandle();

        public OperaManager.operaPostHandle postHandle;
        /// <summary>
        /// Handed to each Drama as it loads; it accepts a command word, a type word, an optional
        /// side and then words and digits, as in "show npc left 1001 1".
        /// </summary>
        string regexCmd = @"(show|add|move|remove|warp)\s+(master|npc|UI|text|sprite|close|open|city|dungeon)\s+(left|right)?(\s*)\w*\s*\d*\s*[\d+\s+]*"; //定义指令是否正确的regex 
        InstructionFactory creator = new InstructionFactory();//指令创建工厂
        private ExeState _instructState;
        /// <summary>
        /// 表示该任务处于什么状态
        /// </summary>
        public ExeState InstrutState
        {
            get{ return _instructState;}
            set{
                // Once the state is _waitWarp, every later assignment is ignored; nothing else in
                // this class writes the field, so it stays _waitWarp.
                if(_instructState != ExeState._waitWarp)
                    _instructState = value;
            }
        }

        
        List<Drama> dramaList = new List<Drama>();
        Drama currentDrama;
        private bool _isShowing=false;
        /// <summary>
        /// 是否正在显示页面
        /// </summary>
        public bool IsShowing
        {
            get { return _isShowing; }
            set { _isShowing = value; }
        }
        private string _operaName;

        public string OperaName
        {
            get { return _operaName; }
            set { _operaName = value; }
        }

	    public void Dispose ()
	    {
	    }

        private string _stageBackground;
        public string StageBackground
        {
            get { return _stageBackground; }
            set { _stageBackground = value; }
        }

        /// <summary>
        /// 开始戏剧
        /// </summary>
        public void showDrama()
        {
            // This method does not set IsShowing itself.
            if (!IsShowing)//如果现在戏剧已经结束，或者暂时没有播放戏剧，则开始业务执行阶段
            {
                currentDrama = getFirstDrama();
                if (currentDrama != null)
                {
                    try
                    {
                        currentDrama.play();
                    }
                    catch (Exception e)
                    {
                        Debug.LogWarning("Operal internal error: " + e.StackTrace);
                        if (postHandle != null)
                            postHandle();
                    }
                }
                else
                {
                    // With an empty queue the completion callback runs at once.
                    if (postHandle != null)
                        postHandle();
                }
            }
        }

        /// <summary>
        /// 解读每一行
        /// </summary>
        /// <param name="strOrder"></param>
        public Instruction parseInstruction(ref string[] strOrder)
        {
            Instruction instru=null;
            // Only the type word is lowercased here, because the factory lowercases the command
            // word itself. initialize runs before parse, so the host is bound even if parse
            // throws.
            string strType = strOrder[1].ToLower();
            instru = creator.createInstruction(strOrder[0], strType);
            instru.initialize(this);
            instru.parse(ref strOrder);
            return instru;
        }

        short _dramaID;
        public short dramaID
        {
            get { return _dramaID; }
        }

        /// <summary>
        /// 读入戏剧内容，有可能读入多个戏剧
        /// </summary>
        /// <param name="dramaName"></param>
        /// <returns></returns>
        public bool loadDrama(string dramaName)
        {
            Drama drama = new Drama();
            drama.loadDrama(dramaName, regexCmd);
            // A blank drama is not queued and the method returns false.
            if (!drama.IsBlank())
            {
                dramaList.Add(drama);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 暂时没有动态加载剧本的机制，
        /// </summary>
        public void loadDrama(short drama)
        {
            DramaData data = Module<DramaDataManager>.Instance.GetData(drama);
            if( data!= null)
            {
                if (loadDrama(data.drameName))
                {
                    // _dramaID follows the last successful load, so with several dramas queued it
                    // names the newest one; show UI and warp lines read it.
                    _dramaID = drama;
                }

            }

        }
        /// <summary>
        /// 第一个戏剧
        /// </summary>
        /// <returns></returns>
        public Drama getFirstDrama()
        {
            Drama drama = null;
            if (dramaList.Count > 0)
            {
                drama = dramaList[0];
                // First in, first out: a drama is removed from the queue when it is taken.
                dramaList.RemoveAt(0);
            }
            return drama;
        }

        /// <summary>
        /// 执行当前外部跳转任务中的第一个任务
        /// </summary>
        public ExeState exeFirstInstruct()
        {
            // With no current drama the stored state is _end.
            ExeState state = ExeState._end;
            if (currentDrama != null)
            {
                state = currentDrama.play();
            }
            InstrutState = state;//每次执行完一个指令，将该状态ushback

            return state;
        }

        public void clear()
        {
            _isShowing = false;
            // currentDrama and the instruction state are left as they are.
            dramaList.Clear();
        }

        /// <summary>
        /// 跳过剧情
        /// </summary>
        public void skipDrama()
        {
            if (currentDrama!=null )
            {
                currentDrama.skip();
            }
        }

        public void update()
        {
            if (InstrutState == ExeState._waitUpdate)
            {
                // Reached only in _waitUpdate, the state MoveInstruction returns while walking.
                currentDrama.update();
            }
        }
    }
}
