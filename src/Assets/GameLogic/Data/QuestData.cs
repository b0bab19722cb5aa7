/*
 * Decodes a quest record in sequence: a 2-byte ID, a name string, twelve 2-byte references, a
 * targetDesc string, four more 2-byte values, then a byte, two unsigned ints and a final byte.
 * Strings are a 2-byte UTF-16 character count followed by count*2 bytes. Numbers use BitConverter
 * and so the machine's byte order. Each read starts where the previous one stopped, so the field
 * order must mirror the writer exactly.
 */
using System;
using System.IO;

namespace Assets.GameLogic.Data {
public class QuestData:Assets.Core.DataManager.DataBase
{
    public short        ID;
    public string       name;
    public short        talkDescID;
    public short        AcceptInfoID;
    public short        UnAccomplishInfoID;
    public short        SubmitInfoID;
    public short        SubmitChoiceInfoID;
    public short        QuestStepInfoID;
    public short        QuestMapID;
    public short        supplyBuildingID;
    public short        supplyNPCID;
    public short        submitBuildingID;
    public short        submitNPCID;
    public short        bindID;
    public string       targetDesc;
    public short        preDrama;
    public short        postDrama;
    public short        preQuestID;
    public short        postQuestID;
    public byte         theme;
    public uint         questGuide;
    public uint         promptValue;
    public byte         levelLimit;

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
        // These twelve 2-byte fields form a fixed 24-byte block. After a name of n characters, the
        // targetDesc prefix therefore starts at byte 2 + 2 + 2n + 24, which is byte 34 for n = 3.
        s.Read(bits2,0,2);
        talkDescID =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        AcceptInfoID =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        UnAccomplishInfoID =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        SubmitInfoID =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        SubmitChoiceInfoID =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        QuestStepInfoID =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        QuestMapID =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        supplyBuildingID =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        supplyNPCID =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        submitBuildingID =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        submitNPCID =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        bindID =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        short targetDescLen = BitConverter.ToInt16(bits2,0);
        byte[] targetDescBits= new byte[targetDescLen*2];
        s.Read(targetDescBits,0,targetDescLen*2);
        targetDesc =  System.Text.Encoding.GetEncoding("unicode").GetString(targetDescBits);
        // From here to the end the record is a fixed 18 bytes: four shorts, one byte, two unsigned
        // ints and one byte.
        s.Read(bits2,0,2);
        preDrama =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        postDrama =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        preQuestID =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        postQuestID =  BitConverter.ToInt16(bits2,0);
        // Single-byte fields are taken straight from the buffer with no conversion, so theme and
        // levelLimit range from 0 to 255.
        s.Read(bits1,0,1);
        theme = bits1[0];
        s.Read(bits4,0,4);
        // This is read as unsigned, so a stored value with the top bit set stays a large positive
        // number instead of becoming negative.
        questGuide =  BitConverter.ToUInt32(bits4,0);
        s.Read(bits4,0,4);
        promptValue =  BitConverter.ToUInt32(bits4,0);
        s.Read(bits1,0,1);
        levelLimit = bits1[0];
    }
}
}
