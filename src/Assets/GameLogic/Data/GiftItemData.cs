/*
 * Decodes a fixed-size gift record: a 16-bit ID followed by thirty-two 32-bit integers, 130 bytes
 * in all. The first thirty integers form fifteen item and count pairs stored interleaved (item1,
 * item1Count, item2, and so on). The last two are cost and costCystalCount. Decode reads every
 * field in that exact order from the stream's current position and leaves the stream just after
 * the record. Key exposes ID for lookups.
 */
using Assets.Core.DataManager;
using System;
using System.IO;
using Object = System.Object;


namespace Assets.GameLogic.Data
{
    public class GiftItemData : DataBase
    {
        /// <summary>
        /// Each itemN field pairs with the itemNCount field below it, and the stored layout keeps
        /// each pair adjacent.
        /// </summary>
        public Int16 ID;
        public Int32 item1;
        public Int32 item1Count;
        public Int32 item2;
        public Int32 item2Count;
        public Int32 item3;
        public Int32 item3Count;
        public Int32 item4;
        public Int32 item4Count;
        public Int32 item5;
        public Int32 item5Count;
        public Int32 item6;
        public Int32 item6Count;
        public Int32 item7;
        public Int32 item7Count;
        public Int32 item8;
        public Int32 item8Count;
        public Int32 item9;
        public Int32 item9Count;
        public Int32 item10;
        public Int32 item10Count;
        public Int32 item11;
        public Int32 item11Count;
        public Int32 item12;
        public Int32 item12Count;
        public Int32 item13;
        public Int32 item13Count;
        public Int32 item14;
        public Int32 item14Count;
        public Int32 item15;
        public Int32 item15Count;
        /// <summary>
        /// cost and costCystalCount are separate trailing fields and do not belong to any pair.
        /// </summary>
        public Int32 cost;
        public Int32 costCystalCount;
        public Int16 Key() { return ID; }

        /// <summary>
        /// Decode needs 130 readable bytes. Every field must be converted in sequence, because the
        /// shared 4-byte buffer holds only the value just read.
        /// </summary>
        public void Decode(MemoryStream s)
        {
            Byte[] b1 = new Byte[1];
            Byte[] b2 = new Byte[2];
            Byte[] b4 = new Byte[4];
            s.Read(b2, 0, 2);
            ID = BitConverter.ToInt16(b2, 0);
            // The pairs are interleaved rather than stored as all items then all counts, so item2
            // starts 8 bytes after item1, at record offset 10.
            s.Read(b4, 0, 4);
            item1 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            item1Count = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            item2 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            item2Count = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            item3 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            item3Count = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            item4 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            item4Count = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            item5 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            item5Count = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            item6 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            item6Count = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            item7 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            item7Count = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            item8 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            item8Count = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            item9 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            item9Count = BitConverter.ToInt32(b4, 0);
            // Pair N starts at offset 2 + (N − 1) × 8; for pair 10 that gives 2 + 72 = 74.
            s.Read(b4, 0, 4);
            item10 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            item10Count = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            item11 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            item11Count = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            item12 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            item12Count = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            item13 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            item13Count = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            item14 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            item14Count = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            item15 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            item15Count = BitConverter.ToInt32(b4, 0);
            // cost and costCystalCount follow all fifteen pairs, at offsets 122 and 126.
            s.Read(b4, 0, 4);
            cost = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            costCystalCount = BitConverter.ToInt32(b4, 0);
        }
    }
}
