/*
 * Reads one tactics record from a binary stream into public fields and exposes its ID as the
 * lookup key. Decode reads the fields strictly in stream order: a 2-byte ID, two length-prefixed
 * UTF-16 strings, five 4-byte integers, then two more length-prefixed strings. Key is meaningful
 * only after Decode has run.
 */
namespace Assets.GameLogic.Data
{
    using Assets.Core.DataManager;
    using System;
    using System.IO;
    using System.Text;

    public class TacticsData : DataBase
    {
        public short ID;
        public string name;
        public string desc;
        public int type;
        public int FormationID;
        public int Effect;
        public int OpenLevel;
        public int StarCount;
        public string iconName;
        public string titleIcon;

        /// <summary>
        /// Each string is a 2-byte count of UTF-16 code units followed by twice that many bytes, so
        /// a count of 4 reads 8 bytes and gives four characters. The record spans 30 fixed bytes
        /// plus twice the sum of the four counts, and a negative count makes the array allocation
        /// throw.
        /// </summary>
        public void Decode(MemoryStream s)
        {
            byte[] dst = new byte[1];
            byte[] buffer2 = new byte[2];
            byte[] buffer3 = new byte[4];
            // Numbers are converted with BitConverter in the platform's byte order, and the 2-byte
            // and 4-byte buffers are reused, each read overwriting the last value.
            s.Read(buffer2, 0, 2);
            this.ID = BitConverter.ToInt16(buffer2, 0);
            s.Read(buffer2, 0, 2);
            short num = BitConverter.ToInt16(buffer2, 0);
            byte[] buffer4 = new byte[num * 2];
            s.Read(buffer4, 0, num * 2);
            this.name = Encoding.GetEncoding("unicode").GetString(buffer4);
            s.Read(buffer2, 0, 2);
            short num2 = BitConverter.ToInt16(buffer2, 0);
            byte[] buffer5 = new byte[num2 * 2];
            s.Read(buffer5, 0, num2 * 2);
            this.desc = Encoding.GetEncoding("unicode").GetString(buffer5);
            // These five reads, not the field declarations, fix the layout, so swapping two reads
            // swaps which stream value lands in which field.
            s.Read(buffer3, 0, 4);
            this.type = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.FormationID = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.Effect = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.OpenLevel = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer3, 0, 4);
            this.StarCount = BitConverter.ToInt32(buffer3, 0);
            s.Read(buffer2, 0, 2);
            short num3 = BitConverter.ToInt16(buffer2, 0);
            byte[] buffer6 = new byte[num3 * 2];
            s.Read(buffer6, 0, num3 * 2);
            this.iconName = Encoding.GetEncoding("unicode").GetString(buffer6);
            s.Read(buffer2, 0, 2);
            short num4 = BitConverter.ToInt16(buffer2, 0);
            byte[] buffer7 = new byte[num4 * 2];
            s.Read(buffer7, 0, num4 * 2);
            this.titleIcon = Encoding.GetEncoding("unicode").GetString(buffer7);
        }

        public short Key()
        {
            return this.ID;
        }
    }
}
