/*
 * Decodes one monster-group record from a binary stream by reading its fields in a fixed order,
 * with the stream position advancing after each read. Numbers go through BitConverter, so they are
 * read in the machine's byte order. Each string is a 2-byte count of UTF-16 characters followed by
 * twice that many bytes. Nothing in the data is tagged, so the reads must match the writer's
 * layout byte for byte: inserting or reordering one read shifts every later field. Key returns ID.
 */
using System;
using System.IO;

namespace Assets.GameLogic.Data {
public class MonsterGroupData:Assets.Core.DataManager.DataBase
{
    public short        ID;
    public short        type;
    public string       scene;
    public string       name;
    public string       resPath;
    public int          roleType;
    public int          level;
    public int          shape;
    public int          itemID1;
    public short        monster1;
    public short        monster2;
    public short        monster3;
    public short        monster4;
    public short        monster5;
    public short        monster6;
    public short        monster7;
    public short        monster8;
    public short        monster9;
    public short        rank;
    public int          fightPower;
    public int          iconID;

    public short Key()
    {
        return ID;
    }

    public void Decode(MemoryStream s)
    {
        // The three scratch buffers are reused for every fixed-size read, and each Read overwrites
        // the buffer before its value is converted.
        byte[] bits1 = new byte[1],bits2 = new byte[2],bits4 = new byte[4];
        
        s.Read(bits2,0,2);
        ID =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        type =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        // The length counts UTF-16 code units, not bytes. A length of 5 reads 10 bytes, and a
        // length of 0 allocates an empty array and gives an empty string.
        short sceneLen = BitConverter.ToInt16(bits2,0);
        byte[] sceneBits= new byte[sceneLen*2];
        s.Read(sceneBits,0,sceneLen*2);
        scene =  System.Text.Encoding.GetEncoding("unicode").GetString(sceneBits);
        s.Read(bits2,0,2);
        short nameLen = BitConverter.ToInt16(bits2,0);
        byte[] nameBits= new byte[nameLen*2];
        s.Read(nameBits,0,nameLen*2);
        name =  System.Text.Encoding.GetEncoding("unicode").GetString(nameBits);
        s.Read(bits2,0,2);
        short resPathLen = BitConverter.ToInt16(bits2,0);
        byte[] resPathBits= new byte[resPathLen*2];
        s.Read(resPathBits,0,resPathLen*2);
        resPath =  System.Text.Encoding.GetEncoding("unicode").GetString(resPathBits);
        // After the three strings come four 4-byte ints. With scene of 5 characters, name of 3 and
        // resPath of 0, this read starts at byte 2+2+2+10+2+6+2 = 26.
        s.Read(bits4,0,4);
        roleType =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        level =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        shape =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        itemID1 =  BitConverter.ToInt32(bits4,0);
        // The nine monster slots are nine separate 2-byte reads in slot order, so everything after
        // itemID1 is a fixed 9*2 + 2 + 4 + 4 = 28 bytes.
        s.Read(bits2,0,2);
        monster1 =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        monster2 =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        monster3 =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        monster4 =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        monster5 =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        monster6 =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        monster7 =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        monster8 =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        monster9 =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        rank =  BitConverter.ToInt16(bits2,0);
        s.Read(bits4,0,4);
        fightPower =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        iconID =  BitConverter.ToInt32(bits4,0);
    }
}
}
