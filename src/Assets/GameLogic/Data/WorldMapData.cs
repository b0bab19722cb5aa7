/*
 * Decodes a world map record and returns its ID from Key. The record holds a 2-byte ID, name and
 * desc strings each prefixed by a 2-byte UTF-16 unit count, a 2-byte serverID and a 4-byte
 * pvpModel.
 */
namespace Assets.GameLogic.Data
{
    using Assets.Core.DataManager;
    using System;
    using System.IO;
    using System.Text;

    public class WorldMapData : DataBase
    {
        public string desc;
        public short ID;
        public string name;
        public int pvpModel;
        public short serverID;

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
            s.Read(buffer2, 0, 2);
            short num2 = BitConverter.ToInt16(buffer2, 0);
            byte[] buffer5 = new byte[num2 * 2];
            s.Read(buffer5, 0, num2 * 2);
            this.desc = Encoding.GetEncoding("unicode").GetString(buffer5);
            // serverID is a 2-byte value read through the 2-byte buffer, so the record has 12
            // fixed bytes in all. With a 4-character name and a 6-character desc, the total is 12
            // + 8 + 12 = 32 bytes.
            s.Read(buffer2, 0, 2);
            this.serverID = BitConverter.ToInt16(buffer2, 0);
            s.Read(buffer3, 0, 4);
            this.pvpModel = BitConverter.ToInt32(buffer3, 0);
        }

        public short Key()
        {
            return this.ID;
        }
    }
}
