/*
 * Decodes a record made of an ID and five UTF-16 strings, read in forge, star, practice, tattoo,
 * formation order. Each string is a 2-byte character count followed by count*2 bytes. Past the
 * first prefix no field has a fixed offset, so each string's position depends on the lengths of
 * the strings before it.
 */
using System;
using System.IO;

namespace Assets.GameLogic.Data {
public class RecomData:Assets.Core.DataManager.DataBase
{
    public short        ID;
    public string       forge;
    public string       star;
    public string       practice;
    public string       tattoo;
    public string       formation;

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
        // With a forge string of 3 characters, the star prefix starts at byte 2 + 2 + 6 = 10.
        short forgeLen = BitConverter.ToInt16(bits2,0);
        byte[] forgeBits= new byte[forgeLen*2];
        s.Read(forgeBits,0,forgeLen*2);
        forge =  System.Text.Encoding.GetEncoding("unicode").GetString(forgeBits);
        s.Read(bits2,0,2);
        short starLen = BitConverter.ToInt16(bits2,0);
        byte[] starBits= new byte[starLen*2];
        s.Read(starBits,0,starLen*2);
        star =  System.Text.Encoding.GetEncoding("unicode").GetString(starBits);
        s.Read(bits2,0,2);
        short practiceLen = BitConverter.ToInt16(bits2,0);
        byte[] practiceBits= new byte[practiceLen*2];
        s.Read(practiceBits,0,practiceLen*2);
        practice =  System.Text.Encoding.GetEncoding("unicode").GetString(practiceBits);
        s.Read(bits2,0,2);
        short tattooLen = BitConverter.ToInt16(bits2,0);
        byte[] tattooBits= new byte[tattooLen*2];
        s.Read(tattooBits,0,tattooLen*2);
        tattoo =  System.Text.Encoding.GetEncoding("unicode").GetString(tattooBits);
        s.Read(bits2,0,2);
        // With all five strings empty, the record is 12 bytes: the ID plus five zero prefixes.
        short formationLen = BitConverter.ToInt16(bits2,0);
        byte[] formationBits= new byte[formationLen*2];
        s.Read(formationBits,0,formationLen*2);
        formation =  System.Text.Encoding.GetEncoding("unicode").GetString(formationBits);
    }
}
}
