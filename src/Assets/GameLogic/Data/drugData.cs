/*
 * Decodes a fixed 14-byte record: a 2-byte ID followed by three 4-byte values read as StrengthAdd,
 * IntelAdd, then SkillAdd, the reverse of their declaration order. Key returns the ID.
 */
namespace Assets.GameLogic.Data
{
    using Assets.Core.DataManager;
    using System;
    using System.IO;

    public class drugData : DataBase
    {
        public short ID;
        public int SkillAdd;
        public int IntelAdd;
        public int StrengthAdd;

        public void Decode(MemoryStream s)
        {
            byte[] dst = new byte[1];
            byte[] buffer2 = new byte[2];
            byte[] buffer3 = new byte[4];
            s.Read(buffer2, 0, 2);
            this.ID = BitConverter.ToInt16(buffer2, 0);
            // Reordering these three reads would assign each stream value to a different field.
            s.Read(buffer3, 0, 4);
            this.StrengthAdd = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.IntelAdd = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.SkillAdd = BitConverter.ToInt32(buffer3, 0);
        }

        public short Key()
        {
            return this.ID;
        }
    }
}
