using UnityEngine;

namespace Assets.GameLogic.GameModules.BenefitModule
{
    /// <summary>
    /// One entry of the sign-in and welfare list: what it gives, what it costs, its state
    /// as the server sends it (0 not yet due, 1 ready to take, 2 taken) and the message its cell sends when tapped.
    /// </summary>
    public class DailyReward
    {
        public BenefitModule.RewardType Type;
        public int Level;
        public int CoinGain;
        public int ConsumeGold;
        public string icon;
        public int VipLevel;
        public int CurrentTimes;
        public GameObject EevenReceiver;
        public string FunctionName;
        public int state;
        public string name;
        public string msg;

        public DailyReward(BenefitModule.RewardType type, int level, int coinGain, int consumeGold, string icon,
            int vipLevel, int currentTimes, GameObject eventReceiver, string functionName, int state, string name)
        {
            Type = type;
            Level = level;
            CoinGain = coinGain;
            ConsumeGold = consumeGold;
            this.icon = icon;
            VipLevel = vipLevel;
            CurrentTimes = currentTimes;
            EevenReceiver = eventReceiver;
            FunctionName = functionName;
            this.state = state;
            this.name = name;
            msg = name;
        }
    }
}
