/*
 * Decodes one recharge entry in fixed field order: an ID, a Name string, Price and Gain as 4-byte
 * ints, then three strings and a trailing int type. Each string is a 2-byte UTF-16 character count
 * followed by twice that many bytes, so the offsets of Price and every later field move with the
 * string lengths.
 */
using System;
using System.IO;

namespace Assets.GameLogic.Data {
public class RechargeInfoData:Assets.Core.DataManager.DataBase
{
    public short        ID;
    public string       Name;
    public int          Price;
    public int          Gain;
    public string       Discount;
    public string       SpriteName;
    public string       saledescribe;
    public int          type;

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
        short NameLen = BitConverter.ToInt16(bits2,0);
        byte[] NameBits= new byte[NameLen*2];
        s.Read(NameBits,0,NameLen*2);
        Name =  System.Text.Encoding.GetEncoding("unicode").GetString(NameBits);
        s.Read(bits4,0,4);
        Price =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        Gain =  BitConverter.ToInt32(bits4,0);
        s.Read(bits2,0,2);
        // Discount is read as text, not as a number. A count of 0 gives an empty string and
        // consumes only the 2-byte prefix.
        short DiscountLen = BitConverter.ToInt16(bits2,0);
        byte[] DiscountBits= new byte[DiscountLen*2];
        s.Read(DiscountBits,0,DiscountLen*2);
        Discount =  System.Text.Encoding.GetEncoding("unicode").GetString(DiscountBits);
        s.Read(bits2,0,2);
        short SpriteNameLen = BitConverter.ToInt16(bits2,0);
        byte[] SpriteNameBits= new byte[SpriteNameLen*2];
        s.Read(SpriteNameBits,0,SpriteNameLen*2);
        SpriteName =  System.Text.Encoding.GetEncoding("unicode").GetString(SpriteNameBits);
        s.Read(bits2,0,2);
        short saledescribeLen = BitConverter.ToInt16(bits2,0);
        byte[] saledescribeBits= new byte[saledescribeLen*2];
        s.Read(saledescribeBits,0,saledescribeLen*2);
        saledescribe =  System.Text.Encoding.GetEncoding("unicode").GetString(saledescribeBits);
        // type is the last field. With Name, Discount, SpriteName and saledescribe of 2, 3, 4 and
        // 0 characters, it starts at byte 2+2+4+8+2+6+2+8+2 = 36.
        s.Read(bits4,0,4);
        type =  BitConverter.ToInt32(bits4,0);
    }
}
}
