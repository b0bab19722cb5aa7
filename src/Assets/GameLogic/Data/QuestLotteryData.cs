/*
 * Decodes a lottery record: a 2-byte ID, a UTF-16 description prefixed by its character count,
 * then seven 4-byte ints. The ints are the crystal amount followed by three item/probability
 * pairs, read item then probability each time.
 */
using System;
using System.IO;

namespace Assets.GameLogic.Data {
public class QuestLotteryData:Assets.Core.DataManager.DataBase
{
    public short        ID;
    public string       description;
    public int          crystal;
    public int          item1;
    public int          item1Probability;
    public int          item2;
    public int          item2Probability;
    public int          item3;
    public int          item3Probability;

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
        // A description of 10 characters takes 20 bytes. The int block then starts at byte 24, and
        // the record ends at byte 52.
        short descriptionLen = BitConverter.ToInt16(bits2,0);
        byte[] descriptionBits= new byte[descriptionLen*2];
        s.Read(descriptionBits,0,descriptionLen*2);
        description =  System.Text.Encoding.GetEncoding("unicode").GetString(descriptionBits);
        s.Read(bits4,0,4);
        crystal =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        item1 =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        item1Probability =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        item2 =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        item2Probability =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        item3 =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        item3Probability =  BitConverter.ToInt32(bits4,0);
    }
}
}
