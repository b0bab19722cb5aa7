/*
 * Decodes a two-field record and returns its ID from Key: a 2-byte ID, then a name stored as a
 * 2-byte UTF-16 unit count followed by twice that many bytes, so a 3-character name takes 6 bytes
 * after its prefix.
 */
namespace Assets.GameLogic.Data
{
    using Assets.Core.DataManager;
    using System;
    using System.IO;
    using System.Text;

    public class TalkMessageData : DataBase
    {
        public short ID;
        public string name;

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
            this.name = Encoding.GetEncoding("unicode").GetString(buffer4);
        }

        public short Key()
        {
            return this.ID;
        }
    }
}
