/*
 * Decodes a record of an ID, name and desc strings, and a 4-byte cost, read in that order. Each
 * string is a 2-byte UTF-16 character count followed by twice that many bytes.
 */
using System;
using System.IO;

namespace Assets.GameLogic.Data {
public class SoulCatcherData:Assets.Core.DataManager.DataBase
{
    public short        ID;
    public string       name;
    public string       desc;
    public int          cost;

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
        short nameLen = BitConverter.ToInt16(bits2,0);
        byte[] nameBits= new byte[nameLen*2];
        s.Read(nameBits,0,nameLen*2);
        name =  System.Text.Encoding.GetEncoding("unicode").GetString(nameBits);
        s.Read(bits2,0,2);
        short descLen = BitConverter.ToInt16(bits2,0);
        byte[] descBits= new byte[descLen*2];
        s.Read(descBits,0,descLen*2);
        desc =  System.Text.Encoding.GetEncoding("unicode").GetString(descBits);
        // cost starts right after desc's bytes. With name of 2 and desc of 5 characters, it starts
        // at byte 2 + 2 + 4 + 2 + 10 = 20.
        s.Read(bits4,0,4);
        cost =  BitConverter.ToInt32(bits4,0);
    }
}
}
