/*
 * Decodes one tattoo stat record from a binary stream and exposes its ID as the key. After the ID
 * and a length-prefixed description come two parallel stat blocks: base values, then same-named
 * fields suffixed Init. Each block is fourteen 4-byte integers followed by two 2-byte values. Two
 * more 2-byte values close the record. The field declaration order does not match the stream
 * layout; only the sequence of reads in Decode defines it.
 */
namespace Assets.GameLogic.Data
{
    using Assets.Core.DataManager;
    using System;
    using System.IO;
    using System.Text;

    public class TattooData : DataBase
    {
        public int accurate;
        public int accurateInit;
        public int antiBlock;
        public int antiBlockInit;
        public int antiCritical;
        public int antiCriticalInit;
        public short blockValue;
        public short blockValueInit;
        public short ceofUpgrade;
        public int critical;
        public int criticalInit;
        public short criticalValue;
        public short criticalValueInit;
        public string desc;
        public short ID;
        public short initSoulforce;
        public int magicAtk;
        public int magicAtkInit;
        public int magicDef;
        public int magicDefInit;
        public int miss;
        public int missInit;
        public int physicalAtk;
        public int physicalAtkInit;
        public int physicalDef;
        public int physicalDefInit;
        public int skillAtk;
        public int skillAtkInit;
        public int skillDef;
        public int skillDefInit;
        public int block;
        public int HP;
        public int initAnger;
        public int blockInit;
        public int HPInit;
        public int initAngerInit;

        /// <summary>
        /// The fixed parts total 128 bytes: 2 for the ID, 2 for the description length, 56 plus 4
        /// for the base block, and 56 plus 8 for the Init block and trailing values. Twice the
        /// description length is added, so a 5-character description makes a 138-byte record.
        /// </summary>
        public void Decode(MemoryStream s)
        {
            byte[] dst = new byte[1];
            // buffer2 serves every 2-byte read and buffer3 every 4-byte read. Each read overwrites
            // its buffer, so every value is converted before the next read of the same size.
            byte[] buffer2 = new byte[2];
            byte[] buffer3 = new byte[4];
            s.Read(buffer2, 0, 2);
            this.ID = BitConverter.ToInt16(buffer2, 0);
            s.Read(buffer2, 0, 2);
            short num = BitConverter.ToInt16(buffer2, 0);
            byte[] buffer4 = new byte[num * 2];
            s.Read(buffer4, 0, num * 2);
            this.desc = Encoding.GetEncoding("unicode").GetString(buffer4);
            // These are the fourteen base stats in stream order. The Init block below repeats the
            // same names position for position, so a change to one block's order has to be
            // mirrored in the other.
            s.Read(buffer3, 0, 4);
            this.physicalAtk = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.physicalDef = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.magicAtk = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.magicDef = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.skillAtk = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.skillDef = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.HP = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.initAnger = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.critical = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.antiCritical = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.accurate = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.miss = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.block = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.antiBlock = BitConverter.ToInt32(buffer3, 0);
            // criticalValue and blockValue are 2-byte values, unlike the 4-byte stats before them,
            // so they go through the 2-byte buffer and advance the stream by only 2 each.
            s.Read(buffer2, 0, 2);
            this.criticalValue = BitConverter.ToInt16(buffer2, 0);
            s.Read(buffer2, 0, 2);
            this.blockValue = BitConverter.ToInt16(buffer2, 0);
            // This block holds the Init counterparts of the base stats, in the same order as the
            // base block above.
            s.Read(buffer3, 0, 4);
            this.physicalAtkInit = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.physicalDefInit = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.magicAtkInit = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.magicDefInit = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.skillAtkInit = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.skillDefInit = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.HPInit = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.initAngerInit = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.criticalInit = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.antiCriticalInit = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.accurateInit = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.missInit = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.blockInit = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.antiBlockInit = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer2, 0, 2);
            this.criticalValueInit = BitConverter.ToInt16(buffer2, 0);
            s.Read(buffer2, 0, 2);
            this.blockValueInit = BitConverter.ToInt16(buffer2, 0);
            // These last two 2-byte values have no base counterpart and end the record.
            s.Read(buffer2, 0, 2);
            this.initSoulforce = BitConverter.ToInt16(buffer2, 0);
            s.Read(buffer2, 0, 2);
            this.ceofUpgrade = BitConverter.ToInt16(buffer2, 0);
        }

        public short Key()
        {
            return this.ID;
        }
    }
}
