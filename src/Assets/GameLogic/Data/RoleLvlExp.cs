/*
 * Decodes a fixed 6-byte record: a 2-byte ID followed by upgradeExp as an unsigned 4-byte int, so
 * values above int.MaxValue stay positive.
 */
using System;
using System.IO;

namespace Assets.GameLogic.Data {
public class RoleLvlExp:Assets.Core.DataManager.DataBase
{
    public short        ID;
    public uint         upgradeExp;

    public short Key()
    {
        return ID;
    }

    public void Decode(MemoryStream s)
    {
        byte[] bits1 = new byte[1],bits2 = new byte[2],bits4 = new byte[4];
        
        s.Read(bits2,0,2);
        ID =  BitConverter.ToInt16(bits2,0);
        s.Read(bits4,0,4);
        upgradeExp =  BitConverter.ToUInt32(bits4,0);
    }
}
}
