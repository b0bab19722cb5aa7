/*
 * Decodes a formation record from the stream's current position. The record holds a 16-bit ID, two
 * length-prefixed UTF-16 strings (name and desc) and then seven 32-bit integers: effectType,
 * effectValue and seq1 to seq5, in that order.
 */
using Assets.Core.DataManager;
using System;
using System.IO;
using System.Text;
using Object = System.Object;


namespace Assets.GameLogic.Data
{
    public class FormationData : DataBase
    {
        public Int16 ID;
        public String name;
        public String desc;
        public Int32 effectType;
        public Int32 effectValue;
        public Int32 seq1;
        public Int32 seq2;
        public Int32 seq3;
        public Int32 seq4;
        public Int32 seq5;
        public Int16 Key() { return ID; }

        public void Decode(MemoryStream s)
        {
            Byte[] b1 = new Byte[1];
            Byte[] b2 = new Byte[2];
            Byte[] b4 = new Byte[4];
            s.Read(b2, 0, 2);
            ID = BitConverter.ToInt16(b2, 0);
            // The string prefix is a character count, so a 5-character name is stored as 2 + 10
            // bytes.
            s.Read(b2, 0, 2);
            Int16 b21_l = BitConverter.ToInt16(b2, 0);
            Byte[] b21 = new Byte[b21_l * 2];
            s.Read(b21, 0, b21_l * 2);
            name = Encoding.GetEncoding("unicode").GetString(b21);
            s.Read(b2, 0, 2);
            Int16 b22_l = BitConverter.ToInt16(b2, 0);
            Byte[] b22 = new Byte[b22_l * 2];
            s.Read(b22, 0, b22_l * 2);
            desc = Encoding.GetEncoding("unicode").GetString(b22);
            // After the strings, the remaining 28 bytes are fixed-width: effectType and
            // effectValue, then the five seq values.
            s.Read(b4, 0, 4);
            effectType = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            effectValue = BitConverter.ToInt32(b4, 0);
            // seq1 to seq5 are stored one after another, so seq3 starts 8 bytes after seq1.
            s.Read(b4, 0, 4);
            seq1 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            seq2 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            seq3 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            seq4 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            seq5 = BitConverter.ToInt32(b4, 0);
        }
    }
}
