/*
 * Decodes a fixed 6-byte record: a 2-byte ID followed by a 4-byte consumeGold value, both
 * converted with BitConverter in the platform's byte order. Key returns the ID.
 */
namespace Assets.GameLogic.Data
{
    using Assets.Core.DataManager;
    using System;
    using System.IO;

    public class TreasureCostData : DataBase
    {
        public short ID;
        public int consumeGold;

        public void Decode(MemoryStream s)
        {
            byte[] dst = new byte[1];
            byte[] buffer2 = new byte[2];
            byte[] buffer3 = new byte[4];
            s.Read(buffer2, 0, 2);
            this.ID = BitConverter.ToInt16(buffer2, 0);
            s.Read(buffer3, 0, 4);
            this.consumeGold = BitConverter.ToInt32(buffer3, 0);
        }

        public short Key()
        {
            return this.ID;
        }
    }
}
