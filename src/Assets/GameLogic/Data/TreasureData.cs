/*
 * Decodes a record holding a 2-byte ID and a resPath string, and Key returns that ID. The string
 * is stored as a 2-byte UTF-16 unit count plus twice that many bytes, so a count of 10 reads 20
 * bytes.
 */
namespace Assets.GameLogic.Data
{
    using Assets.Core.DataManager;
    using System;
    using System.IO;
    using System.Text;

    public class TreasureData : DataBase
    {
        public short ID;
        public string resPath;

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
            this.resPath = Encoding.GetEncoding("unicode").GetString(buffer4);
        }

        public short Key()
        {
            return this.ID;
        }
    }
}
