using System;
using UnityEngine;
using Assets.Core;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using CProto;

namespace Assets.GameLogic.GameModules.BattleModule
{
    /// <summary>
    /// Keeps the fight's result (13027: win or loss, awards, the loss advice) and opens the result
    /// screen when the battle's playback is over.
    /// </summary>
    public class BattleResultManager
    {
        const int BATTLE_RESULT_MSG = 13027;

        CMD_FIGHT_FINSC _result = null;

        public BattleResultManager()
        {
            GameOnlineManager.MainConnection.RegisterMsg(BATTLE_RESULT_MSG, OnFightResult);
        }

        public void Dispose()
        {
            GameOnlineManager.MainConnection.UnregisterMsg(BATTLE_RESULT_MSG, OnFightResult);
        }

        public CMD_FIGHT_FINSC Result
        {
            get { return _result; }
        }

        void OnFightResult(ref byte[] data, int msgLen)
        {
            CMD_FIGHT_FINSC result = new CMD_FIGHT_FINSC();
            result.Decode(ref data, 0, msgLen);
            _result = result;
        }

        /// <summary>
        /// timeout is true when the playback was cut off by the battle's time limit.
        /// </summary>
        public void ShowBattleResult(bool timeout)
        {
            Debug.Log("Battle result shown" + (timeout ? " after the time limit." : "."));
            if (FightView.Instance != null)
            {
                FightView.Instance.ShowResult();
            }
        }

        /// <summary>
        /// The loss advice of the result's FailPromptData row: one entry per advice the row gives,
        /// at most as many as the array holds.
        /// </summary>
        public void getLoseHelpInfo(ref LostInfo[] lostInfo, ref int count)
        {
            count = 0;
            FailPromptData data = _result != null ? Module<FailPromptDataManager>.Instance.GetData((short)_result.m_failPrompt) : null;
            if (data == null)
                return;
            AddLostInfo(lostInfo, ref count, data.trainingPoints, PromptType._training, "training");
            AddLostInfo(lostInfo, ref count, data.equipQuality, PromptType._equipQuality, "equip");
            AddLostInfo(lostInfo, ref count, data.ForgePoints, PromptType._forge, "forge");
            AddLostInfo(lostInfo, ref count, data.bossAdvice, PromptType._bossAdvice, "boss");
        }

        void AddLostInfo(LostInfo[] lostInfo, ref int count, int value, PromptType type, string key)
        {
            if (value == 0 || count >= lostInfo.Length)
                return;
            LostInfo info = lostInfo[count++];
            info.promptType = type;
            info.Name = Localization.GetString("fight_lost_" + key);
            info.explanation = Localization.GetString("fight_lost_" + key + "_tip");
            info.spriteName = "prompt_" + key;
        }

        /// <summary>
        /// The advice by the master's level: under 25 the shop and forge, then the two level bands.
        /// </summary>
        public lostInfo getLoseHelpInfo()
        {
            Player player = Module<CharacterManager>.Instance.MasterPlayer();
            if (player == null)
                return lostInfo._none;
            uint level = player.GetAttribute(CONSTANT.LIFEATT_LEVEL);
            if (level >= 45)
                return lostInfo._up45;
            if (level >= 25)
                return lostInfo._25to45;
            return lostInfo._shopForge;
        }
    }

    /// <summary>
    /// One row of the loss advice on the result screen: its name, sprite and text, and the screen
    /// its prompt opens.
    /// </summary>
    public class LostInfo
    {
        public string Name;
        public string explanation;
        public string spriteName;
        public float scale;
        public PromptType promptType;
    }
}
