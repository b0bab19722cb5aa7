/*
 * Decodes a fixed 22-byte record: a 16-bit ID and five 32-bit integers, read in declaration order
 * from trainingPoints to bossAdvice.
 */
using Assets.Core.DataManager;
using System;
using System.IO;
using Object = System.Object;


namespace Assets.GameLogic.Data
{
    public class FailPromptData : DataBase
    {
        public Int16 ID;
        public Int32 trainingPoints;
        public Int32 equipQuality;
        public Int32 equipCount;
        public Int32 ForgePoints;
        public Int32 bossAdvice;
        public Int16 Key() { return ID; }

        public void Decode(MemoryStream s)
        {
            Byte[] b1 = new Byte[1];
            Byte[] b2 = new Byte[2];
            Byte[] b4 = new Byte[4];
            // The same 2-byte and 4-byte arrays are refilled and converted for each field in turn,
            // so each conversion must happen before the next Read.
            s.Read(b2, 0, 2);
            ID = BitConverter.ToInt16(b2, 0);
            // Five 4-byte fields follow the ID. Changing any field's width or its place in the
            // order misreads every field after it.
            s.Read(b4, 0, 4);
            trainingPoints = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            equipQuality = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            equipCount = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            ForgePoints = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            bossAdvice = BitConverter.ToInt32(b4, 0);
        }
    }
}
