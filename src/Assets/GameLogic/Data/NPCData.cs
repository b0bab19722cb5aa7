/*
 * Decodes an NPC record from a stream in this order: a 2-byte ID, two length-prefixed UTF-16
 * strings, a 4-byte int, a third string and a final int. The order must stay fixed so that later
 * fields line up with the writer's layout.
 */
using System;
using System.IO;

namespace Assets.GameLogic.Data {
public class NPCData:Assets.Core.DataManager.DataBase
{
    public short        ID;
    public string       name;
    public string       resPath;
    public int          talkID;
    public string       anim;
    public int          orthographicSize;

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
        // Each prefix gives a character count, and UTF-16 uses two bytes per code unit, so the
        // number of bytes read is twice the prefix.
        short nameLen = BitConverter.ToInt16(bits2,0);
        byte[] nameBits= new byte[nameLen*2];
        s.Read(nameBits,0,nameLen*2);
        name =  System.Text.Encoding.GetEncoding("unicode").GetString(nameBits);
        s.Read(bits2,0,2);
        short resPathLen = BitConverter.ToInt16(bits2,0);
        byte[] resPathBits= new byte[resPathLen*2];
        s.Read(resPathBits,0,resPathLen*2);
        resPath =  System.Text.Encoding.GetEncoding("unicode").GetString(resPathBits);
        s.Read(bits4,0,4);
        talkID =  BitConverter.ToInt32(bits4,0);
        s.Read(bits2,0,2);
        short animLen = BitConverter.ToInt16(bits2,0);
        byte[] animBits= new byte[animLen*2];
        s.Read(animBits,0,animLen*2);
        anim =  System.Text.Encoding.GetEncoding("unicode").GetString(animBits);
        // orthographicSize comes right after the anim string's bytes, so its offset depends on all
        // three string lengths.
        s.Read(bits4,0,4);
        orthographicSize =  BitConverter.ToInt32(bits4,0);
    }
}
}
