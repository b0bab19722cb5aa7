/*
 * Decodes one fixed-size equipment forge record from a binary stream. The record is a 16-bit ID
 * followed by fourteen 32-bit integers: seven rank values, then seven rank crystal values. Each
 * value is read in the platform's byte order. Decode expects the stream to be positioned at the
 * start of the record and leaves it just past the 58 bytes it consumes (2 + 14 × 4), so
 * consecutive records can be decoded back to back.
 */
using Assets.Core.DataManager;
using System;
using System.IO;
using Object = System.Object;


namespace Assets.GameLogic.Data
{
    public class EquipForgeData : DataBase
    {
        public Int16 ID;
        public Int32 rank1;
        public Int32 rank2;
        public Int32 rank3;
        public Int32 rank4;
        public Int32 rank5;
        public Int32 rank6;
        public Int32 rank7;
        public Int32 rank1Crystal;
        public Int32 rank2Crystal;
        public Int32 rank3Crystal;
        public Int32 rank4Crystal;
        public Int32 rank5Crystal;
        public Int32 rank6Crystal;
        public Int32 rank7Crystal;
        /// <summary>
        /// Key is the decoded ID, so it stays 0 until Decode has run.
        /// </summary>
        public Int16 Key() { return ID; }

        public void Decode(MemoryStream s)
        {
            Byte[] b1 = new Byte[1];
            Byte[] b2 = new Byte[2];
            Byte[] b4 = new Byte[4];
            // The reads must follow the stored field order exactly; swapping any two shifts the
            // value of every later field.
            s.Read(b2, 0, 2);
            ID = BitConverter.ToInt16(b2, 0);
            s.Read(b4, 0, 4);
            rank1 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            rank2 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            rank3 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            rank4 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            rank5 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            rank6 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            rank7 = BitConverter.ToInt32(b4, 0);
            // The crystal block starts only after all seven rank values, so rank1Crystal sits at
            // byte offset 30 of the record (2 + 7 × 4).
            s.Read(b4, 0, 4);
            rank1Crystal = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            rank2Crystal = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            rank3Crystal = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            rank4Crystal = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            rank5Crystal = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            rank6Crystal = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            rank7Crystal = BitConverter.ToInt32(b4, 0);
        }
    }
}
