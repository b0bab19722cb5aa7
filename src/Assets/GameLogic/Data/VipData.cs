/*
 * Decodes one VIP record from a binary stream: a 2-byte ID, a length-prefixed UTF-16 description,
 * then seventeen 4-byte integers. The ID is exposed through Key. The integers arrive in an order
 * different from the field declarations, so the read sequence in Decode is the only statement of
 * the layout.
 */
namespace Assets.GameLogic.Data
{
    using Assets.Core.DataManager;
    using System;
    using System.IO;
    using System.Text;

    public class VipData : DataBase
    {
        public int arenaTimes;
        public int buySPTimes;
        public string description;
        public short ID;
        public int levelRequest;
        public int openActivityOnekey;
        public int openPracticsMode;
        public int refreshActivity;
        public int refreshBlackShop;
        public int resetEliteTimes;
        public int welfareTimes;
        public int disableAutoBattleCD;
        public int discountFeatShop;
        public int disableTacticsCD;
        public int endBattleTime;
        public int forgeTimes;
        public int giftID;
        public int openTattooHire;
        public int openTattooOnekey;

        /// <summary>
        /// The record is 72 bytes plus twice the description's unit count: 2 for the ID, 2 for the
        /// length prefix and 68 for the integers. A 12-character description therefore gives 96
        /// bytes.
        /// </summary>
        public void Decode(MemoryStream s)
        {
            byte[] dst = new byte[1];
            byte[] buffer2 = new byte[2];
            byte[] buffer3 = new byte[4];
            s.Read(buffer2, 0, 2);
            this.ID = BitConverter.ToInt16(buffer2, 0);
            // The length prefix counts UTF-16 code units, not bytes, so the buffer is twice its
            // value.
            s.Read(buffer2, 0, 2);
            short num = BitConverter.ToInt16(buffer2, 0);
            byte[] buffer4 = new byte[num * 2];
            s.Read(buffer4, 0, num * 2);
            this.description = Encoding.GetEncoding("unicode").GetString(buffer4);
            // All seventeen integer fields on the class are filled here, one 4-byte read each,
            // from levelRequest first to giftID last. Moving one read shifts every later field by
            // four bytes.
            s.Read(buffer3, 0, 4);
            this.levelRequest = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.welfareTimes = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.endBattleTime = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.resetEliteTimes = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.buySPTimes = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.arenaTimes = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.forgeTimes = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.openPracticsMode = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.discountFeatShop = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.disableTacticsCD = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.refreshActivity = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.openTattooOnekey = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.openTattooHire = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.refreshBlackShop = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.disableAutoBattleCD = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.openActivityOnekey = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.giftID = BitConverter.ToInt32(buffer3, 0);
        }

        public short Key()
        {
            return this.ID;
        }
    }
}
