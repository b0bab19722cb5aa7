/*
 * Decodes a record of an ID and three UTF-16 strings in castle, fort, food order. Each string is a
 * 2-byte character count followed by count*2 bytes.
 */
using System;
using System.IO;

namespace Assets.GameLogic.Data {
public class PVPAdviseData:Assets.Core.DataManager.DataBase
{
    public short        ID;
    public string       castle;
    public string       fort;
    public string       food;

    public short Key()
    {
        return ID;
    }

    public void Decode(MemoryStream s)
    {
        byte[] bits1 = new byte[1],bits2 = new byte[2],bits4 = new byte[4];
        
        s.Read(bits2,0,2);
        ID =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        // A count of 4 reads 8 bytes here. A count of 0 makes the field an empty string, and the
        // next prefix follows immediately.
        short castleLen = BitConverter.ToInt16(bits2,0);
        byte[] castleBits= new byte[castleLen*2];
        s.Read(castleBits,0,castleLen*2);
        castle =  System.Text.Encoding.GetEncoding("unicode").GetString(castleBits);
        s.Read(bits2,0,2);
        short fortLen = BitConverter.ToInt16(bits2,0);
        byte[] fortBits= new byte[fortLen*2];
        s.Read(fortBits,0,fortLen*2);
        fort =  System.Text.Encoding.GetEncoding("unicode").GetString(fortBits);
        s.Read(bits2,0,2);
        short foodLen = BitConverter.ToInt16(bits2,0);
        byte[] foodBits= new byte[foodLen*2];
        s.Read(foodBits,0,foodLen*2);
        food =  System.Text.Encoding.GetEncoding("unicode").GetString(foodBits);
    }
}
}
