/*
 * Decodes a salary record: a 2-byte ID, a length-prefixed UTF-16 description and five 4-byte
 * reward integers, each converted with BitConverter in the platform's byte order. Key returns the
 * ID once Decode has filled it.
 */
namespace Assets.GameLogic.Data
{
    using Assets.Core.DataManager;
    using System;
    using System.IO;
    using System.Text;

    public class VipSalaryData : DataBase
    {
        public int coinReward;
        public string description;
        public short ID;
        public int item1Reward;
        public int item2Reward;
        public int spReward;
        public int tarotReward;

        /// <summary>
        /// The rewards arrive as coin, tarot, SP, item1 and item2, which differs from the
        /// declaration order. The record spans 24 bytes plus twice the description's unit count, so
        /// a 10-character description gives 44 bytes.
        /// </summary>
        public void Decode(MemoryStream s)
        {
            byte[] dst = new byte[1];
            byte[] buffer2 = new byte[2];
            byte[] buffer3 = new byte[4];
            s.Read(buffer2, 0, 2);
            this.ID = BitConverter.ToInt16(buffer2, 0);
            s.Read(buffer2, 0, 2);
            short num = BitConverter.ToInt16(buffer2, 0);
            byte[] buffer4 = new byte[num * 2];
            s.Read(buffer4, 0, num * 2);
            this.description = Encoding.GetEncoding("unicode").GetString(buffer4);
            s.Read(buffer3, 0, 4);
            this.coinReward = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.tarotReward = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.spReward = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.item1Reward = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.item2Reward = BitConverter.ToInt32(buffer3, 0);
        }

        public short Key()
        {
            return this.ID;
        }
    }
}
